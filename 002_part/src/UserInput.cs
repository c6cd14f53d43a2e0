using UnityEngine;

/// <summary>
/// Reads a swipe (mouse button down, then up, as touches arrive) and raises the matching touch
/// flag of PlayerController. A swipe counts once it is longer than a share of the screen's width
/// (sideways) or height (up and down): 55% at Sensitivity 0, 30% at 0.5, 5% at Sensitivity 1.
/// </summary>
public class UserInput : MonoBehaviour {

	// Set every frame by SliderManager from the slider, 0 to 1.
	public static float Sensitivity = 0.5f;

	private Vector3 swipeStart;
	private bool swiping = false;

	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			swipeStart = Input.mousePosition;
			swiping = true;
		}

		if(Input.GetMouseButtonUp(0) && swiping)
		{
			swiping = false;
			Vector3 swipe = Input.mousePosition - swipeStart;
			float share = 0.05f + 0.5f * (1 - Sensitivity);

			if(Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y))
			{
				if(Mathf.Abs(swipe.x) >= share * Screen.width)
				{
					if(swipe.x > 0)
						PlayerController.touchRight = true;
					else
						PlayerController.touchLeft = true;
				}
			}
			else if(Mathf.Abs(swipe.y) >= share * Screen.height)
			{
				// Screen y grows upwards.
				if(swipe.y > 0)
					PlayerController.touchJump = true;
				else
					PlayerController.touchSlide = true;
			}
		}
	}
}
