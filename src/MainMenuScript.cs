/*
 * Shows an interstitial and initializes Unity Ads on start, and raises a rate prompt on alternate
 * visits until the player rates. It handles the play, more, rate and exit buttons. Pressing Escape
 * opens an exit dialog, first showing a Unity ad when one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour {

	public GameObject MainMenu, ExitDialog, RateDialog;

	// Use this for initialization
	void Start () {
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		Time.timeScale=1;
		int LikeusCount = PlayerPrefs.GetInt("LikeusCount");
		int AlreadyLiked = PlayerPrefs.GetInt("AlreadyLiked");
		// The count is checked before it is incremented, so the prompt shows on the second, fourth
		// and later even-numbered visits (stored counts 1, 3, …). It stops once AlreadyLiked
		// becomes 1.
		if((LikeusCount%2==1)&&(AlreadyLiked==0))
		{
			RateDialog.SetActive(true);
			MainMenu.SetActive(false);
		}
		LikeusCount=LikeusCount+1;
		PlayerPrefs.SetInt("LikeusCount", LikeusCount);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			ShowExitDialog ();
		}

	}


	public void PlayButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		Application.LoadLevel("BusSelection");
	}

	public void MoreButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void RateButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		// Setting AlreadyLiked suppresses the start-up rate prompt from now on.
		PlayerPrefs.SetInt("AlreadyLiked", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.offroad.tourist.bus.hill.drive");
	}

	public void YesButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		Application.Quit();
	}

	public void NoButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		HideExitDialog();
	}

	public void LikeButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		RateDialog.SetActive(false);
		MainMenu.SetActive(true);
		PlayerPrefs.SetInt("AlreadyLiked", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.offroad.tourist.bus.hill.drive");
	}

	/// <summary>
	/// Closes the prompt without setting AlreadyLiked, so it returns on the next odd count.
	/// </summary>
	public void LaterButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		RateDialog.SetActive(false);
		MainMenu.SetActive(true);
	}

	public void ShowExitDialog()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}

		// The menu is hidden while the dialog shows; HideExitDialog reverses both.
		ExitDialog.SetActive(true);
		MainMenu.SetActive(false);
	}

	public void HideExitDialog()
	{
		ExitDialog.SetActive(false);
		MainMenu.SetActive(true);
	}
}
