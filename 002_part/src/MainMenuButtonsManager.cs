/*
 * Runs the main menu. Start reads the tutorial setting, fills in default ad network ids in
 * PlayerPrefs, shows a splash ad and passes its own panel to
 * UIManagerScript.twinPositionToOutOFScreen. Each menu button sends this panel out and a target
 * screen to the centre. Tap-to-play sets shared static flags on GameScript and PlayerController to
 * start a run and enables the score board's rotation tween.
 */
using UnityEngine;

public class MainMenuButtonsManager : MonoBehaviour {

	public static MainMenuButtonsManager mainMennuButtonMangerObject;
	public GameObject scoreBoard;
	/// <summary>
	/// Rotation tween on the score board; it is fetched in Start and kept disabled until play is
	/// tapped.
	/// </summary>
	TweenRotation tweenRotation;
	public GameObject StoreObject,AboutObject,SoundObject,MeObject,QuitObject,tutOffObject,tutOnObject;
	public admofiUIController admofi;
	public GameObject disclaimerPrefeb;
	public int totalButtons = 6;
	
	// Use this for initialization
	void Start () {
		tweenRotation = scoreBoard.GetComponent<TweenRotation> ();
		// GetInt yields 0 for a missing key, so the tutorial is on when "Tutorial" is 1 or when
		// "SetPlayerPrefs" has never been set to a non-zero value.
		GameScript.isTutorialOn = (PlayerPrefs.GetInt ("Tutorial") == 1) || PlayerPrefs.GetInt ("SetPlayerPrefs") == 0;
		// This call must come after the GetComponent above, because callEveryFirstTime resets
		// tweenRotation.
		callEveryFirstTime ();
		admofi = GameObject.Find ("AdmofiAndroidManager").GetComponent<admofiUIController> ();
		Debug.Log ("is splashh ads1====="+admofi.issplashAdReadyAd());
		admofi.showSplashAd ();
		UIManagerScript.twinPositionToOutOFScreen (gameObject);
	}

	public void callEveryFirstTime () {
		// Because of the else-if chain, each call writes only the first slot still at 0. For
		// example, with PAUSE_MAIN_MENU set and LIFE_LOST unset, only LIFE_LOST is written.
		if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.PAUSE_MAIN_MENU]) == 0)
		{
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.PAUSE_MAIN_MENU], javafunctioncall.INMOBI_FULL);
		}
		else if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.LIFE_LOST]) == 0)
		{
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.LIFE_LOST], javafunctioncall.ADMOB_FULL);
		}
		
		else if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.IN_GAME]) == 0)
		{
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.IN_GAME], javafunctioncall.INMOBI_BANNER);
		}
		else if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.STORE_MENU]) == 0)
		{
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.STORE_MENU], javafunctioncall.ADMOB_BANNER);
		}
		else if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.OTHER_MENU]) == 0)
		{
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.OTHER_MENU], javafunctioncall.ADMOB_BANNER);
		}
		else if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.FLURRY_FULLSCREEN]) == 0)
		{
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.FLURRY_FULLSCREEN], javafunctioncall.FLURRY_FULL);
		}

		if (GameScript.isTutorialOn) {
			tutOffObject.SetActiveRecursively(false);
		}else {
			tutOnObject.SetActiveRecursively(false);
		}
		tweenRotation.Reset ();
		tweenRotation.enabled = false;
		mainMennuButtonMangerObject = this;
		// After a restart from the pause screen, the menu stays off screen and the score board is
		// turned -90 degrees about z.
		if (PlayerController.wasRestarted) {
			UIManagerScript.twinPositionToOutOFScreen(mainMennuButtonMangerObject.gameObject);
			tweenRotation.gameObject.transform.Rotate(0, 0, -90);
		}
	}

	public void aboutButtonClicked () {
		UIManagerScript.twinPositionToOutOFScreen (gameObject);
		UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.aboutPrefab);
	}

	public void meButtonClicked () {
		UIManagerScript.twinPositionToOutOFScreen (gameObject);
		UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.meScreenPrefab);
	}

	public void quitButtonClicked () {
		UIManagerScript.twinPositionToOutOFScreen (gameObject);
		UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.exitScreenPrefab);
	}

	public void settingsButtonClicked () {

	}

	public void storeButtonClicked () {
		UIManagerScript.twinPositionToOutOFScreen (gameObject);
		UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.storeScreenPrefab);
	}

	public void tapToPlayButtonClicked () {
		// No menu page is showing while the game runs.
		UIManagerScript.currentPage = UIManagerScript.PAGE_NONE;
		admofi.enablebannerAds ();
		GameScript.gameStarted = true;
		// This plays the score board rotation that callEveryFirstTime reset and disabled.
		tweenRotation.enabled = true;
		PlayerController.startGame = true;
		UIManagerScript.twinPositionToOutOFScreen (gameObject);
		if (SoundManager.soundManager.state == true) {
			CameraScript.audioSource.Play();
			CameraScript.audioSource.volume = 0.5f;
			SoundManager.soundManager.playIngameSounds();
		}
	}

	public void scoreBoardRotationFinished () {

	}

	/// <summary>
	/// Pressing the "off" toggle turns the tutorial on. Both toggle handlers set
	/// callReplacePathsForTutorial so GameScript can react to the new state.
	/// </summary>
	public void tutOffclicked () {
		tutOffObject.SetActiveRecursively (false);
		tutOnObject.SetActiveRecursively (true);
		GameScript.isTutorialOn = true;
		GameScript.callReplacePathsForTutorial = true;
	}

	public void tutOnClicked () {
		tutOffObject.SetActiveRecursively (true);
		tutOnObject.SetActiveRecursively (false);
		GameScript.isTutorialOn = false;
		GameScript.callReplacePathsForTutorial = true;
	}
}
