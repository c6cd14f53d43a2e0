// Stand-in for the Facebook SDK (not the SDK itself): a local user logs in at once; feed stories and app requests print and answer with their own data.
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}

	public string Error { get; private set; }
	public string Text { get; private set; }
}

public static class FB
{
	static int posts, requests;

	// The SDK reads it from its settings; empty until the host sets it.
	public static string AppId { get; set; } = "";
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; } = "";

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		Debug.Log("[Facebook] init");
		if (onInitComplete != null) onInitComplete();
	}

	// Logs in the machine's local user with the asked permissions.
	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		IsLoggedIn = true;
		UserId = Environment.UserName;
		Debug.Log("[Facebook] login " + UserId + " (" + scope + ")");
		var answer = new Dictionary<string, object> { { "is_logged_in", true }, { "user_id", UserId } };
		if (callback != null) callback(new FBResult(JsonMapper.ToJson(answer)));
	}

	public static void Feed(
		string toId = "",
		string link = "",
		string linkName = "",
		string linkCaption = "",
		string linkDescription = "",
		string picture = "",
		string mediaSource = "",
		string actionName = "",
		string actionLink = "",
		string reference = "",
		Dictionary<string, string[]> properties = null,
		FacebookDelegate callback = null)
	{
		Debug.Log("[Facebook] feed" + (string.IsNullOrEmpty(toId) ? "" : " to " + toId) + ": " + linkName + " | " + linkCaption + " | "
			+ linkDescription + " | link " + link + " | picture " + picture);
		posts++;
		var answer = new Dictionary<string, object> { { "id", UserId + "_" + posts } };
		if (callback != null) callback(new FBResult(JsonMapper.ToJson(answer)));
	}

	// Sent to the given ids (less excludeIds, at most maxRecipients); with none given, to nobody.
	public static void AppRequest(
		string message,
		string[] to = null,
		List<object> filters = null,
		string[] excludeIds = null,
		int? maxRecipients = null,
		string data = "",
		string title = "",
		FacebookDelegate callback = null)
	{
		var recipients = new List<string>();
		foreach (string id in to ?? new string[0])
			if (Array.IndexOf(excludeIds ?? new string[0], id) < 0 && (maxRecipients == null || recipients.Count < maxRecipients))
				recipients.Add(id);
		requests++;
		string request = (UserId == "" ? "request" : UserId) + "_request_" + requests;
		Debug.Log("[Facebook] app request " + request + " \"" + title + "\": " + message + " | to [" + string.Join(", ", recipients)
			+ "]" + (string.IsNullOrEmpty(data) ? "" : " | data " + data));
		var answer = new Dictionary<string, object> { { "request", request }, { "to", recipients } };
		if (callback != null) callback(new FBResult(JsonMapper.ToJson(answer)));
	}
}
