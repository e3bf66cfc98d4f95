using UnityEngine;

public class BusRotate : MonoBehaviour {

    float speed;


    // Use this for initialization
    void Start ()
    {
        speed = 20;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Spins about Y at 20 degrees per second, independent of frame rate.
        transform.Rotate(new Vector3(0, Time.deltaTime * speed, 0));
	}
}
