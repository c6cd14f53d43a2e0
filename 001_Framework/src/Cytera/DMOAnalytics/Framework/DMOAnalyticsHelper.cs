/*
 * Static helpers for analytics code: a console log that only prints when isDebugEnvLog is set, and
 * LitJson serialisation of a dictionary into a JSON string.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace Cytera.DMOAnalytics.Framework
{
	public class DMOAnalyticsHelper
	{
        public static bool ICanUseNetwork = true;

		
	    public static bool isDebugEnvLog;
		
	    public static bool RestrictedTracking;
	

	    
	    public static void Log(string msg)
		{
			if (isDebugEnvLog)
				Debug.Log(msg);
	    }
		#region IF_GO
        public static string GetStringFromDictionary(Dictionary<string, object> dictData)
        {
            string retStr = string.Empty;
            // A null dictionary yields an empty string rather than JSON text.
            if (dictData == null)
            {
           		return retStr;
            }
            retStr = JsonMapper.ToJson(dictData);
            return retStr;
        }
		#endregion	
	}
}
