// Stand-in for the Unity engine (not the engine itself): Application, Screen, Input, Debug, PlayerPrefs, SystemInfo, AndroidJavaObject, Social.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Application
	{
		internal static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		internal static int? pendingLevel;

		// Host-facing: the scene builder that LoadLevel(index) calls at the end of a frame.
		public static void RegisterLevel(int index, Action build) => levels[index] = build;
		public static void LoadLevel(int index) => pendingLevel = index;
		public static bool isQuitting { get; set; }
		/// <summary>
		/// Only raises a flag here: the loop sends OnApplicationQuit once at the end of the frame
		/// and keeps running, whereas Unity shuts the player down.
		/// </summary>
		public static void Quit() => isQuitting = true;
		/// <summary>
		/// Settable here, with a fixed local-network default. Unity's property is read-only and
		/// reports the device's real state.
		/// </summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;
		// A device's browser is not rebuilt: the URL is printed.
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class Screen
	{
		/// <summary>
		/// Settable and fixed at 800x480 here. Unity's Screen.width and height are read-only and
		/// give the real display size.
		/// </summary>
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	// Set by the host for the next frame: PressButton, PressKey, QueueMouse (one event a frame), acceleration.
	public static class Input
	{
		static HashSet<string> pendingButtons = new HashSet<string>(), buttons = new HashSet<string>();
		static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		static readonly Queue<(bool down, Vector3 pos)> mouse = new Queue<(bool, Vector3)>();
		static bool mouseDown, mouseUp;

		public static void PressButton(string name) => pendingButtons.Add(name);
		public static void PressKey(KeyCode key) => pendingKeys.Add(key);
		public static void QueueMouse(bool down, Vector3 position) => mouse.Enqueue((down, position));

		public static Vector3 acceleration { get; set; }
		public static Vector3 mousePosition { get; private set; }
		public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// Only button 0 is ever reported in this stub. Unity also reports the right and middle
		/// buttons, 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

		internal static void BeginFrame()
		{
			(buttons, pendingButtons) = (pendingButtons, buttons);
			(keys, pendingKeys) = (pendingKeys, keys);
			if (mouse.Count > 0)
			{
				var (down, pos) = mouse.Dequeue();
				mousePosition = pos;
				mouseDown = down;
				mouseUp = !down;
			}
		}

		internal static void EndFrame()
		{
			buttons.Clear();
			keys.Clear();
			mouseDown = mouseUp = false;
		}
	}

	public static class Debug
	{
		static string Text(object message) => message == null ? "Null" : message.ToString();
		public static void Log(object message) => Console.WriteLine(Text(message));
		public static void LogError(object message) => Console.WriteLine(Text(message));
		public static void LogException(Exception exception)
		{
			var frame = exception.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			Console.WriteLine(exception.GetType().Name + ": " + exception.Message + (string.IsNullOrEmpty(frame) ? "" : " [" + frame + "]"));
		}
	}

	// Kept in a file (PLAYERPREFS_PATH, else ~/.runner/playerprefs.txt), written on every change.
	// One entry a line: type (i or s), key and value separated by tabs, with \\, \t, \n, \r escaped.
	public static class PlayerPrefs
	{
		static Dictionary<string, (char type, string value)> data;
		static string loadedPath;

		static string FilePath()
		{
			var p = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
			return string.IsNullOrEmpty(p) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".runner", "playerprefs.txt") : p;
		}

		static Dictionary<string, (char, string)> Data()
		{
			var path = FilePath();
			if (data != null && path == loadedPath) return data;
			loadedPath = path;
			data = new Dictionary<string, (char, string)>();
			if (File.Exists(path))
				foreach (var line in File.ReadAllLines(path))
				{
					var parts = line.Split('\t');
					if (parts.Length == 3 && parts[0].Length == 1) data[Unescape(parts[1])] = (parts[0][0], Unescape(parts[2]));
				}
			return data;
		}

		static void Write()
		{
			var path = FilePath();
			var dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			var sb = new StringBuilder();
			foreach (var kv in data.OrderBy(k => k.Key, StringComparer.Ordinal))
				sb.Append(kv.Value.type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.value)).Append('\n');
			File.WriteAllText(path, sb.ToString());
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		static void Set(string key, char type, string value) { Data()[key] = (type, value); Write(); }
		static bool TryGet(string key, char type, out string value)
		{
			value = null;
			if (!Data().TryGetValue(key, out var e) || e.Item1 != type) return false;
			value = e.Item2;
			return true;
		}

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => TryGet(key, 'i', out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var r) ? r : defaultValue;
		public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => TryGet(key, 's', out var v) ? v : defaultValue;
		public static void SetString(string key, string value) => Set(key, 's', value ?? "");
	}

	public static class SystemInfo
	{
		static string id;
		// Stable on one machine: a hash of its machine id (or its name).
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (id != null) return id;
				string seed = Environment.MachineName;
				try { if (File.Exists("/etc/machine-id")) seed = File.ReadAllText("/etc/machine-id").Trim(); } catch (IOException) { }
				id = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes("device:" + seed))).ToLowerInvariant();
				return id;
			}
		}
	}

	// A device is not rebuilt: each call is printed as "AndroidJavaObject <class>.<method>(args)".
	public class AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Print("<init>", args); }
		public void Call(string methodName, params object[] args) => Print(methodName, args);
		void Print(string method, object[] args) => Console.WriteLine("AndroidJavaObject " + className + "." + method + "(" + string.Join(", ", args ?? new object[0]) + ")");
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new NoPlatform();
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();

		// Until a platform is activated, every request fails.
		sealed class NoPlatform : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser => this;
			public void ReportScore(long score, string board, Action<bool> callback) => callback?.Invoke(false);
			public void ShowLeaderboardUI() { }
			public void Authenticate(ILocalUser user, Action<bool> callback) => callback?.Invoke(false);
			public void Authenticate(Action<bool> callback) => callback?.Invoke(false);
			public bool authenticated => false;
			public string userName => "";
			public string id => "";
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
		void Authenticate(ILocalUser user, Action<bool> callback);
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
	}
}
