using UnityEngine;

public class LaunchAdvertise2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The forced-update check is skipped while the device has no network.
		if(Application.internetReachability != NetworkReachability.NotReachable)
			
			javafunctioncall.Check_Force_Update();
		

		
		// A stored value of zero, or a missing key, skips preloading; only 9, 8 and 7 request an
		// ad, and other values only log.
		if(PlayerPrefs.GetInt("AD_VALUE_LIFE_LOST") != 0){
			int adNetworkValue = PlayerPrefs.GetInt("AD_VALUE_LIFE_LOST");
			
			if(adNetworkValue == 9)
				javafunctioncall.LoadAdAcordingToNetworkValue(0,3);
			
			if(adNetworkValue == 8)
				javafunctioncall.LoadAdAcordingToNetworkValue(0,1);
			
			if(adNetworkValue == 7)
				javafunctioncall.LoadAdAcordingToNetworkValue(0,6);
			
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
