/*
 * Counts a bus as parked once it stays inside this trigger. While a collider tagged Bus is inside,
 * ParkingImage fills; at 0.9 the bus is frozen, the trigger mesh is hidden, the bus's CoM child
 * starts spinning and the game-complete dialog appears four seconds later. Leaving the trigger
 * resets the fill to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusParkingScript : MonoBehaviour
{
    public Image ParkingImage;
    bool isInParking;
    bool isParked;
    GameObject Bus=null;
    public GameObject BusCamera;
    bool RotateCom;
    GameObject BusCom;


	void Start ()
    {
        isInParking = false;
        isParked = false;
        RotateCom = false;
	}

    void Update()
    {
        // Fill rises 0.5 per second, so from empty it reaches 0.9 after about 1.8 seconds of
        // staying inside.
        if (isInParking && !isParked && ParkingImage.fillAmount < 0.9f )
            ParkingImage.fillAmount += Time.deltaTime * 0.5f;
        else if (!isParked && ParkingImage.fillAmount >= 0.9f)
            ParkBus();

        if (RotateCom)
        {
            // Keeps only the yaw, turning 20 degrees per second, about 80 degrees before the
            // dialog appears.
            BusCom.transform.localEulerAngles = new Vector3(0,BusCom.transform.localEulerAngles.y + Time.deltaTime * 20, 0);
            print("RotatingCom");
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("Bus"))
        {
            isInParking = true;
            // The tagged collider sits two levels below the bus root, so the grandparent is the
            // object that ParkBus pauses and searches for CoM.
            Bus = other.transform.parent.transform.parent.gameObject;
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("Bus"))
        {
            isInParking = false;
            Bus = null;
            ParkingImage.fillAmount = 0;
        }
    }

    void ParkBus()
    {
        isParked = true;
        ParkingImage.gameObject.SetActive(false);
        Bus.GetComponent<EVP.RigidbodyPause>().pause = true;
        GetComponent<MeshRenderer>().enabled = false;
        BusCom = Bus.transform.FindChild("CoM").gameObject;
        BusCamera.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = false;
        RotateCom = true;
        Invoke("ShowGameComplete", 4);


    }

    void ShowGameComplete()
    {
        FindObjectOfType<GameplayScript>().ShowGameCompleteDialog();
    }

}
