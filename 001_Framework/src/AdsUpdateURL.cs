/*
 * Fetches one integer setting for an ad placement from a remote URL and saves it locally. Start
 * calls callEveryFirstTime, which uses currUrlType to pick one of six URLs and starts a WWW
 * request. The WaitForRequest coroutine waits for that request to finish. If it succeeds, it
 * parses the response body as an int and stores it in PlayerPrefs under the key for the same
 * placement.
 */
using UnityEngine;
using System.Collections;

public class AdsUpdateURL : MonoBehaviour 
{
		/// <summary>
		/// Entries are in the same order as the constants 0–5, so adNetworkId[LIFE_LOST] equals the
		/// PlayerPrefs key written for that type, although the code below writes the key literals
		/// directly rather than indexing this array.
		/// </summary>
		public static string[] adNetworkId =  { 	"AD_VALUE_PAUSE_MAIN_MENU",
										  	"AD_VALUE_LIFE_LOST",
										  	"AD_VALUE_IN_GAME",
										  	"AD_VALUE_STORE_MENU",
											"AD_VALUE_OTHER_MENU",
											"AD_VALUE_FLURRY_FULLSCREEN"};
		/// <summary>
		/// Each value selects both the request URL and the PlayerPrefs key, and equals the index of
		/// the matching name in adNetworkId.
		/// </summary>
		public const int PAUSE_MAIN_MENU = 0;
		public const int LIFE_LOST = 1;
		public const int IN_GAME = 2;
		public const int STORE_MENU = 3;
		public const int OTHER_MENU = 4;
		public const int FLURRY_FULLSCREEN = 5;
	
	
		/// <summary>
		/// The six URLs differ only in e_id, from 8 up to 13, one per placement.
		/// </summary>
		public  const string URL_PAUSE_MAIN_MENU	  = "http://adconfig.example/ads/getAdv.php?g_id=5&e_id=8&p_id=4";
	    public const string URL_LIFE_LOST = "http://adconfig.example/ads/getAdv.php?g_id=5&e_id=9&p_id=4";
		public const string URL_IN_GAME = "http://adconfig.example/ads/getAdv.php?g_id=5&e_id=10&p_id=4";
		public const string URL_STORE_MENU = "http://adconfig.example/ads/getAdv.php?g_id=5&e_id=11&p_id=4";
		public const string URL_OTHER_MENU = "http://adconfig.example/ads/getAdv.php?g_id=5&e_id=12&p_id=4";
		public const string URL_FLURRY_FULLSCREEN = "http://adconfig.example/ads/getAdv.php?g_id=5&e_id=13&p_id=4";

	    /// <summary>
	    /// Read both when sending the request and when its response arrives, so changing it in
	    /// between stores the result under the new type's key.
	    /// </summary>
	    public int currUrlType = PAUSE_MAIN_MENU;
		private string url = "";
	
		// Use this for initialization
		void Start () {
		callEveryFirstTime();
		}	
		void callEveryFirstTime()
		{
		// A value outside 0–5 matches no case and leaves url at its initial empty string.
		switch(currUrlType)
		{
			case PAUSE_MAIN_MENU:
						url = URL_PAUSE_MAIN_MENU;
     					break;
			case LIFE_LOST:		url =  URL_LIFE_LOST;
     					break;
			case IN_GAME:		url =  URL_IN_GAME;
     					break;
     		case STORE_MENU:	url = URL_STORE_MENU;
     					break;
     		case OTHER_MENU:	url = URL_OTHER_MENU;
     					break;
     		case FLURRY_FULLSCREEN:	url = URL_FLURRY_FULLSCREEN;
				    		break;
		}
		WWW www = new WWW(url);
       	StartCoroutine(WaitForRequest(www));
		}
		
		IEnumerator WaitForRequest(WWW www)
  		{
	        // Yielding a WWW suspends the coroutine until the download has finished.
	        yield return www;

    		// check for errors
    		if (www.error == null)
    		{
        		Debug.Log("WWW Ok!: " + www.data);
        		// The body must be integer text or int.Parse throws and the coroutine stops before
        		// storing; for example, body "3" with currUrlType 1 stores 3 under
        		// AD_VALUE_LIFE_LOST.
        		switch(currUrlType)
				{
					case PAUSE_MAIN_MENU:
									Debug.Log("AD_VALUE_PAUSE_MAIN_MENU "+www.data);
									PlayerPrefs.SetInt("AD_VALUE_PAUSE_MAIN_MENU", int.Parse(www.data));
									break;
				    case LIFE_LOST:		
				    				Debug.Log("AD_VALUE_LIFE_LOST "+www.data);
									PlayerPrefs.SetInt("AD_VALUE_LIFE_LOST", int.Parse(www.data));
									break;
					case IN_GAME:		
									Debug.Log("AD_VALUE_IN_GAME "+www.data);
									PlayerPrefs.SetInt("AD_VALUE_IN_GAME", int.Parse(www.data));
									break;
					case STORE_MENU:
									Debug.Log("AD_VALUE_STORE_MENU "+www.data);
									PlayerPrefs.SetInt("AD_VALUE_STORE_MENU", int.Parse(www.data));
									break;
					case OTHER_MENU:
									Debug.Log("AD_VALUE_OTHER_MENU "+www.data);
									PlayerPrefs.SetInt("AD_VALUE_OTHER_MENU", int.Parse(www.data));
									break;
					case FLURRY_FULLSCREEN:
									Debug.Log("AD_VALUE_FLURRY_FULLSCREEN "+www.data);
									PlayerPrefs.SetInt("AD_VALUE_FLURRY_FULLSCREEN", int.Parse(www.data));
								    break;
				}
				
    		}
    		else 
    		{
        		// On error nothing is written, so any value saved by an earlier run stays in
        		// PlayerPrefs.
        		Debug.Log("WWW Error: "+ www.error);
    		}    
		}
}
