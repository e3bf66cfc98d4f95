/*
 * Plays a scripted six-line conversation between a key holder and the driver as a coroutine. Only
 * one speaker's bubble shows at a time, for 2.5 seconds each and about 15 seconds in all, and then
 * DriverParkingPointScript is told to enable the handshake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChatScript : MonoBehaviour {

    public Text KeyHolderText;
    public Text DriverText;

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Being an iterator, it does nothing when called directly; it must be run with StartCoroutine
    /// to advance through the waits.
    /// </summary>
    public IEnumerator StartChat()
    {
        // Each Text's parent object serves as the speech bubble, so toggling the parent hides the
        // whole panel and not just the words.
        KeyHolderText.gameObject.transform.parent.gameObject.SetActive(true);
        KeyHolderText.text = "Hey buddy! How are you";
        DriverText.gameObject.transform.parent.gameObject.SetActive(false);
        yield return new WaitForSeconds(2.5f);
        KeyHolderText.text = string.Empty;
        KeyHolderText.gameObject.transform.parent.gameObject.SetActive(false);
        DriverText.gameObject.transform.parent.gameObject.SetActive(true);
        DriverText.text = "Hi, I am good";
        yield return new WaitForSeconds(2.5f);
        KeyHolderText.gameObject.transform.parent.gameObject.SetActive(true);
        KeyHolderText.text = "Are you ready for the job";
        DriverText.text = string.Empty;
        DriverText.gameObject.transform.parent.gameObject.SetActive(false);
        yield return new WaitForSeconds(2.5f);
        KeyHolderText.text = string.Empty;
        KeyHolderText.gameObject.transform.parent.gameObject.SetActive(false);
        DriverText.gameObject.transform.parent.gameObject.SetActive(true);
        DriverText.text = "Yeah, sure i am excited";
        yield return new WaitForSeconds(2.5f);
        KeyHolderText.gameObject.transform.parent.gameObject.SetActive(true);
        KeyHolderText.text = "Best of luck buddy";
        DriverText.text = string.Empty;
        DriverText.gameObject.transform.parent.gameObject.SetActive(false);
        yield return new WaitForSeconds(2.5f);
        KeyHolderText.text = string.Empty;
        KeyHolderText.gameObject.transform.parent.gameObject.SetActive(false);
        DriverText.gameObject.transform.parent.gameObject.SetActive(true);
        DriverText.text = "Thanks";
        yield return new WaitForSeconds(2.5f);
        DriverText.gameObject.transform.parent.gameObject.SetActive(false);
        // Reached only after every wait completes; it uses the first DriverParkingPointScript
        // found in the scene.
        FindObjectOfType<DriverParkingPointScript>().EnableHandShake();

    }
}
