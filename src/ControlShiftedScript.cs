/*
 * Hands control of a bus to the player in two steps. ShowShiftControlDialog shows the objective,
 * retargets the map camera and remembers the bus; OkButtonClicked then unpauses that bus, enables
 * the chosen control set and extra buttons, and flags the fuel system as started.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlShiftedScript : MonoBehaviour
{

    public GameObject JoyStick;
    public GameObject[] BusControls;
    public GameObject ObjectiveDialog;

    public Text ObjectiveText;
    static GameObject SelectedBus;

    public GameObject[] ExtraButton;

    // Use this for initialization
    void Start()
    {

    }

    public void ShowShiftControlDialog(GameObject Bus)
    {
        ObjectiveDialog.SetActive(true);
        ObjectiveText.text = "Pick the Passenger from the busstop.";
        FindObjectOfType<MapCameraScript>().Target = Bus;
        JoyStick.SetActive(false);
        SelectedBus = Bus;
    }

    public void ShiftControl(GameObject Bus)
    {
        Bus.GetComponent<EVP.RigidbodyPause>().pause = false;
        // SelectedControls indexes BusControls directly and defaults to 0 when nothing is saved.
        BusControls[PlayerPrefs.GetInt("SelectedControls")].SetActive(true);
    }

    public void OkButtonClicked()
    {

        ObjectiveDialog.SetActive(false);
        ShiftControl(SelectedBus);

        for (int i = 0; i < ExtraButton.Length; i++)
        {
            ExtraButton[i].SetActive(true);
        }

        if (FindObjectOfType<FuelManagerScript>() != null)
        {
            FuelManagerScript.isGameStarted = true;
        }


    }
}
