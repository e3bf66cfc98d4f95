/*
 * Spawns the Environment prefab from Resources and runs the in-level dialogs, pausing by setting
 * Time.timeScale to 0 and restoring 1 on resume, next, restart or home. Completing a level adds
 * 1000 cash and may unlock one more level in PlayerPrefs, which the level-selection screen reads.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameplayScript : MonoBehaviour {

	public GameObject PauseDialog;
	public GameObject GameOverDialog;
	public GameObject GameCompleteDialog;

	// Use this for initialization
	void Start () {
		Instantiate(Resources.Load("Environment") as GameObject);
		// Time.timeScale persists across scene loads, so it is set back to 1 here.
		Time.timeScale=1;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void PauseButtonClicked()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		Time.timeScale=0;
		ShowPauseDialog();
	}

	public void ShowGameCompleteDialog()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("GameCompleteSound").GetComponent<AudioSource>().Play();
		Time.timeScale=0;
		GameCompleteDialog.SetActive(true);
		// The default of 1 means a fresh install has only the first level unlocked.
		int TotalLevelsUnlocked = PlayerPrefs.GetInt("TotalLevelsUnlocked",1);
		int CurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
		int UserCash = PlayerPrefs.GetInt("UserCash");
		UserCash = UserCash+1000;
		PlayerPrefs.SetInt("UserCash",UserCash);
		// Only finishing the newest unlocked level raises the count. Replaying level 2 with 4
		// unlocked still pays cash, but the count stays at 4.
		if(CurrentLevel==TotalLevelsUnlocked)
		{
			TotalLevelsUnlocked++;
			PlayerPrefs.SetInt("TotalLevelsUnlocked",TotalLevelsUnlocked);
		}
	}

	public void ShowGameOverDialog()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("GameFailSound").GetComponent<AudioSource>().Play();
		Time.timeScale=0;
		GameOverDialog.SetActive(true);
	}

	public void ShowPauseDialog()
	{
		PauseDialog.SetActive(true);
		Time.timeScale=0;
	}

	public void HidePauseDialog()
	{
		PauseDialog.SetActive(false);
		Time.timeScale=1;
	}

	public void NextButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		Time.timeScale=1;
		// Finishing Level3 stores 4 as CurrentLevel and loads the scene named Level4.
		int CurrentLevel =  PlayerPrefs.GetInt("CurrentLevel");
		CurrentLevel++;
		PlayerPrefs.SetInt("CurrentLevel",CurrentLevel);
		Application.LoadLevel("Level"+CurrentLevel);
	}

	public void ResumeButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		Time.timeScale=1;
		HidePauseDialog();
	}

	public void RestartButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);
	}


	public void HomeButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		Time.timeScale=1;
		Application.LoadLevel("MainMenu");
	}
}
