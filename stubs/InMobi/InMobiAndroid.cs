// Stand-in for the InMobi analytics SDK (not the SDK itself): session events print with their parameters.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class InMobiAndroid
{
	static string partner;

	public static void init(string partnerId, Dictionary<string, string> parameters)
	{
		partner = partnerId;
		Debug.Log("[InMobi] init " + partnerId);
	}

	public static void startSessionManually(Dictionary<string, string> parameters) { Session("start", parameters); }
	public static void endSessionManually(Dictionary<string, string> parameters) { Session("end", parameters); }

	// Before init the SDK has nowhere to send them.
	static void Session(string what, Dictionary<string, string> parameters)
	{
		string text = parameters == null ? "" : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
		if (partner == null) Debug.Log("[InMobi] " + what + " session dropped, not initialised: " + text);
		else Debug.Log("[InMobi] " + what + " session: " + text);
	}
}
