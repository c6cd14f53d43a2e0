/*
 * Handles the pause screen's buttons, each gated on GuiButtonManager.pauseEnabled so they act only
 * while paused. Resume restores time scale and audio and brings back the HUD. Restart and quit
 * reset the game and return to the main menu; they differ in PlayerController.wasRestarted and
 * tutorial cleanup.
 */
using UnityEngine;
using System;


public class PauseButtonManager : MonoBehaviour {

	public static bool pauseEnabled;

	// Use this for initialization
	void Start () {
	
	}

	void Update () {
		// Escape acts as resume while paused.
		if(GuiButtonManager.pauseEnabled && Input.GetKey(KeyCode.Escape))
		{
			resumeButtonClicked();
		}
	}

	public void resumeButtonClicked () {
		if (GuiButtonManager.pauseEnabled) {
			// A pause caused by hitting a tutorial item stays paused, with time scale 0, even
			// after resume; the panels still swap.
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
			// Stores seconds past the hour. For example, 12:03:45 gives 45 + 3*60 = 225, so the
			// value ranges from 0 to 3599.
			GuiButtonManager.currentTimeForPause = DateTime.Now.Second + DateTime.Now.Minute *60;
			AudioListener.volume = 1;
			UIManagerScript.twinPositionToOutOFScreen (gameObject);
			UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.hudPrefab);
			UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.guiButtonsPrefab);
		}
	}

	public void restartButtonClicked () {
		if (GuiButtonManager.pauseEnabled) {
			// The main menu's callEveryFirstTime reads this flag to keep the menu off screen and
			// rotate the score board.
			PlayerController.wasRestarted = true;
			CameraScript.audioSource.Stop();
			GameScript.isTutorialOn = false;
			GameScript.resetEntireGame = true;
			UIManagerScript.twinPositionToOutOFScreen (UIManagerScript.uiManagerScript.pausePrefab);
			UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.mainMaenuPrefab);
			GuiButtonManager.pauseEnabled = false;
			Time.timeScale = 1;
			Debug.Log("restart pause clicked");
		}
	}

	public void quitButtonClicked () {
		Debug.Log ("menu button ====");
		if (GuiButtonManager.pauseEnabled) {
			if(SoundManager.soundManager.state == true)
			{
				SoundManager.soundManager.playIngameSounds();
			}
			PlayerController.wasRestarted = false;
			GameScript.resetEntireGame = true;
			UIManagerScript.twinPositionToOutOFScreen (UIManagerScript.uiManagerScript.pausePrefab);
			UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.mainMaenuPrefab);
			GuiButtonManager.pauseEnabled = false;
			if(GameScript.isTutorialOn)
			{
				BegningTutorialScript.begningTutorial.deActivateAllBool = false;
				BegningTutorialScript.begningTutorial.deActivateAll ();
			}
			Time.timeScale = 1;
		}
	}
}
