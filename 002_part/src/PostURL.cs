/*
 * Drives a result screen: it shows an email registration panel, validates the typed address and
 * posts the run's score with it. On success it saves the address and reloads scene 0; other
 * buttons restart, return to the menu or open the store. The panel is hidden by moving it 1000
 * units along z and shown by snapping it to the origin. submitting blocks the menu and submit
 * paths while the panel is open, and the static waitingForResponse blocks repeated OK presses
 * until the request coroutine finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PostURL : MonoBehaviour
{
	string[] ResponseData;
	private Vector2 scrollViewVector = Vector2.zero;
	private string innerText = "I am inside the ScrollView";
	
	public GUIText requestText;
	public GUIText responseText;
	public GUIText alert;
	string textFieldString;
	public GUIText responseText_leaderboard;
	private GameObject go;
	private GameObject tgo;
	
	
	public GameObject Registration;
	public GameObject EmailInput;
	public GameObject ErrorObject;

	UIInput EmailLabel;
	UILabel ErrorLabel;
	Vector3 identityVector;
	Vector3 outOfScreenVector;
		
	public GameObject submitButton;
	public GameObject menuButton;
	UIImageButton submitButtonScript;
	UIImageButton retryButtonScript;

	
	public GameObject okButton;
	public GameObject cancelButton;
	UIImageButton okButtonScript;
	UIImageButton cancelButtonScript;
	
	
	admofiUIController admofi;
	public bool submitting = false;
	/// <summary>
	/// Static, so their values are shared by all instances and survive the scene reload in
	/// WaitForRequest.
	/// </summary>
	public static bool sendSuccessful = false;
	public static bool waitingForResponse = false;
	
	// Use this for initialization
	void Start () {
		EmailLabel = EmailInput.GetComponent<UIInput>();
		ErrorLabel = ErrorObject.GetComponent<UILabel>();
		
		submitButtonScript = submitButton.GetComponent<UIImageButton>();
		retryButtonScript = menuButton.GetComponent<UIImageButton>();
		
		okButtonScript = okButton.GetComponent<UIImageButton>();
		cancelButtonScript = cancelButton.GetComponent<UIImageButton>();
		
		identityVector = new Vector3( 0, 0, 0 );
		outOfScreenVector = new Vector3( Registration.transform.position.x, Registration.transform.position.y,Registration.transform.position.z + 1000 );
		Registration.transform.position = outOfScreenVector;
	}
	
/// <summary>
/// Splits s at every filter character and trims each piece; e.g. "a ~ b~c" counts 2 separators,
/// gives an array of length 3 and yields "a", "b", "c". The last piece gets only the outer Trim of
/// s.
/// </summary>
public static String[] filterString(string s, char filter) 
	{
    		int i=0;
    		char[] c = s.ToCharArray();
    		foreach (char cr in c) {
        	      if (cr==filter) {
           		 i++;
        	      }
    		}
    		string[] splitString = new string[i + 1];
    		s = s.Trim();
    		for (int k = 0; k < i; k++) {
        	    int fPos = s.IndexOf(filter);
        	    if (fPos != -1) {
            		splitString[k] = s.Substring(0, fPos).Trim();
            		s = s.Substring(fPos + 1);
        	    }
    		}
    		splitString[i] = s;
    return splitString;
}
	
	
	private IEnumerator WaitForRequest(WWW www)
	{
		// Resumes once the download finishes, whether it succeeded or failed.
		yield return www;
		
		waitingForResponse = false;
		
		okButtonScript.enabled = true;
		cancelButtonScript.enabled = true;
		// check for errors
		if (www.error == null) {
			GameScript.emailString = textFieldString;
			PlayerPrefs.SetString("Email", GameScript.emailString);
			
			sendSuccessful = true;
			Application.LoadLevel(0);
		} 
		else {
			ErrorLabel.text = "Connection Error";
		}
	}


	void display() {
        int lc = 0;
        // Shows at most five fields, those at 0, 5, 10, 15 and 20, and stops at one starting with
        // No_Records; each write replaces the label, so the last one shown stays.
        for (int i = 0; i < ResponseData.Length; ) {
            if (ResponseData[i].StartsWith("No_Records")) {
                break;
            }
            ErrorLabel.text =   ResponseData[i];
            
            if (lc >= 4) {
                break;
            }
            i = i + 5;
            lc++;
        }
    }
	
	void send() {
		string URL = "http://scores.example/games-score-fb/score_post.php";
		WWWForm form = new WWWForm();
		
		form.AddField("email", textFieldString);
		// Score = running score + coins*10 + diamonds*10000 + enemies hit*1000; e.g. 500, 3, 1, 2
		// gives 500+30+10000+2000 = 12530.
		form.AddField("score", "" + (GameScript.currentRunningScore + ( ( GameScript.currentCoinsCollected ) * 10 ) + (GameScript.currentDiamondsCollected * 10000) + (GameScript.currentEnemiesHit * 1000)));
		form.AddField("imei", SystemInfo.deviceUniqueIdentifier);
		form.AddField("platform", "4");
		// Passing a form makes WWW send a POST; the coroutine handles the reply.
		WWW www = new WWW(URL,form);
		
		StartCoroutine(WaitForRequest(www));
		
	}


	
	private static bool IsValidEmail(string email){
		// Accepts a quoted or dot-separated local part without doubled dots, then a bracketed IPv4
		// address or a dotted domain whose last label has 2 to 17 characters. No ignore-case
		// option is set, so the first and last local-part characters must be lowercase letters or
		// digits.
		System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$");
        if (string.IsNullOrEmpty(email))
            return false;

        return regex.IsMatch(email);
		
		
	}
	
	void send_leadreboard() {
		
		// Plain GET with a fixed query; its coroutine ignores the body.
		string URL1 = "http://scores.example/games-score-fb/chennai_express_get_lb.php?start_limit=0&end_limit=10&device_imei=123456";
		WWW www1 = new WWW(URL1);
		StartCoroutine(WaitForRequest_leadreboard(www1));
	}


	private IEnumerator WaitForRequest_leadreboard(WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null) {
		}
	}
	
	public void submitButtonClicked() {
		if(!submitting) {
			
			// Prefills the field with the stored address; submitting stays true until Cancel
			// resets it.
			EmailLabel.label.text = GameScript.emailString;
			
			submitting = true;	
			tweenPositionINScreen(Registration);
			submitButtonScript.enabled = false;
			retryButtonScript.enabled = false;
		}
	}
	
	public void tweenPositionOutOfScreen (GameObject pgo) {
		pgo.transform.position = outOfScreenVector;	
	}
	
	public void restartButtonClicked () {
		// Looks the ad manager up by object name on each click.
		admofi = GameObject.Find("AdmofiAndroidManager").GetComponent<admofiUIController>();
		admofi.enablebannerAds();
		
		PlayerController.wasRestarted = true;
		CameraScript.audioSource.Stop();
		GameScript.isTutorialOn = false;
		
		GameScript.resetEntireGame = true;
		
		UIManagerScript.twinPositionToOutOFScreen(UIManagerScript.uiManagerScript.resultScreenPrefab);
		UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.mainMaenuPrefab);
		GuiButtonManager.pauseEnabled = false;
		
		// Restores normal time flow in case the game was paused.
		Time.timeScale = 1;
		// DMO result action in Result screen
		Debug.Log("restart resultscreen clicked");
		DMOEventPost.Instance.PostGameActions("Result screen", "restart button clicked", "", "", "");
	}
	
	/// <summary>
	/// Moves instantly rather than tweening; identityVector is the world origin.
	/// </summary>
	public void tweenPositionINScreen (GameObject pgo) {
		pgo.transform.position = identityVector;
		
	}
	
	public void cancelButtonClicked() {
		ErrorLabel.text = "";

		tweenPositionOutOfScreen(Registration);

		submitButtonScript.enabled = true;
		retryButtonScript.enabled = true;
		
		submitting = false;
	}
	
	public void okButtonClicked() {
		if(waitingForResponse)
			return;
		else {
			// Both buttons stay disabled until validation fails or WaitForRequest re-enables them.
			okButtonScript.enabled = false;
			cancelButtonScript.enabled = false;
			waitingForResponse = false;
			
			textFieldString = EmailLabel.label.text;
					
				
		    if(IsValidEmail(textFieldString))
	        {
				waitingForResponse = true;
		        send();
	        }
		    else
	        {
		      ErrorLabel.text = "EmailID is wrong";
		      okButtonScript.enabled = true;
		      cancelButtonScript.enabled = true;
	        }
		}
	}
	
	
	public void menuButtonClicked () {
		admofi = GameObject.Find("AdmofiAndroidManager").GetComponent<admofiUIController>();
		// Banner ads are enabled even when the click is ignored because the registration panel is
		// open.
		admofi.enablebannerAds();
		
		if(!submitting) {
			UIManagerScript.dethCnt++;
			submitting = false;
			PlayerController.wasRestarted = false;
			GameScript.resetEntireGame = true;
			UIManagerScript.twinPositionToOutOFScreen(UIManagerScript.uiManagerScript.resultScreenPrefab);
			UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.mainMaenuPrefab);
		}
	}
	
	public void storeButtonClicked () {
		// Swaps the result screen for the store screen without changing any game state.
		UIManagerScript.twinPositionToOutOFScreen(UIManagerScript.uiManagerScript.resultScreenPrefab);
		UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.storeScreenPrefab);
	}
}
