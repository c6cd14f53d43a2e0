using UnityEngine;

public class LaunchAdvertise2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The forced-update check is skipped while the device has no network.
		if(Application.internetReachability != NetworkReachability.NotReachable)
			
			javafunctioncall.Check_Force_Update();
		

		
		// A stored value of zero, or a missing key, skips preloading; only the three full-screen
		// networks request an ad, and other values only log.
		if(PlayerPrefs.GetInt("AD_VALUE_LIFE_LOST") != 0){
			int adNetworkValue = PlayerPrefs.GetInt("AD_VALUE_LIFE_LOST");
			
			if(adNetworkValue == javafunctioncall.FLURRY_FULL)
				javafunctioncall.LoadAdAcordingToNetworkValue(javafunctioncall.AD_CLASS_FULSCREEN,javafunctioncall.AD_TYPE_FULL_FLURRY);
			
			if(adNetworkValue == javafunctioncall.ADMOB_FULL)
				javafunctioncall.LoadAdAcordingToNetworkValue(javafunctioncall.AD_CLASS_FULSCREEN,javafunctioncall.AD_TYPE_FULL_ADMOB);
			
			if(adNetworkValue == javafunctioncall.INMOBI_FULL)
				javafunctioncall.LoadAdAcordingToNetworkValue(javafunctioncall.AD_CLASS_FULSCREEN,javafunctioncall.AD_TYPE_FULL_INMOBI);
			
			Debug.Log("adNetworkValue:"+ adNetworkValue);
		}
		else{
			Debug.Log("adNetworkValue not supported");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		Application.LoadLevel(1);
	}
}
