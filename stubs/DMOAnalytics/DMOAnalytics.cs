// Stand-in for the DMO analytics SDK (not the SDK itself): each event prints with its JSON, built by the framework's own DMOAnalyticsHelper.
using System.Collections.Generic;
using UnityEngine;

namespace Cytera.DMOAnalytics
{
	public class DMOAnalytics
	{
		static readonly DMOAnalytics shared = new DMOAnalytics();

		public static DMOAnalytics SharedAnalytics { get { return shared; } }

		public void LogAnalyticsEventWithContext(string context, Dictionary<string, object> data)
		{
			Debug.Log("[DMOAnalytics] " + context + " " + global::Cytera.DMOAnalytics.Framework.DMOAnalyticsHelper.GetStringFromDictionary(data));
		}
	}
}
