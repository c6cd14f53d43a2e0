/*
 * Creates the Android daily notification plugin object when this component wakes and calls its
 * Init method.
 */
using UnityEngine;

public class DailyNotifyObject : MonoBehaviour
{
	AndroidJavaObject notifier;
	// Use this for initialization
	void Awake () {
		Init();
		Debug.Log ("in init daily notifiaction==");
	}
	
	public void Init () {
		notifier = new AndroidJavaObject("com.brivilia.dailynotify.DailyNotifyPlugin");
		notifier.Call ("Init");

	}
}
