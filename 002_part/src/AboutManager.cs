/*
 * Runs the about and disclaimer screens. Start stores this instance in a static field so other
 * scripts can reach it. Button handlers slide UI prefabs on or off screen through UIManagerScript,
 * and the link handlers open external pages. The glider handler acts only while the game is
 * paused.
 */
using UnityEngine;

public class AboutManager : MonoBehaviour {

	public static AboutManager aboutManager;

	public UIDraggablePanel panelObject;

	// Use this for initialization
	void Start () {
		// The static reference stays null until this object's Start has run.
		aboutManager = this;

		callEveryFirstTime ();
	}

	public void callEveryFirstTime()
	{
		panelObject.ResetPosition ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void cancelDisclaimerButtonClicked()
	{
		Debug.Log ("cancel button=====");
		UIManagerScript.twinPositionToOutOFScreen (UIManagerScript.uiManagerScript.disclaimerPrefab);
		UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.mainMaenuPrefab);
	}

	public void gliderButtonClicked()
	{
		// Unpauses unless the pause came from a tutorial collision; in that case time stays
		// frozen.
		if (GuiButtonManager.pauseEnabled) {

			if(!GuiButtonManager.pausedDueToCollisionWithTutorial)
			{
				GuiButtonManager.pauseEnabled = false;
				Time.timeScale = 1;
				GameScript.gameSpeed = 1;
			}
			else
			{
				GuiButtonManager.pauseEnabled = true;
				GuiButtonManager.pausedDueToCollisionWithTutorial = true;
				Time.timeScale = 0;
				GameScript.gameSpeed = 0;
			}

			// Seconds within the current hour: minute 5, second 30 gives 30 + 5*60 = 330. The
			// value restarts from zero every hour.
			GuiButtonManager.currentTimeForPause = System.DateTime.Now.Second + System.DateTime.Now.Minute * 60;

			UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.hudPrefab);
			UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.guiButtonsPrefab);
			UIManagerScript.twinPositionToOutOFScreen (UIManagerScript.uiManagerScript.gliderHelpPrefab);

			PlayerController.playerController.PlayerGliderOn ();
		}
	}

	public void cancelButtonClicked()
	{
		// Moves this object's own GameObject off screen, not the disclaimer prefab.
		UIManagerScript.twinPositionToOutOFScreen (gameObject);
		UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.mainMaenuPrefab);
	}


	public void link1Clicked()
	{
		Application.OpenURL ("http://termsofuse.example/english/");
	}

	public void link2Clicked()
	{
		Application.OpenURL ("http://www.publisher.example/supplemental-gtou.html");
	}

	public void link3Clicked()
	{
		Application.OpenURL ("http://www.publisher.example/privacy-policy.html");
	}

	public void link4Clicked()
	{
		Application.OpenURL ("http://www.publisher.example/addendum-to-global-privacy-policy.html ");
	}
}
