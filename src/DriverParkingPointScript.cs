/*
 * When a Player-tagged collider first enters this trigger, it swaps the driver for a fake one,
 * switches to the final camera, hides this marker's mesh and starts the chat coroutine.
 * EnableHandShake then starts both key animations and opens the game-complete dialog five seconds
 * later.
 */
using UnityEngine;

public class DriverParkingPointScript : MonoBehaviour {

	/// <summary>
	/// Set on the first hand-over so that later trigger entries do nothing.
	/// </summary>
	private bool isKeyGiven=false;
	public GameObject Driver;
	public GameObject FakeDriver;
	public GameObject KeyHolderMan;

	public GameObject MainCamera;
	public GameObject FinalCamera;

	// Use this for initialization
	void Start () {
		isKeyGiven = false;
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.GetComponent<Collider>().tag.Equals("Player")&&(isKeyGiven==false))
		{
			GiveKeys();
		}
	}
	
	void GiveKeys () {
		isKeyGiven = true;
		Driver.SetActive(false);
		FakeDriver.SetActive(true);

		MainCamera.SetActive(false);
		FinalCamera.SetActive(true);

		GetComponent<MeshRenderer>().enabled=false;

		FindObjectOfType<ChatScript>().StartCoroutine(FindObjectOfType<ChatScript>().StartChat());
	}

	public void EnableHandShake()
	{
		FakeDriver.GetComponent<Animator>().SetBool("GiveKey",true);
		KeyHolderMan.GetComponent<Animator>().SetBool("GiveKey",true);
		Invoke("ShowGameComplete",5f);
	}

	void ShowGameComplete()
	{
		FindObjectOfType<GameplayScript>().ShowGameCompleteDialog();
	}
}
