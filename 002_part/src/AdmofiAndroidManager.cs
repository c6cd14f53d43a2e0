/*
 * Receives callbacks by method name from the Android ad and wallet side and turns each one into a
 * static C# event that other scripts subscribe to. Awake renames the host GameObject to the type
 * name and keeps it alive across scenes, so messages addressed by object name keep finding it.
 * Every callback logs, then raises its event only when it has subscribers, and otherwise logs that
 * the event is empty. The two wallet amount callbacks first split their single string argument
 * into an app ID and an amount.
 */
using UnityEngine;
using System;

public class AdmofiAndroidManager:MonoBehaviour
{
	/// <summary>
	/// Runs once, the first time the type is touched, before any instance or static event is used;
	/// it only logs.
	/// </summary>
	static AdmofiAndroidManager()
	{
		Debug.Log ("AdmofiAndroidManager: Constructor Called");
	}

	/// <summary>
	/// All ad and wallet delegates except the two amount ones take only the app ID string passed
	/// through from the native callback.
	/// </summary>
	public delegate void onAdmAdLoadedEvent(string appID);
	public static event onAdmAdLoadedEvent updateOnLoad;
	
	public delegate void onAdmAdReadyEvent(string appID);
	public static event onAdmAdReadyEvent updateOnReady;
	
	public delegate void onAdmErrorNoNetworkEvent(string appID);
	public static event onAdmErrorNoNetworkEvent updateOnNoNetwork;
	
	public delegate void onAdmExceptionEvent(string appID);
	public static event onAdmExceptionEvent updateOnException;
	
	public delegate void onAdmIllegalHttpStatusCodeEvent(string appID);
	public static event onAdmIllegalHttpStatusCodeEvent updateOnIllHttp;

	public delegate void onAdmAdClickedEvent(string appID);
	public static event onAdmAdClickedEvent updateOnClick;
	
	public delegate void onAdmCompletedEvent(string appID);
	public static event onAdmCompletedEvent updateOnCompl;

	public delegate void onAdmNoAdEvent(string appID);
	public static event onAdmNoAdEvent updateOnNoAd;

	
	/// <summary>
	/// Handlers of this event and the status event get the two halves of a string joined by the
	/// _admw_ separator, never the raw string.
	/// </summary>
	public delegate void onAdmWalletTransactionSuccessEvent(string appID, string amount);
	public static event onAdmWalletTransactionSuccessEvent updateOnAdmWalletTransactionSuccess;

	
	public delegate void onAdmWalletGetStatusEvent(string appID, string amount);
	public static event onAdmWalletGetStatusEvent updateOnAdmWalletGetStatus;
	
	public delegate void onAdmWalletExceptionEvent(string appID);
	public static event onAdmWalletExceptionEvent updateOnAdmWalletException;
	
	public delegate void onAdmWalletFailedEvent(string appID);
	public static event onAdmWalletFailedEvent updateOnAdmWalletFailed;
		
	void Awake()
	{
		// GetType().ToString() gives AdmofiAndroidManager, so the object carries that name
		// whatever it was called in the scene; messages addressed by object name rely on this.
		gameObject.name = this.GetType().ToString();
		// Keeps the receiver across scene loads, so callbacks that arrive after a scene change
		// still have a target.
		DontDestroyOnLoad(this);
	}

	void OnDisable()
	{
		Debug.Log ("Check");
	}
	
	//**** API Response Methods from Android side ****
	public void onAdmAdLoaded(string appId)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmAdLoaded Fired");
		// Invoking an event with no subscribers would throw NullReferenceException, so each
		// callback checks first and logs instead.
		if(updateOnLoad != null)
			updateOnLoad(appId);
		else
			Debug.Log("AdmofiAndroid Unity: Event updateOnLoad is empty");
	}
	
	public void onAdmAdReady(string appId)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmAdReadyEvent Fired");
		if(updateOnReady != null)
			updateOnReady(appId);
		else
			Debug.Log("AdmofiAndroid Unity: Event updateOnReady is empty");
	}
	
	public void onAdmErrorNoNetwork(string appId)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmErrorNoNetworkEvent Fired");
		if(updateOnNoNetwork != null)
			updateOnNoNetwork(appId);
		else
			Debug.Log("AdmofiAndroid Unity: Event updateOnNoNetwork is empty");
	}
	
	public void onAdmException(string appId)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmException Fired");
		if(updateOnException != null)
			updateOnException(appId);
		else
			Debug.Log("AdmofiAndroid Unity: Event updateOnException is empty");
	}
	
	public void onAdmIllegalHttpStatusCode(string appId)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmIllegalHttpStatusCodeEvent Fired");
		if(updateOnIllHttp != null)
			updateOnIllHttp(appId);
		else
			Debug.Log("AdmofiAndroid Unity: Event updateOnIllHttp is empty");
	}

	public void onAdmAdClicked(string appId)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmAdClickedEvent Fired");
		if(updateOnClick != null)
			updateOnClick(appId);
		else
			Debug.Log("AdmofiAndroid Unity: Event updateOnClick is empty");
	}
	
	public void onAdmCompleted(string appId)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmCompletedEvent Fired");
		if(updateOnCompl != null)
			updateOnCompl(appId);
		else
			Debug.Log("AdmofiAndroid Unity: Event updateOnCompl is empty");
	}

	public void onAdmNoAd(string appId)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmNoAdEvent Fired");
		if(updateOnNoAd != null)
			updateOnNoAd(appId);
		else
			Debug.Log("AdmofiAndroid Unity: Event updateOnNoAd is empty");
	}


	public void onAdmWalletTransactionSuccess(string data)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmWalletTransactionSuccessEvent Fired");
		if(updateOnAdmWalletTransactionSuccess != null){
			string appid = string.Empty;
			string amount = string.Empty;
			// For example "abc_admw_20" splits to ["abc", "20"]; a string without the separator,
			// or with it twice, gives one or three parts.
			string[] split = data.Split(new string[] { "_admw_" }, StringSplitOptions.None);
			
			// When the split does not give exactly two parts, subscribers are still called, with
			// both values left as empty strings.
			if(split != null && split.Length == 2)
			{
				appid = split[0];
				amount = split[1];
			}
			updateOnAdmWalletTransactionSuccess(appid, amount);
		}else{
			Debug.Log("AdmofiAndroid Unity: Event updateOnAdmWalletTransactionSuccess is empty");
		}
	}
	
	public void onAdmWalletGetStatus(string data)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmWalletGetStatusEvent Fired");
		// Unlike the success callback, a null data string here skips the subscribers and falls
		// through to the empty-event log.
		if(updateOnAdmWalletGetStatus != null && data != null){
			string appid = string.Empty;
			string amount = string.Empty;
			string[] split = data.Split(new string[] { "_admw_" }, StringSplitOptions.None);
			
			if(split != null && split.Length == 2)
			{
				appid = split[0];
				amount = split[1];
			}
			updateOnAdmWalletGetStatus(appid, amount);
		}else{
			Debug.Log("AdmofiAndroid Unity: Event updateOnAdmWalletGetStatus is empty");
		}
	}
	
	public void onAdmWalletException(string appId)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmWalletExceptionEvent Fired");
		if(updateOnAdmWalletException != null)
			updateOnAdmWalletException(appId);
		else
			Debug.Log("AdmofiAndroid Unity: Event updateOnAdmWalletException is empty");
	}
	
	public void onAdmWalletFailed(string appId)
	{
		Debug.Log ("AdmofiAndroidManager: onAdmWalletFailedEvent Fired");
		if(updateOnAdmWalletFailed != null)
			updateOnAdmWalletFailed(appId);
		else
			Debug.Log("AdmofiAndroid Unity: Event updateOnAdmWalletFailed is empty");
	}
}
