// Stand-in for Google Play Games (not the SDK itself): the local user signs in, reported scores are kept per leaderboard and printed best first.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;

		readonly LocalUser user = new LocalUser();
		// Every score reported, per leaderboard id, in the order the boards were first used.
		readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();
		readonly List<string> boardOrder = new List<string>();

		// Turns on the plugin's own log lines (sign-in, each score reported).
		public static bool DebugLogEnabled { get; set; }

		// Makes Play Games the platform behind UnityEngine.Social.
		public static PlayGamesPlatform Activate()
		{
			if (instance == null) instance = new PlayGamesPlatform();
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void Authenticate(ILocalUser who, Action<bool> callback)
		{
			who.Authenticate(callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!user.authenticated || string.IsNullOrEmpty(board))
			{
				Log("report score " + score + " to " + board + " failed: not signed in");
				if (callback != null) callback(false);
				return;
			}
			if (!boards.ContainsKey(board)) { boards[board] = new List<long>(); boardOrder.Add(board); }
			boards[board].Add(score);
			Log("report score " + score + " to " + board);
			if (callback != null) callback(true);
		}

		public void ShowLeaderboardUI()
		{
			if (boardOrder.Count == 0) { Debug.Log("[PlayGames] leaderboards: no scores"); return; }
			foreach (string board in boardOrder)
			{
				var best = boards[board].OrderByDescending(s => s).Select((s, i) => "#" + (i + 1) + " " + s);
				Debug.Log("[PlayGames] leaderboard " + board + " (" + user.userName + "): " + string.Join(", ", best));
			}
		}

		static void Log(string message)
		{
			if (DebugLogEnabled) Debug.Log("[PlayGames] " + message);
		}

		// The machine's user, who signs in successfully.
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }
			public string userName { get { return authenticated ? Environment.UserName : ""; } }
			public string id { get { return authenticated ? SystemInfo.deviceUniqueIdentifier : ""; } }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Log("signed in as " + userName);
				if (callback != null) callback(true);
			}
		}
	}
}
