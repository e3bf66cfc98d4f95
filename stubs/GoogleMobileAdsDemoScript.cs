// Stand-in for the Google Mobile Ads interstitial script, which is not rebuilt: showing the ad
// prints a line.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial()
    {
        Console.WriteLine("Interstitial ad shown");
    }
}
