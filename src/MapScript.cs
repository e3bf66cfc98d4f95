using UnityEngine;

public class MapScript : MonoBehaviour {

	public GameObject MapCameras;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void zoominScript() {
		// A smaller orthographic size shows less area. Each tap moves 10 units, and the size is
		// clamped between 3 and 300.
		MapCameras.GetComponent<Camera>().orthographicSize = Mathf.Clamp(MapCameras.GetComponent<Camera>().orthographicSize - 10, 3, 300);
	}
	public void zoomoutScript() {
		MapCameras.GetComponent<Camera>().orthographicSize = Mathf.Clamp(MapCameras.GetComponent<Camera>().orthographicSize + 10, 3, 300);
	}
}
