/*
 * Fills a parking progress image while a Bus-tagged collider is inside this trigger and clears it
 * on exit. At 0.9 it moves the bus onto the spot, pauses its rigidbody and switches to the parking
 * camera. After 1.5 seconds it sends the passenger walking.
 */
using UnityEngine;
using UnityEngine.UI;

public class PassengerDropScript : MonoBehaviour {
	public Image ParkingImage;
	bool isInParking;
	public GameObject BusCamera,ParkingCamera;
	bool isParked;
	public GameObject Girl;
	GameObject Bus;

	// Use this for initialization
	void Start () {
		ParkingImage.fillAmount=0;
		ParkingImage.gameObject.SetActive(true);
		isInParking=false;
		isParked=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isInParking&&!isParked&&ParkingImage.fillAmount<0.9f)
		{
			// At 0.5 per second, the fill climbs from 0 to 0.9 in about 1.8 seconds of
			// uninterrupted stay.
			ParkingImage.fillAmount+=Time.deltaTime*0.5f;
		}
		else if(!isParked&&ParkingImage.fillAmount>=0.9f)
		{
			ParkBus();
		}
	}

	void OnTriggerEnter (Collider other) {
		if(other.GetComponent<Collider>().tag.Equals("Bus"))
		{
			isInParking = true;
			// The Bus-tagged collider sits two levels below the object whose RigidbodyPause
			// ParkBus sets.
			Bus = other.transform.parent.transform.parent.gameObject;
		}
	}

	void OnTriggerExit (Collider other) {
		if(other.GetComponent<Collider>().tag.Equals("Bus"))
		{
			isInParking = false;
			Bus = null;
			ParkingImage.fillAmount=0;
		}
	}

	void ParkBus () {
		isParked = true;
		ParkingImage.gameObject.SetActive(false);
		Bus.GetComponent<EVP.RigidbodyPause>().pause=true;
		transform.GetChild(0).gameObject.SetActive(false);
		BusCamera.SetActive(false);
		ParkingCamera.SetActive(true);
		Bus.transform.position = new Vector3(transform.position.x, Bus.transform.position.y, transform.position.z);
		// Only x and z of the position and x and y of the rotation come from the spot, so the bus
		// keeps its own height and roll.
		Bus.transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y, Bus.transform.eulerAngles.z);
		Invoke("MovePassengerToBus",1.5f);
	}

	void MovePassengerToBus () {
		Girl.SetActive(true);
		Girl.GetComponent<Animator>().SetBool("walk",true);
		Girl.GetComponent<Animator>().applyRootMotion=true;
	}
}
