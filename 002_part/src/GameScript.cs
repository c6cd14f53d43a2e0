using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The run's shared state, and the endless path. The path pieces lie end to end: a piece's
/// transform position is its start and its NextPoint.m_NextPoint marks its end. NextPoint counts a
/// piece the runner has left 100 units behind; this then moves the rearmost piece to the end of
/// the frontmost one. A piece laid again has its PathObject.activated false for at least one frame,
/// so its coins, enemies and copter reset, and then true.
/// </summary>
public class GameScript : MonoBehaviour {

	public static GameScript gameScript;

	/// <summary>
	/// PlayerController.SpeedModifier sets gameSpeed to 3 × speedFactor every frame unless it is 0
	/// (a pause or crash), and maxGameSpeed to 3 × speedFactor. These starting values hold until
	/// then: PlayerController.boostSpeed is taken from maxGameSpeed when that class initialises.
	/// </summary>
	public static float gameSpeed = 3.0f;
	public static float maxGameSpeed = 3.0f;
	public static float speedFactor = 1;
	/// <summary>
	/// The speed a revived runner starts at, by level. Nothing raises currentLevel above 0.
	/// </summary>
	public static float[] applySpeedFactor = new float[]{3.0f};
	public static int currentLevel = 0;

	public static int totalCoins;
	public static int highestRunningScore;
	public static string emailString;

	public static int currentCoinsCollected;
	public static int currentDiamondsCollected;
	public static int currentEnemiesHit;
	public static int currentDistanceTravelled;
	public static int currentRunningScore;

	public static bool isTutorialOn;
	public static bool gameStarted;
	public static bool resetEntireGame;
	public static bool callReplacePathsForPowers;
	public static bool callReplacePathsForTutorial;
	public static bool coinsAdded;

	// Counted by NextPoint, cleared here once the rearmost piece has moved ahead.
	public static int prefabsToUnload;
	public static int designsToUnload;
	public static bool forceNoAddOnDestroy;

	// The pieces in their first order; the first one's position is where the path starts.
	public GameObject[] pathPieces;
	// Laid before the others when the tutorial is on, and parked once passed.
	public GameObject tutorialPath;
	// Magnet, Diamond, Skates, MegaCoin, GliderCollectible: CollectiblesScript switches them off.
	public GameObject[] powerUps;
	// A "Coin" to copy for the glider's row of air coins.
	public GameObject coin;

	private const int gliderCoinCount = 30;
	private const float gliderCoinSpacing = 25;
	private const float gliderCoinsAhead = 200;

	private Vector3 startPosition;
	// The laid pieces, rearmost first.
	private List<GameObject> path = new List<GameObject>();
	private List<PathObject> inactivePieces = new List<PathObject>();
	private int deactivatedFrame;

	void Start () {
		gameScript = this;
		startPosition = pathPieces[0].transform.position;
	}

	/// <summary>
	/// At "Po!!!": the run's counters from 0 and the in-game pages and banner shown. setGuiScreen
	/// leaves currentPage on the HUD.
	/// </summary>
	public static void SetNewGameVariables()
	{
		currentCoinsCollected = 0;
		currentDiamondsCollected = 0;
		currentEnemiesHit = 0;
		currentDistanceTravelled = 0;
		currentRunningScore = 0;
		speedFactor = 1;
		currentLevel = 0;

		UIManagerScript.uiManagerScript.setGuiScreen();
		UIManagerScript.LoadInGameAdd();
	}

	void Update () {
		// The first frame lays the path, once the main menu has read the tutorial setting.
		if(path.Count == 0)
		{
			LayPath(startPosition, isTutorialOn, pathPieces);
		}

		// Pieces laid in an earlier frame than the last one are switched back on.
		if(inactivePieces.Count > 0 && Time.frameCount > deactivatedFrame + 1)
		{
			for(int i = 0; i < inactivePieces.Count; i++)
			{
				inactivePieces[i].activated = true;
			}
			inactivePieces.Clear();
		}

		if(resetEntireGame)
		{
			resetEntireGame = false;
			PlayerController.callResetGameVariables = true;
			// A restart or quit from a tutorial freeze leaves no freeze behind.
			GuiButtonManager.pausedDueToCollisionWithTutorial = false;
			path.Clear();
			LayPath(startPosition, isTutorialOn, pathPieces);
			gameStarted = false;
		}

		if(callReplacePathsForPowers)
		{
			callReplacePathsForPowers = false;
			ReplacePathsAhead(isTutorialOn && !AnimTriggers.tutorialComplete);
		}

		if(callReplacePathsForTutorial)
		{
			callReplacePathsForTutorial = false;
			ReplacePathsAhead(isTutorialOn);
		}

		if(prefabsToUnload > 0)
		{
			MoveRearmostPiece();
			prefabsToUnload = 0;
			designsToUnload = 0;
			forceNoAddOnDestroy = false;
		}

		if(PlayerController.gliderActivated && !coinsAdded)
		{
			AddGliderCoins();
			coinsAdded = true;
		}
	}

	private Vector3 EndOf(GameObject piece)
	{
		return piece.GetComponent<NextPoint>().m_NextPoint.transform.position;
	}

	private void Deactivate(GameObject piece)
	{
		PathObject pathObject = piece.GetComponent<PathObject>();
		pathObject.activated = false;
		inactivePieces.Add(pathObject);
		deactivatedFrame = Time.frameCount;
	}

	private void ParkTutorialPath()
	{
		tutorialPath.transform.position = new Vector3(0, 0, -4000);
		tutorialPath.SetActiveRecursively(false);
	}

	/// <summary>
	/// Lays the pieces end to end from start, the tutorial piece first when asked (and the
	/// tutorial back on its first marker), otherwise the tutorial piece parked.
	/// </summary>
	private void LayPath(Vector3 start, bool withTutorial, IList<GameObject> pieces)
	{
		Vector3 position = start;

		if(withTutorial)
		{
			tutorialPath.SetActiveRecursively(true);
			tutorialPath.transform.position = position;
			Deactivate(tutorialPath);
			path.Add(tutorialPath);
			position = EndOf(tutorialPath);

			AnimTriggers.currenTutorialState = AnimTriggers.TUT_RIGHT;
			AnimTriggers.tutorialComplete = false;
		}
		else
		{
			ParkTutorialPath();
		}

		for(int i = 0; i < pieces.Count; i++)
		{
			pieces[i].transform.position = position;
			Deactivate(pieces[i]);
			path.Add(pieces[i]);
			position = EndOf(pieces[i]);
		}
	}

	/// <summary>
	/// The pieces not yet wholly behind the runner are laid again, from where the path would start
	/// if the runner's present z were its start.
	/// </summary>
	private void ReplacePathsAhead(bool withTutorial)
	{
		Vector3 start = startPosition + Vector3.forward * PlayerController.playerZ;
		List<GameObject> ahead = new List<GameObject>();

		for(int i = 0; i < path.Count; i++)
		{
			if(path[i] != tutorialPath && EndOf(path[i]).z > start.z)
			{
				ahead.Add(path[i]);
			}
		}
		path.Remove(tutorialPath);
		for(int i = 0; i < ahead.Count; i++)
		{
			path.Remove(ahead[i]);
		}

		LayPath(start, withTutorial, ahead);
	}

	/// <summary>
	/// The rearmost piece goes to the end of the frontmost one and may take a power-up there. The
	/// tutorial piece is parked instead.
	/// </summary>
	private void MoveRearmostPiece()
	{
		GameObject piece = path[0];
		path.RemoveAt(0);

		if(piece == tutorialPath)
		{
			ParkTutorialPath();
			return;
		}

		piece.transform.position = EndOf(path[path.Count - 1]);
		Deactivate(piece);
		path.Add(piece);

		GameObject powerUpPoint = piece.GetComponent<NextPoint>().m_PowerUpPoint;
		if(powerUpPoint != null && !forceNoAddOnDestroy)
		{
			List<GameObject> inactive = new List<GameObject>();
			for(int i = 0; i < powerUps.Length; i++)
			{
				if(!powerUps[i].activeSelf)
				{
					inactive.Add(powerUps[i]);
				}
			}
			if(inactive.Count > 0)
			{
				GameObject powerUp = inactive[Random.Range(0, inactive.Count)];
				powerUp.transform.position = powerUpPoint.transform.position;
				powerUp.SetActiveRecursively(true);
			}
		}
	}

	/// <summary>
	/// One row of coins in the runner's lane at glider height, starting gliderCoinsAhead ahead.
	/// CollectiblesScript spins each "Coin(Clone)" and destroys it once taken or passed.
	/// </summary>
	private void AddGliderCoins()
	{
		for(int i = 0; i < gliderCoinCount; i++)
		{
			Vector3 position = new Vector3(PlayerController.playerX, PlayerController.GliderHeight, PlayerController.playerZ + gliderCoinsAhead + i * gliderCoinSpacing);
			GameObject airCoin = (GameObject)Instantiate(coin, position, Quaternion.identity);
			airCoin.SetActiveRecursively(true);
		}
	}
}
