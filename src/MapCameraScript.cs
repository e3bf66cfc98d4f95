using UnityEngine;

public class MapCameraScript : MonoBehaviour {
	public GameObject Target;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The camera follows the target on X and Z but keeps its own height.
		transform.position = new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z);
		// Pitch 90 looks straight down. Y follows the target's yaw so the map turns with it.
		transform.eulerAngles=new Vector3(90, Target.transform.eulerAngles.y, 0);
	}
}
