/*
 * Fetches a promotion over HTTP and shows its image as a full-screen GUITexture, then tweens the
 * recommendation page into view. fetchAd sends lastAd with the request. The reply coroutine splits
 * the '~'-separated text, keeps the first field as the next lastAd, builds the image URL from the
 * third field and calls load_AdBg. The image coroutine sets readyToView and shows the page; skip
 * tweens the page away, and go opens the reply's fifth field.
 */
using UnityEngine;
using System.Collections;

public class RecommendationEngine : MonoBehaviour
{
	
	
	public GameObject skipButton;
	public GameObject goButton;
	
	public static RecommendationEngine recoEngine;
	
	GUIText LoadingText;
	Texture2D myGUITexture;	
	UITexture myGUITexture1;
	public string lastAd = "0";
	public bool viewByUser;
	public bool readyToView = false;
	int index;
	string[] ResponseData;
	string gameName;
	public string promotedGameLink;
	string gameUpdate;
	string iconURL;
	string new_iconURL;
	
	// Use this for initialization
	void Start ()
	{	
		recoEngine = this;
		fetchAd();
	}
	
	public void callEveryFirstTime(){
		// Clears the previous image so the old promotion is not shown while the new one loads.
		GetComponent<GUITexture>().texture=null;
		fetchAd();
	}
	
	// Update is called once per frame
	void Update ()
	{	
	
	}		
	
	const string URL_PROMOTION = "http://adconfig.example/ads/getPromotion.php?g_id=5&p_id=4&last_ad=";
	public void fetchAd(){
		StartCoroutine(WaitForRequest_Promotion(new WWW(URL_PROMOTION + lastAd)));
	}
	
	IEnumerator WaitForRequest_Promotion(WWW www)
    {	
        yield return www;
        if (www.error == null)
        {	
            string responseString = www.data;			
			ResponseData = filterString(responseString, '~');
			Debug.Log ("ResponseData 0"+ResponseData[0]);
			Debug.Log ("ResponseData 1"+ResponseData[1]);
			Debug.Log ("ResponseData 2"+ResponseData[2]);
			Debug.Log ("ResponseData 3"+ResponseData[3]);
			Debug.Log ("ResponseData 4"+ResponseData[4]);
			Debug.Log ("ResponseData 5"+ResponseData[5]);
			Debug.Log (responseString);
			
			int index = 0;
			 // Substring takes a length: the next '~' position less the field's start.
			 lastAd = responseString.Substring(index, responseString.IndexOf('~', index));
				index = responseString.IndexOf('~');
				// Second field, the text between the first and second '~'. Example: for
				// "7~Run~a/b.png~..." this is "Run".
				gameName = responseString.Substring(index+1, responseString.IndexOf('~', index+1) - (index+1));
				index = responseString.IndexOf('~', index+1);
			
					iconURL = responseString.Substring(index+1, responseString.IndexOf('~', index+1) - (index+1));	
					
					Debug.Log("icon ur: "+iconURL);
					
					// iconURL was cut between two separators, so it holds no '~' and words[0] is
					// the whole iconURL.
					string[] words = iconURL.Split('~');
					
					Debug.Log("words[0]: "+words[0]);
					new_iconURL=words[0];
					
					// Example: a/b.png becomes a/b_p.png; every ".png" in the string gets the
					// suffix.
					new_iconURL = new_iconURL.Replace(".png","_p.png");
					index = responseString.IndexOf('~', index+1);
					
					Debug.Log("responseString:" + responseString.Length + " start index:" + (index + 1));
					Debug.Log(new_iconURL);
			load_AdBg();
		}
        else
        {
            Debug.Log("WWW Error: "+ www.error);
        }    
    }
	
	IEnumerator WaitForRequest_Icon(WWW www)
    {
			Debug .Log ("22222222222" + www);
      yield return www;
        if (www.error == null)
        {
			Debug .Log ("###################" +  www.data);
			// The 0x0 size is only a start; LoadImageIntoTexture resizes the texture to the
			// downloaded image.
			myGUITexture=new Texture2D(0,0);
			www.LoadImageIntoTexture(myGUITexture);
			GetComponent<GUITexture>().pixelInset=new Rect(0,0,Screen.width,Screen.height);
			GetComponent<GUITexture>().texture=myGUITexture;
			
			readyToView = true;
			UIManagerScript.twinRecoEngineToCenterOfScreen(UIManagerScript.uiManagerScript.recoPage);
        }        
    }
	
	public void load_AdBg(){
		Debug .Log ("1111111111");
		
		WWW www = new WWW(new_iconURL);
		StartCoroutine(WaitForRequest_Icon(www));
	}
	
	public void skipButtonClicked(){
		UIManagerScript.twinRecoEngineToOutOFScreen(UIManagerScript.uiManagerScript.recoPage);
	}
	
	public void goButtonClicked(){
		 Application.OpenURL(""+ResponseData[4]);
	}
	
	/// <summary>
	/// Splits s at every filter character and trims each piece except the last. Separators are
	/// counted first so the array has count+1 slots. Example: "a ~ b~c" gives ["a", "b", "c"], and
	/// an empty string gives one empty piece.
	/// </summary>
	public static string[] filterString(string s, char filter)
	{
		int separatorCount = 0;
		char[] chars = s.ToCharArray();
		for (int i = 0; i < chars.Length; i++)
		{
			if (chars[i] == filter)
			{
				separatorCount++;
			}
		}
		string[] pieces = new string[separatorCount + 1];
		s = s.Trim();
		for (int i = 0; i < separatorCount; i++)
		{
			int separatorIndex = s.IndexOf(filter, 0);
			if (separatorIndex != -1)
			{
				pieces[i] = s.Substring(0, separatorIndex).Trim();
				s = s.Substring(separatorIndex + 1);
			}
		}
		pieces[separatorCount] = s;
		return pieces;
	}
}
