/*
 * Hides the gameplay buttons, joystick, map camera and pointer arrow at scene start, and opens the
 * objective dialog three seconds later. Pressing OK closes the dialog and shows all of those
 * controls.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {

	public GameObject[] Buttons;
	public GameObject JoyStick;
	public GameObject ObjectiveDialog;
	public GameObject MapCamera;

	public GameObject PointerArrow;
	
	// Use this for initialization
	void Start () {
		HideButtons();
		PointerArrow.SetActive(false);
		ObjectiveDialog.SetActive(false);
		// Invoke runs on scaled time, so this delay does not elapse while Time.timeScale is 0.
		Invoke("ShowObjectiveDialog",3);
	}
	
	void ShowObjectiveDialog () {
		ObjectiveDialog.SetActive(true);
	}


	public void OkButtonClicked()
	{
		GameObject.Find("ButtonClickSound").GetComponent<AudioSource>().Play();
		PointerArrow.SetActive(true);
		ObjectiveDialog.SetActive(false);
		ShowButtons();
	}

	void ShowButtons () {
		foreach (GameObject i in Buttons){
			i.SetActive(true);
		}
		MapCamera.SetActive(true);
		JoyStick.SetActive(true);
	}

	void HideButtons () {
		foreach (GameObject i in Buttons){
			i.SetActive(false);
		}
		MapCamera.SetActive(false);
		JoyStick.SetActive(false);
	}
}
