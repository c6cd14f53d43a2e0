using UnityEngine;

public class LaunchAdvertise : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log("LaunchAdvertise");
	}
	
	// Update is called once per frame
	void Update () {
	
		// Runs every frame, so the load of scene index 1 is requested again on each frame until it
		// happens.
		Application.LoadLevel(1);
	}
}
