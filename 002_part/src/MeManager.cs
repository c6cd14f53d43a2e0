/*
 * Runs the character screen for two characters. currPlayer is the one being viewed, while
 * PlayerPrefs "Me" holds the one actually selected, and setPlayer redraws the label, the lock and
 * the select button from both values plus the unlock flag. The arrows switch the view; the select
 * button saves the choice and returns to the main menu.
 */
using UnityEngine;

public class MeManager : MonoBehaviour {

	private const int PLAYER_RAHUL = 0, PLAYER_MEENA = 1;
	public static MeManager meManager;
	public GameObject playerDiscriptionObject;
	private UILabel playerDiscription;
	public GameObject MeenaLock, Meena, Rahul, MeenaPlayer, RahulPlayer;
	public GameObject selectButton;
	private int currPlayer;
	private bool meenaUnlocked;

	// Use this for initialization
	void Start () {
		meManager = this;
		playerDiscription = playerDiscriptionObject.GetComponent <UILabel> ();
		callEveryFirstTime ();
	}

	public void callEveryFirstTime () {
		meenaUnlocked = PlayerPrefs.GetInt ("MeenaUnlocked") != 0;
		// A missing key reads as 0, so Rahul is shown first by default.
		currPlayer = PlayerPrefs.GetInt ("Me");
		setPlayer ();
	}

	/// <summary>
	/// The select button shows only when the viewed character differs from the saved one and, for
	/// Meena, is unlocked. A currPlayer other than 0 or 1 matches no case and leaves the screen
	/// unchanged.
	/// </summary>
	public void setPlayer () {
		switch (currPlayer) {
		case PLAYER_RAHUL:
			Meena.SetActiveRecursively(false);
			Rahul.SetActiveRecursively(true);
			playerDiscription.text = string.Empty;
			if(PlayerPrefs.GetInt("Me") != PLAYER_RAHUL)
			{
				selectButton.SetActiveRecursively(true);
			}
			else {
				selectButton.SetActiveRecursively(false);
				playerDiscription.text = "Rahul is Selected";
			}
			break;
		case PLAYER_MEENA:
			Rahul.SetActiveRecursively(false);
			Meena.SetActiveRecursively(true);

			if (meenaUnlocked) {
				selectButton.SetActiveRecursively(true);
				MeenaLock.SetActiveRecursively(false);
				playerDiscription.text = string.Empty;
				if(PlayerPrefs.GetInt("Me") != PLAYER_MEENA)
				{
					selectButton.SetActiveRecursively(true);
				}
				else {
					selectButton.SetActiveRecursively(false);
					playerDiscription.text = "Meena is Selected";
				}
			}else {
				selectButton.SetActiveRecursively(false);
				MeenaLock.SetActiveRecursively(true);
				playerDiscription.text = "Collect 10,000 coins in one session to Unlock Meena !";
			}
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// With only two characters, both arrows simply toggle between them.
	/// </summary>
	public void leftArrowClicked(){

		if (currPlayer == PLAYER_MEENA)
			currPlayer = PLAYER_RAHUL;
		else
			currPlayer = PLAYER_MEENA;
		setPlayer ();
	}
	
	public void rightArrowClicked(){

		if (currPlayer == PLAYER_MEENA)
			currPlayer = PLAYER_RAHUL;
		else
			currPlayer = PLAYER_MEENA;
		setPlayer ();
	}
	
	public void cancelButtonClicked(){
		UIManagerScript.twinPositionToOutOFScreen (gameObject);
		UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.mainMaenuPrefab);
	}
	
	/// <summary>
	/// If Meena is viewed but locked, nothing is saved, yet the screen still returns to the main
	/// menu.
	/// </summary>
	public void selectButtonClicked(){
		if(currPlayer == PLAYER_MEENA)
		{
			if(meenaUnlocked){
			MeenaPlayer.SetActiveRecursively(true);
			RahulPlayer.SetActiveRecursively(false);
			PlayerPrefs.SetInt("Me", PLAYER_MEENA);
			}
		}
		else
		{
			MeenaPlayer.SetActiveRecursively(false);
			RahulPlayer.SetActiveRecursively(true);
			PlayerPrefs.SetInt("Me", PLAYER_RAHUL);
		}
		cancelButtonClicked ();
	}
}
