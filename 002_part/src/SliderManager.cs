using UnityEngine;

public class SliderManager : MonoBehaviour {

	// Use this for initialization
	UISlider uiSlider;
	void Start () {
		uiSlider = gameObject.GetComponent<UISlider>();
	}
	
	// Update is called once per frame
	void Update () {
		// The slider value in the range 0 to 1 is copied to the input sensitivity every frame.
		UserInput.Sensitivity = uiSlider.sliderValue;
	}
}
