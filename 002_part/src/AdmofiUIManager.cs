/*
 * Drives a test screen of IMGUI buttons that call static AdmofiAndroid methods for banner,
 * interstitial and incentivised ads and for wallet coins, keyed by three ad unit IDs. Start
 * registers listeners and the IDs with the native side, then subscribes to the two wallet amount
 * events. Both wallet handlers write the same text, which OnGUI copies into a text area.
 */
using UnityEngine;
using System;

public class AdmofiUIManager:MonoBehaviour
{

	string _bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
    string _interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    string _incentiviseAdUnitId = "YOUR_INCENTIVISE_AD_UNIT_ID";
	/// <summary>
	/// Stays empty until a wallet event arrives; OnGUI only copies it once it contains "Amount".
	/// </summary>
	string _walletStatusCh = string.Empty;
	String _walletStatus = "wallet status";
	
	// Use this for initialization
	void Start () {
		new AdmofiAndroidManager();
		new AdmofiAndroid();
		AdmofiAndroid.assignListeners();
		// The three IDs go over as one comma-joined string: banner first, then interstitial, then
		// incentivised.
		AdmofiAndroid.assignAppIDs(_bannerAdUnitId + "," + _interstitialAdUnitId + "," + _incentiviseAdUnitId);
		AdmofiAndroidManager.updateOnAdmWalletTransactionSuccess += walletTextChange;
		AdmofiAndroidManager.updateOnAdmWalletGetStatus += walletStatusGet;
	}
	void OnDestroy () {
		// The events are static, so without removing the handlers they would keep calling this
		// component after it is destroyed.
		AdmofiAndroidManager.updateOnAdmWalletTransactionSuccess -= walletTextChange;
		AdmofiAndroidManager.updateOnAdmWalletGetStatus -= walletStatusGet;
	}
	void walletTextChange(string appID, string amount)
	{
		_walletStatusCh = "Amount:" + amount + " for AppID:" + appID;
		Debug.Log ("AdmofiUIManager: walletTextChange fired with appID" + appID + " ::: " + amount);
	}
	void walletStatusGet(string appID, string amount)
	{
		_walletStatusCh = "Amount:" + amount + " for AppID:" + appID;
		Debug.Log ("AdmofiUIManager: walletStatusGet fired with appID" + appID + " ::: " + amount);
	}
	void OnGUI() {
		float width = 5;
		float height = 5;
		// If either screen side is at least 800 pixels, buttons are 320 by 80, otherwise 160 by
		// 40; space then becomes 90 or 50.
		float bWidth = ((Screen.width >= 800 || Screen.height >= 800)) ? 320 : 160;
		float bHeight = ((Screen.width >= 800 || Screen.height >= 800)) ? 80 : 40;
		
		// Add a small space between buttons
		float space = bHeight + 10;
		
		if (GUI.Button(new Rect(width, height, bWidth, bHeight), "Show Ad Banner")) {
			AdmofiAndroid.createBanner(_bannerAdUnitId, AdmofiAdPlacement.BottomCenter);
		}

		//+= Button height and space
		if (GUI.Button(new Rect(width, height += space, bWidth, bHeight), "Destroy Banner")) {
			AdmofiAndroid.destroyBanner(_bannerAdUnitId);
		}
		
		// The second column sits against the right edge: on a 1080-wide screen with 320-wide
		// buttons it starts at 1080 - 320 - 5 = 755.
		width = Screen.width - bWidth - 5;
		height = 5;
		if (GUI.Button(new Rect(width, height, bWidth, bHeight), "Request Interstitial")) {
			AdmofiAndroid.requestInterstitalAd(_interstitialAdUnitId);
		}
		
		if (GUI.Button(new Rect(width, height += space, bWidth, bHeight), "Show Interstitial")) {
			AdmofiAndroid.showInterstitalAd(_interstitialAdUnitId);
		}

		if (GUI.Button(new Rect(width, height += space, bWidth, bHeight), "Hide Banner")) {
			AdmofiAndroid.hideBanner(_bannerAdUnitId,true);
		}
		
		if (GUI.Button(new Rect(width, height += space, bWidth, bHeight), "Request IncentiveAD")) {
			AdmofiAndroid.requestIncentiviseAd(_incentiviseAdUnitId);
		}

		if (GUI.Button(new Rect(width, height += space, bWidth, bHeight), "Show Incentivise")) {
			AdmofiAndroid.showIncentiviseAd(_incentiviseAdUnitId);
		}
		
		if (GUI.Button(new Rect(width, height += space, bWidth, bHeight), "Get wallet status")) {
			AdmofiAndroid.getWalletStatus(_incentiviseAdUnitId);
		}

		if (GUI.Button(new Rect(width, height += space, bWidth, bHeight), "Add coins/points")) {
			AdmofiAndroid.addToWallet(_incentiviseAdUnitId, "Moolah", 20);
		}

		if (GUI.Button(new Rect(width, height += space, bWidth, bHeight), "Deduct coins/points")) {
			AdmofiAndroid.consumeFromWallet(_incentiviseAdUnitId,"Moolah",5);
		}
		// Each height += space advances before the Rect is built, so with 90 spacing this area
		// lands at 5 + 8 × 90 = 725.
		_walletStatus = GUI.TextArea(new Rect(width,height += space, bWidth, bHeight),_walletStatus);
		// Once a wallet message is set, any text typed into the area differs from it and is
		// overwritten on the next GUI pass.
		if(_walletStatusCh.Contains ("Amount") && _walletStatus != _walletStatusCh){
			_walletStatus=_walletStatusCh;
			Debug.Log ("WalletStatusCh : " + _walletStatusCh + "::::::" + _walletStatus);
		}
	}
}
