using UnityEngine;
public class DontDestroy : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Passing the component still keeps its whole GameObject alive across scene loads.
		DontDestroyOnLoad(this);
	}
}
