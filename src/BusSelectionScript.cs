/*
 * Drives the bus showroom. Arrow buttons cycle a three-slot index through the Buses array, while
 * each bus's lock state and the player's cash are kept in PlayerPrefs; buying deducts the price
 * and unlocks that bus. Awake loads the cash and the stored 1-based selection, Start shows that
 * bus, and choosing a bus saves it and loads the level selection scene. A video button appears
 * only while an ad is ready and adds 50 cash when pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class BusSelectionScript : MonoBehaviour
{

    public GameObject[] Buses;
    public int[] BusPrice;
    int currentBus;
    int selectedBus;
    GameObject Loading;
    int userCash;
    public GameObject LockedImage, SelectButton, BuyButton;
    public GameObject BuyDialog;
    public GameObject NotEnoughCashDialog;

    public Text UserCashText;
    public Text BusPriceText;
    public GameObject VideoButton;

    void Awake()
    {
        Loading = GameObject.Find("Loading");
        // Stored selections are 1-based and default to bus 1, while currentBus is a 0-based index,
        // hence the minus one in Start.
        selectedBus = PlayerPrefs.GetInt("SelectedBus", 1);
        userCash = PlayerPrefs.GetInt("UserCash");

        PlayerPrefs.SetInt("Bus1Status", 1); // the first bus will be unlocked at all the time

        UserCashText.text = userCash + string.Empty;

    }

    // Use this for initialization
    void Start()
    {
        currentBus = selectedBus - 1;
        Buses[currentBus].SetActive(true);
    }

    void Update()
    {
        // Checked every frame so the button follows ad availability.
        if (Advertisement.IsReady())
        {
            VideoButton.SetActive(true);
        }
        else
        {
            VideoButton.SetActive(false);
        }
    }

    void EnableCurrentBus(int curBus)
    {
        for (int i = 0; i < Buses.Length; i++)
        {
            Buses[i].SetActive(false);
        }
        Buses[curBus].SetActive(true);
        // Status 0 means locked and 1 unlocked; a missing key reads as 0, and any other value
        // leaves the lock image and buttons as they were.
        int status = PlayerPrefs.GetInt("Bus" + (curBus + 1) + "Status");

        if (status == 0)
        {
            LockedImage.SetActive(true);
            BusPriceText.text = "$ " + BusPrice[curBus];
            BuyButton.SetActive(true);
            SelectButton.SetActive(false);
        }
        else if (status == 1)
        {
            LockedImage.SetActive(false);
            BuyButton.SetActive(false);
            SelectButton.SetActive(true);
        }

    }

    public void RightButtonClicked()
    {
        GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
        currentBus++;
        // The range is fixed at three buses: right from index 2 goes to 0, and left from 0 goes to
        // 2.
        if (currentBus >= 3)
        {
            currentBus = 0;
        }
        EnableCurrentBus(currentBus);
    }

    public void LeftButtonClicked()
    {
        GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();

        currentBus--;
        if (currentBus <= -1)
        {
            currentBus = 2;
        }
        EnableCurrentBus(currentBus);

    }

    public void SelectButtonClicked()
    {
        GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();

        PlayerPrefs.SetInt("SelectedBus", currentBus + 1);
        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        Application.LoadLevel("LevelSelection");
    }

    public void BackButtonclicked()
    {
        GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
        // The Loading image is shown before the scene load starts.
        Loading.GetComponent<Image>().enabled = true;
        GameObject.Find("Loading").GetComponent<Image>().enabled = true;

        Application.LoadLevel("MainMenu");
    }

    public void BuyButtonClicked()
    {
        GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();

        // This compares against the cash loaded in Awake and updated by purchases and video rewards.
        if (userCash >= BusPrice[currentBus])
        {
            BuyDialog.SetActive(true);
        }
        else if (userCash < BusPrice[currentBus])
        {
            NotEnoughCashDialog.SetActive(true);
        }
    }

    public void BuyYesButtonClicked()
    {
        GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();

        // This is reachable only through BuyDialog, which BuyButtonClicked opens only when cash
        // covers the price, so the balance stays non-negative; for example, cash 500 and price 300
        // leave 200, which is saved at once along with the unlocked status.
        userCash = userCash - BusPrice[currentBus];
        PlayerPrefs.SetInt("UserCash", userCash);
        UserCashText.text = userCash + string.Empty;
        LockedImage.SetActive(false);
        PlayerPrefs.SetInt("Bus" + (currentBus + 1) + "Status", 1);
        BuyButton.SetActive(false);
        SelectButton.SetActive(true);
        BuyDialog.SetActive(false);
    }

    public void BuyNoButtonClicked()
    {
        GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();

        BuyDialog.SetActive(false);
    }

    public void OkButtonNotEnoughCashDialogClicked()
    {
        GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();

        NotEnoughCashDialog.SetActive(false);
    }

    public void VideoButtonClicked()
    {
        GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

        // Reads the saved balance rather than the field, adds 50 and writes the result to both, so
        // 120 becomes 170 on screen and in storage.
        int Cash = PlayerPrefs.GetInt("UserCash");
        Cash = Cash + 50;
        userCash = Cash;
        PlayerPrefs.SetInt("UserCash", Cash);
        UserCashText.text = Cash + string.Empty;
    }
}
