using UnityEngine;

/// <summary>
/// First-run tutorial. AnimTriggers freezes the run at each marker of the tutorial piece; while
/// frozen this shows the hint for the marker the tutorial expects (AnimTriggers.currenTutorialState)
/// and waits for its move, by key or by swipe (the punch by the punch button). The move unfreezes
/// the run, is left in its touch flag for the runner to make, and the tutorial moves on to the next
/// marker. GameScript puts currenTutorialState on the first marker when it lays the tutorial piece.
/// </summary>
public class BegningTutorialScript : MonoBehaviour {

	public static BegningTutorialScript begningTutorial;

	// One hint a marker, in the order of markers below.
	public GameObject[] hints;

	// True once deActivateAll has hidden every hint.
	public bool deActivateAllBool;

	private string[] markers = new string[]{AnimTriggers.TUT_RIGHT, AnimTriggers.TUT_LEFT, AnimTriggers.TUT_JUMP, AnimTriggers.TUT_ROLL, AnimTriggers.TUT_PUNCH};
	private string[] buttons = new string[]{"Right", "Left", "Jump", "Down", null};

	void Start () {
		begningTutorial = this;
		deActivateAll();
	}

	void Update () {
		if(!GuiButtonManager.pausedDueToCollisionWithTutorial)
			return;

		int marker = System.Array.IndexOf(markers, AnimTriggers.currenTutorialState);
		if(marker < 0)
			return;

		hints[marker].SetActiveRecursively(true);
		deActivateAllBool = false;

		bool[] touches = new bool[]{PlayerController.touchRight, PlayerController.touchLeft, PlayerController.touchJump, PlayerController.touchSlide, PlayerController.touchAttack};
		if(touches[marker] || (buttons[marker] != null && Input.GetButtonDown(buttons[marker])))
		{
			hints[marker].SetActiveRecursively(false);

			GuiButtonManager.pauseEnabled = false;
			GuiButtonManager.pausedDueToCollisionWithTutorial = false;
			Time.timeScale = 1;
			GameScript.gameSpeed = 1;

			// Only the expected move is left set, so a wrong swipe made while frozen is dropped.
			PlayerController.touchRight = (marker == 0);
			PlayerController.touchLeft = (marker == 1);
			PlayerController.touchJump = (marker == 2);
			PlayerController.touchSlide = (marker == 3);
			PlayerController.touchAttack = (marker == 4);

			if(marker + 1 < markers.Length)
				AnimTriggers.currenTutorialState = markers[marker + 1];
			else
				AnimTriggers.tutorialComplete = true;
		}
	}

	public void deActivateAll()
	{
		for(int i = 0; i < hints.Length; i++)
		{
			hints[i].SetActiveRecursively(false);
		}
		deActivateAllBool = true;
	}
}
