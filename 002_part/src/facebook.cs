/*
 * Connects menu buttons to the Facebook SDK: one posts a feed story, the other sends an app
 * request, each with a text picked at random from a two-entry array. Both buttons set
 * shareClicked, then either go straight to OnLoggedIn or log in first and reach it through
 * LoginCallback. The app request result is parsed as JSON only to log whether it was cancelled or
 * sent.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Facebook.MiniJSON;
public class facebook : MonoBehaviour {
	private bool shareClicked;
	public static string[] shareText = new string[2]
	{
		" dare you to beat my score. Click here to play now",
		"Download Chennai Express – The game and beat my score."
	};
	
	public static string[] inviteR = new string[2]
	{
		" Run and experience incredible India with Shahrukh Khan ",
		
		"Get on the Chennai Express and experience Shahrukh’s journey"
	};
	// Use this for initialization
	void Awake()
	{
		FB.Init (SetInit, OnHideUnity);
	}
	
	private void OnHideUnity(bool isGameShown){
		
		Debug.Log ("OnHideUnity");
		
	}
	private void SetInit()
	{
	}
	public void FacebookShareClicked()
	{
		// Set before the login call, because OnLoggedIn may run later from LoginCallback and reads
		// this flag to choose share over invite.
		shareClicked = true;
		if (FB.IsLoggedIn)
		{
			Debug.Log("Already logged in");
			OnLoggedIn ();
		}
		else
		{
			FB.Login("public_profile,user_friends,email", LoginCallback);
		}
	}
	private void LoginCallback(FBResult result)
	{
		Debug.Log("LoginCallback");
		// A failed or cancelled login leaves the user logged out, so nothing is posted.
		if (FB.IsLoggedIn)
		{
			OnLoggedIn ();
		}
	}
	public void FacebookInviteClicked()
	{
		shareClicked = false;
		if (FB.IsLoggedIn)
		{
			Debug.Log("Already logged in");
			OnLoggedIn ();
		}
		else
		{
			FB.Login("public_profile,user_friends,email", LoginCallback);
		}
	}
	private void OnLoggedIn()
	{
		//this(based on menu Click) indicates to share or invite on Facebook
		if(shareClicked) {
			// The int overload of Range excludes its upper bound, so the index is 0 or 1.
			string sT = shareText[UnityEngine.Random.Range(0,shareText.Length)];
			FB.Feed( string.Empty, "https://play.google.com/store/apps/details?id=com.Brivilia.ChennaiExpressEscapeFromRameshwaram&hl=en",
				"Chennai Express Official Game", "Chennai Express Official Game", sT,
				"http://www.fenvotro.co.in/icons/chennaiicon.png", string.Empty, string.Empty, string.Empty, string.Empty, null, null);
		}
		else {
			string iR = inviteR[UnityEngine.Random.Range(0,inviteR.Length)];
			FB.AppRequest (message: iR, title: "Chennai Express Official Game",callback:appRequestCallback);
		}
		shareClicked = false;
	}
	void appRequestCallback(FBResult result){
		Debug.Log ("appRequestCallback");
		if (result != null) {
			var responseObject = Json.Deserialize (result.Text) as Dictionary<string, object>;
			object obj = 0;
			if(responseObject == null){
				return;
			}
			// A "cancelled" key wins over "request"; a reply with neither key logs nothing.
			if(responseObject.TryGetValue ("cancelled", out obj)){
				Debug.Log ("Request cancelled");
			}
			else if(responseObject.TryGetValue ("request", out obj)){
				Debug.Log ("Request sent");
			}
		}
	}
		
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
