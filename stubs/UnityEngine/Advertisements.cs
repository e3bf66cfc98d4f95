// Stand-in for the Unity Ads service (namespace UnityEngine.Advertisements), which is not rebuilt:
// an ad is ready once the service was initialised, and showing one prints a line.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show()
        {
            Console.WriteLine("Advertisement.Show");
        }
    }
}
