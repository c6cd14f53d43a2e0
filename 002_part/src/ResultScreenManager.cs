/*
 * Shows the end-of-run results. updateResultScreen fills the score labels from GameScript's run
 * statics, records a new high score and unlocks the second character. callEveryFirstTime, run when
 * the screen is shown, counts the lost life, refreshes the balance and sets the character boards.
 * It replays the popup only if the last update raised it, and popupFlag carries that state from
 * the update to the next show.
 */
using UnityEngine;

public class ResultScreenManager : MonoBehaviour {

	public static ResultScreenManager resultScreenManager;
	public GameObject Score_Distance_GameObject;
	public GameObject Score_Coin_GameObject;
	public GameObject Score_Dimond_GameObject;
	public GameObject Score_Enemy_Hit_GameObject;
	public GameObject Score_Total_GameObject;
	public UILabel Total_Balance_Label;
	
	UILabel Score_Distance_Label;
	UILabel Score_Coin_Label;
	UILabel Score_Dimond_Label;
	UILabel Score_Enemy_Hit_Label;
	UILabel Score_Total_Label;
	
	public GameObject Sprite_Meena_DashBoard;
	public GameObject Sprite_Meena_Distance_Board;
	public GameObject Sprite_Rahul_DashBoard;
	public GameObject Sprite_Rahul_Distance_Board;
	public TweenPosition popUpMessageTweening;
	public UILabel popUpMessageText;
	
	/// <summary>
	/// Set by updateResultScreen when a high score or unlock message exists; read by
	/// callEveryFirstTime to decide whether the popup is shown.
	/// </summary>
	bool popupFlag=false;
	
	public GameObject popUpMessageObject;
	public admofiUIController admofi;

	// Use this for initialization
	void Start () {
		javafunctioncall.Display_UnLoadBannerAd();
		resultScreenManager = this;
		Score_Distance_Label = Score_Distance_GameObject.GetComponent<UILabel>();
		Score_Coin_Label = Score_Coin_GameObject.GetComponent<UILabel>();
		Score_Dimond_Label = Score_Dimond_GameObject.GetComponent<UILabel>();
		Score_Enemy_Hit_Label = Score_Enemy_Hit_GameObject.GetComponent<UILabel>();
		Score_Total_Label = Score_Total_GameObject.GetComponent<UILabel>();
	}
	
	public void callEveryFirstTime(){
		javafunctioncall.Display_UnLoadBannerAd();
		
		// A missing key reads as 0, so the first lost life stores 1.
		PlayerPrefs.SetInt("LifeLostCnt", PlayerPrefs.GetInt("LifeLostCnt")+1);
		
		Total_Balance_Label.text = "" + PlayerPrefs.GetInt("Coins");
		
		
		if(popupFlag == true){
			popUpMessageObject.SetActiveRecursively(true);
			popUpMessageTweening.Reset();
			popUpMessageTweening.enabled = true;
		}
		else{
			popUpMessageObject.SetActiveRecursively(false);
			popUpMessageTweening.enabled = false;
		}
		
		// A "Me" value of 0, which is also what an unset key reads as, shows the first character's
		// dashboard and distance board; any other value shows the second's.
		if(PlayerPrefs.GetInt("Me") == 0){
			Sprite_Rahul_DashBoard.SetActiveRecursively(true);
			Sprite_Rahul_Distance_Board.SetActiveRecursively(true);
			Sprite_Meena_DashBoard.SetActiveRecursively(false);
			Sprite_Meena_Distance_Board.SetActiveRecursively(false);
		}
		else{
			Sprite_Rahul_DashBoard.SetActiveRecursively(false);
			Sprite_Rahul_Distance_Board.SetActiveRecursively(false);
			Sprite_Meena_DashBoard.SetActiveRecursively(true);
			Sprite_Meena_Distance_Board.SetActiveRecursively(true);
		}
	}
	
	public void updateResultScreen(){	
		// Cleared first so a message from an earlier run is not shown again; both checks below may
		// then set it.
		popupFlag = false;
		popUpMessageText.text = "";
		Score_Distance_Label.text = ""+GameScript.currentDistanceTravelled +" m";
		
		Score_Coin_Label.text = ""+GameScript.currentCoinsCollected;
		
		Score_Dimond_Label.text = ""+GameScript.currentDiamondsCollected;
		
		Score_Enemy_Hit_Label.text = ""+GameScript.currentEnemiesHit;
		
		// Score is the running score plus 10 per coin, 1000 per enemy hit and 10000 per diamond,
		// as PostURL posts it. Example: 500 running, 3 coins and 1 diamond gives 500 + 30 + 10000 = 10530.
		int currentRunningScore = GameScript.currentRunningScore + GameScript.currentCoinsCollected*10 + 
										GameScript.currentDiamondsCollected*10000 + 
										GameScript.currentEnemiesHit*1000;

		// Strictly greater, so only beating the high score counts, not matching it. The new best
		// is saved under "HighScore".
		if(GameScript.highestRunningScore < currentRunningScore){
			GameScript.highestRunningScore = currentRunningScore;
			PlayerPrefs.SetInt("HighScore", GameScript.highestRunningScore);
			popUpMessageText.text = "HighScore !!";
			popUpMessageTweening.Reset();
			popUpMessageTweening.enabled = true;
			popupFlag = true;
		}
		Score_Total_Label.text = ""+currentRunningScore;
		
		// Only re-reads and writes back the stored balance; the run's coins are added to it when
		// the save-me screen is enabled.
		GameScript.totalCoins = PlayerPrefs.GetInt("Coins");
		PlayerPrefs.SetInt("Coins", GameScript.totalCoins);
		Total_Balance_Label.text = "" + PlayerPrefs.GetInt("Coins");
		
		// Unlocks at most once: it needs 10000 coins in this run and an unset "MeenaUnlocked"
		// flag. The line is appended, so a high score and an unlock show together.
		if(GameScript.currentCoinsCollected >= 10000
			&& PlayerPrefs.GetInt("MeenaUnlocked") == 0){
			PlayerPrefs.SetInt("MeenaUnlocked", 1);
			popUpMessageText.text = popUpMessageText.text + "\nMeena Unlocked !!";
			popUpMessageTweening.Reset();
			popUpMessageTweening.enabled = true;
			popupFlag = true;
		}
		

	}
}
