/*
 * Starts an InMobiAndroid analytics session on Awake with the partner ID and a one-entry parameter
 * map, and ends it with another map when the component is disabled or the application quits.
 */
using System.Collections.Generic;
using UnityEngine;
public class InMobiAnalytics : MonoBehaviour {

	private string PartnerId = "YOUR_INMOBI_PARTNER_ID";
	
	Dictionary<string,string> dictionarry = new Dictionary<string, string>();
	void Awake()
	{
		dictionarry = new Dictionary<string, string> ();
		dictionarry.Add ("Start Session", "session started");
		InMobiAndroid.init (PartnerId, null);
		InMobiAndroid.startSessionManually(dictionarry);
	}
	public void endSession()
	{
		dictionarry = new Dictionary<string, string> ();
		dictionarry.Add ("Start End", "session End");
		InMobiAndroid.endSessionManually(dictionarry);
	}
	void OnDisable()
	{
		endSession();
	}
	void OnApplicationQuit()
	{
		endSession();
	}
}
