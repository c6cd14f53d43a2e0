/*
 * Activates Google Play Games as the Social platform and submits the saved high score to one
 * leaderboard. Submitscore first authenticates the local user, then reports the score. It opens
 * the leaderboard UI only after both steps succeed; each failure is just logged.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
public class GoogleLogin : MonoBehaviour {
	
	public static string LEADER_BOARD_GAME_WON_ID = "YOUR_LEADERBOARD_ID";
	string update = "init called";
	void Awake(){
		Debug.Log ("GoogleLogin : Awake ");
		PlayGamesPlatform.Activate();

	}
	// Use this for initialization
	void Start () {
		Debug.Log ("GoogleLogin : Start ");
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.DebugLogEnabled = true;
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
	}
	public void Submitscore () {
		Debug.Log ("in submit score====");
		Social.localUser.Authenticate((bool success) => {
			if(success)
			{
				// A missing HighScore key reports 0.
				Social.ReportScore(PlayerPrefs.GetInt("HighScore"), LEADER_BOARD_GAME_WON_ID, (bool success1) => {
					if(success1)
					{
						Debug.Log ("report score success1");
						Social.ShowLeaderboardUI();
					}
					else
					{
						Debug.Log ("report score failed");
					}
				});
			}
			else
			{Debug.Log ("Authenticate failed ");}
		}
		);
		
	}

}
