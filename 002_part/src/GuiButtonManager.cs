using UnityEngine;

/// <summary>
/// On the in-game buttons page: pause, punch, and the bike and mask bought in the purchase screen.
/// The pause flags here are the game's pause state, which the tutorial markers and the glider help
/// page also raise.
/// </summary>
public class GuiButtonManager : MonoBehaviour {

	public static GuiButtonManager guiButtonManager;

	public static bool pauseEnabled = false;
	public static bool pausedDueToCollisionWithTutorial = false;
	// Seconds since the top of the hour at the last resume or revive.
	public static int currentTimeForPause;

	public GameObject punchButton;
	public GameObject bikeButton;
	public GameObject maskButton;

	void Start () {
		guiButtonManager = this;
		callEveryFirstTime();
	}

	public void callEveryFirstTime()
	{
		punchButton.SetActiveRecursively(!PlayerController.gliderActivated);
		bikeButton.SetActiveRecursively(PlayerPrefs.GetInt("SuperBikeCnt") > 0 && !PlayerController.hidePowerButtons);
		maskButton.SetActiveRecursively(PlayerPrefs.GetInt("PowerMaskCnt") > 0 && !PlayerController.hidePowerButtons);
	}

	public void punchButtonOutOfScreen()
	{
		punchButton.SetActiveRecursively(false);
	}

	public void punchButtonInScreen()
	{
		punchButton.SetActiveRecursively(true);
	}

	public void showBykeMaskButton()
	{
		bikeButton.SetActiveRecursively(PlayerPrefs.GetInt("SuperBikeCnt") > 0);
		maskButton.SetActiveRecursively(PlayerPrefs.GetInt("PowerMaskCnt") > 0);
	}

	public void hideBykeMaskButton()
	{
		bikeButton.SetActiveRecursively(false);
		maskButton.SetActiveRecursively(false);
	}

	public void pauseButtonClicked()
	{
		pauseEnabled = true;
		Time.timeScale = 0;
		GameScript.gameSpeed = 0;
		UIManagerScript.twinPositionToOutOFScreen(UIManagerScript.uiManagerScript.hudPrefab);
		UIManagerScript.twinPositionToOutOFScreen(UIManagerScript.uiManagerScript.guiButtonsPrefab);
		UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.pausePrefab);
	}

	// PlayerController punches on its next input check and clears the flag.
	public void punchButtonClicked()
	{
		PlayerController.touchAttack = true;
	}

	// While a power is on (hidePowerButtons) a click spends nothing.
	public void bikeButtonClicked()
	{
		int count = PlayerPrefs.GetInt("SuperBikeCnt");
		if(count > 0 && !PlayerController.hidePowerButtons)
		{
			PlayerPrefs.SetInt("SuperBikeCnt", count - 1);
			PlayerController.bike = true;
			javafunctioncall.Set_Flurry_Event(javafunctioncall.BIKE_USE);
			bikeButton.SetActiveRecursively(count - 1 > 0);
		}
	}

	public void maskButtonClicked()
	{
		int count = PlayerPrefs.GetInt("PowerMaskCnt");
		if(count > 0 && !PlayerController.hidePowerButtons)
		{
			PlayerPrefs.SetInt("PowerMaskCnt", count - 1);
			// The mask doubles the speed, as the old pause screen's mask button did; DestroyMask halves it again.
			GameScript.speedFactor *= 2.0f;
			PlayerController.boost = true;
			javafunctioncall.Set_Flurry_Event(javafunctioncall.POWER_MASK_USE);
			maskButton.SetActiveRecursively(count - 1 > 0);
		}
	}
}
