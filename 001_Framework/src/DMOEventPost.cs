/*
 * Keeps a static reference to the most recently awakened component and forwards game-action events
 * to the shared analytics logger as a string-keyed dictionary named "game_action".
 */
using Cytera.DMOAnalytics;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class DMOEventPost : MonoBehaviour
{
	/// <summary>
	/// Member names double as parameter keys through ToString, so renaming a member changes the key
	/// that gets sent.
	/// </summary>
	enum eFields_Game_Action
	{
		context,
		level,
		action,
		type,
		player_id,
		device_id,
		elapsed_time,
		player_count
	}
	
	private static DMOEventPost mInstance = null;
	
	public void OnInstanceCreated()
	{
	}
	public static DMOEventPost Instance
	{
		get
		{
			return mInstance;
		}
	}

	// Use this for initialization
	void Awake ()
	{
		// A later instance overwrites this reference, and Instance stays null until some Awake has
		// run.
		mInstance = this;
	}
	
	void Start ()
	{
	}

	public void PostGameActions(
		string a_Context,
		string a_Action,
		string a_Type,
		string a_Message,
		string a_Level)
	{
		Dictionary<string, object> Parameters = new Dictionary<string, object>();
		
		Parameters.Add(eFields_Game_Action.context.ToString(), a_Context);
		Parameters.Add(eFields_Game_Action.action.ToString(), a_Action);
		Parameters.Add(eFields_Game_Action.type.ToString(), a_Type);
		Parameters.Add("message", a_Message);
		Parameters.Add(eFields_Game_Action.level.ToString(), a_Level);
		
		Cytera.DMOAnalytics.DMOAnalytics.SharedAnalytics.LogAnalyticsEventWithContext("game_action", Parameters);
	}
}
