/*
 * Shows a rotating tutorial overlay for lastForSec seconds. startTutorial moves it into place,
 * enables the rotation tween and resets the timer. Update calls stopTutorial once the time runs
 * out, which moves the overlay two screen heights up and posts an event.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

	public GameObject rotationalObject;
	TweenRotation tweenRotation;
	public int lastForSec;
	
	
	float startTime;
	float msElapsed;
	
	bool startPlaying=false;
	
	Vector3 tutorialPos;
	Vector3 outOfScreenPos;
	
	public static TutorialScript tutorialScript;
	
	// Use this for initialization
	void Start () {
		
		tutorialScript = this;
		tutorialPos = transform.localPosition;
		outOfScreenPos = new Vector3(transform.localPosition.x, transform.localPosition.y+Screen.height*2, transform.localPosition.z);
		
		tweenRotation = rotationalObject.GetComponent<TweenRotation>();
		tweenRotation.enabled = false;
		transform.localPosition = outOfScreenPos;
	}
	
	// Update is called once per frame
	void Update () {
		// startTutorial sets startPlaying, and the overlay hides itself lastForSec seconds later.
		if(startPlaying){
			msElapsed = (Time.time - startTime);
			// Strictly greater: with lastForSec at 3, the overlay hides on the first frame past 3
			// seconds.
			if(msElapsed > lastForSec){
				stopTutorial();
			}
		}
	}
	
	public void resetTimer(){
		startTime = Time.time;
		msElapsed = 0.0f;
	}
	
	
	public void startTutorial(){
		transform.localPosition = tutorialPos;
		tweenRotation.enabled = true;
		startPlaying = true;
		resetTimer();
	}
	
	public void stopTutorial(){
		//reset its position
		transform.localPosition = outOfScreenPos;
		tweenRotation.enabled = false;
		startPlaying = false;
		
		DMOEventPost.Instance.PostGameActions("tutorial", "click on stop  tutorial", "","","");
	}
}
