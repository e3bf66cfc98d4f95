/*
 * Hides lock overlays for the levels unlocked in PlayerPrefs and restores the saved control-scheme
 * tick. It stores each level or control choice in PlayerPrefs before loading the chosen scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {

	public GameObject LockParent;
	int TotalLevelUnlocked;
	public GameObject ButtonTick, SteeringTick;

	// Use this for initialization
	void Awake () {
		Time.timeScale=1;
		TotalLevelUnlocked = PlayerPrefs.GetInt("TotalLevelsUnlocked",1);

		// Lock child i covers level i+1, so with 3 unlocked, children 0 to 2 are hidden. The
		// childCount bound stops a count above the number of locks from indexing past the last
		// child.
		for(int i=0;i<TotalLevelUnlocked&&i<LockParent.transform.childCount;i++)
		{
			LockParent.transform.GetChild(i).gameObject.SetActive(false);
		}

		// Any value but 1, including the unset default of 0, selects button controls.
		int SelectedControls = PlayerPrefs.GetInt("SelectedControls");

		if(SelectedControls==1)
		{
			SteeringTickClicked();
		}
		else
		{
			ButtonsTickClicked();
		}
	}
	

	public void LevelButtonClicked(int level)
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("CurrentLevel",level);
		GameObject.Find("Loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel("Level"+level);
	}

	public void BackButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		GameObject.Find("Loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel("BusSelection");
	}

	public void SteeringTickClicked()
	{
		PlayerPrefs.SetInt("SelectedControls", 1);
		SteeringTick.SetActive(true);
		ButtonTick.SetActive(false);
	}

	public void ButtonsTickClicked()
	{
		PlayerPrefs.SetInt("SelectedControls", 0);
		ButtonTick.SetActive(true);
		SteeringTick.SetActive(false);
	}

}
