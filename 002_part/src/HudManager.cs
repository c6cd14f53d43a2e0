using UnityEngine;

/// <summary>
/// On the HUD page: shows the run's score, coins and distance while the run goes.
/// </summary>
public class HudManager : MonoBehaviour {

	public static HudManager hudManager;

	public UILabel scoreLabel;
	public UILabel coinsLabel;
	public UILabel distanceLabel;

	void Start () {
		hudManager = this;
		callEveryFirstTime();
	}

	public void callEveryFirstTime()
	{
		scoreLabel.text = "" + GameScript.currentRunningScore;
		coinsLabel.text = "" + GameScript.currentCoinsCollected;
		distanceLabel.text = "" + GameScript.currentDistanceTravelled + " m";
	}

	// The page is active only while a run goes, so the labels follow the counters every frame.
	void Update () {
		callEveryFirstTime();
	}
}
