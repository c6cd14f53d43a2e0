	/*
	 * Connects to Facebook to either post a feed story or send app requests to friends, logging
	 * the user in first when needed. Awake initializes the SDK, and the two entry points record in
	 * sharePressed which action is wanted. They then reach OnLoggedIn directly if a session
	 * exists, or through FB.Login and LoginCallback otherwise. The update string collects status
	 * text along the way.
	 */
	using UnityEngine;
	using Facebook.MiniJSON;
	using System.Collections.Generic; 
	public class FacebookLoginCustom : MonoBehaviour {
	/// <summary>
	/// Written by both entry points before any login starts and read by OnLoggedIn afterwards: true
	/// posts a feed story, false sends an app request.
	/// </summary>
	private bool sharePressed = false;
	private string update;
	string meQueryString = "/v2.0/me?fields=id,first_name,friends.limit(100).fields(first_name,id,picture.width(128).height(128)),invitable_friends.limit(100).fields(first_name,id,picture.width(128).height(128))";
	string lifeObjectId = "YOUR_LIFE_OBJECT_ID";
	/// <summary>
	/// Static, so every instance shares the list that APICallback fills.
	/// </summary>
	private static List<object> friends = null;
	void Awake()
	{
		// Registers SetInit as the init callback and OnHideUnity as the callback for the SDK
		// hiding or showing the game.
		FB.Init(SetInit,OnHideUnity, null);
	}
	// Use this for initialization
	void Start () {
	
	}
	private void SetInit()
	{
		
	}
	
	void shareOnFacebook()
	{
		sharePressed = true;
		if (FB.IsLoggedIn)
		{
			Debug.Log("Already logged in");
			OnLoggedIn();
		} else {
			
			FB.Login("public_profile,user_friends,email",LoginCallback);
		}
		
	}
	void InviteOnFacebook()
	{
		Debug.Log("in facebook invite====");
		sharePressed = false;
		if (FB.IsLoggedIn)
		{
			Debug.Log("Already logged in");
			OnLoggedIn();
		} else {
			
			FB.Login("public_profile,user_friends,email",LoginCallback);
		}
		
	}
	void OnLoggedIn()
	{
		Debug.Log("Logged in. ID: " + FB.UserId);
		update = " Logged in successfull";
		
		// Both branches clear the flag, so a later login reached without an entry point sends a
		// request.
		if(sharePressed)
		{
			FB.Feed(
				
				string.Empty,
				"http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
				"----------------",
				"Chennai Express Official Game " ,
				string.Empty,
				"https://lh3.ggpht.com/7a4Fg9RM4-oWGm1OmBe7uVxEr9xh6_6aR2-TojcCwSF3RtCuBWxzcJs1jb_2debO8w=w300-rw",
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,null,null
				);
			sharePressed = false;
		}
		else
		{
			FB.AppRequest ("I just smashed you ",null, null, null, null,"{\"challenge_score\":}", "Friend Smash Challenge!", appRequestCallback);
			sharePressed = false;
		}
		
	}
	void APICallback(FBResult result) {
		if (result.Error == null) {
			// A response without invitable_friends yields an empty list rather than null.
			friends = DeserializeJSONFriends(result.Text);
			if(friends!=null)
			{
				update = "invitable friends"+friends.Capacity;
			}
		}
		else
			update = "Error in getting invitable friends";
	}
	/// <summary>
	/// Expects a shape like {"invitable_friends":{"data":[...]}} and returns that data array as-is.
	/// </summary>
	public static List<object> DeserializeJSONFriends(string response) {
		var dict = Json.Deserialize(response) as Dictionary<string, object>;
		object data;
		List<object> listOfItems = new List<object>(); 
		if (dict.TryGetValue("invitable_friends", out data)) 
			listOfItems= (List<object>)(((Dictionary<string, object>)data)["data"]);
		
		return listOfItems;
	}
	void OnHideUnity(bool isGameShown)
	{
		Debug.Log("OnHideUnity");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	private void LoginCallback(FBResult result)
		
	{
		Debug.Log("LoginCallback");
		// Stores the login state as text, "True" or "False".
		update = "" + FB.IsLoggedIn;
		// A failed or cancelled login ends here without running either action.
		if (FB.IsLoggedIn)
		{	

			OnLoggedIn();
		}
	}
	
	void appRequestCallback(FBResult result){
		
		Debug.Log("appRequestCallback");
		
		if (result != null) {
			var responseObject = Json.Deserialize (result.Text) as Dictionary<string, object>;
			object obj = 0;
			if (responseObject == null)
				return;
			
			// The cancelled key is checked first; otherwise the to key holds the recipients of the
			// sent request.
			if (responseObject.TryGetValue ("cancelled", out obj)) {
				Debug.Log ("Request cancelled");
				
				
			} else if (responseObject.TryGetValue ("to", out obj)) {
				
				Debug.Log ("Request sent" + obj);
				
				
			}
		}
	}
}
