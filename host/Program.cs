// The start: does the engine's part (loads scene 0, runs frames) and reads typed commands from stdin.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Program
{
	/// <summary>
	/// Each scene index is tied to its builder. Scene 0 is loaded and one frame runs, so its
	/// scripts start before any input. Lines are then read until "quit", the end of input, or a
	/// script quitting the app, and one more frame follows Quit.
	/// </summary>
	public static void Main()
	{
		Application.RegisterLevel(0, BuildLauncher);
		Application.RegisterLevel(1, BuildGame);
		Application.LoadLevel(0);
		PlayerLoop.Frame();
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are dropped without an echo, so a command
			// script can carry its own notes.
			if (line == "" || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			// "quit" is echoed but never reaches Command; it falls through to the same shutdown as
			// the end of input.
			if (line == "quit") break;
			Command(line);
		}
		// The user leaves the app: the engine sends OnApplicationQuit.
		Application.Quit();
		PlayerLoop.Frame();
	}

	/// <summary>One typed command: the user's hands on the phone.</summary>
	public static void Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "frames":
				PlayerLoop.Frames(int.Parse(w[1]));
				break;
			case "key":
				// Escape is sent as a key and any other word as a named button, the names
				// BegningTutorialScript checks with Input.GetButtonDown; one frame runs so the
				// press is seen.
				if (w[1] == "Escape") Input.PressKey(KeyCode.Escape);
				else Input.PressButton(w[1]);
				PlayerLoop.Frame();
				break;
			case "swipe":
				// A swipe travels 40% of the screen's width or height from the centre. UserInput
				// needs a share of 0.05 + 0.5 × (1 − Sensitivity): at the slider's 0.5 that is
				// 30%, so 40% counts, while at 0.2 it is 45% and the swipe is ignored. Any word
				// but left, right or up swipes down.
				var centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
				float dx = Screen.width * 0.4f, dy = Screen.height * 0.4f;
				Vector3 move = w[1] == "left" ? new Vector3(-dx, 0, 0) : w[1] == "right" ? new Vector3(dx, 0, 0)
					: w[1] == "up" ? new Vector3(0, dy, 0) : new Vector3(0, -dy, 0);
				Input.QueueMouse(true, centre);
				Input.QueueMouse(false, centre + move);
				PlayerLoop.Frames(2);
				break;
			case "tilt":
				// Only the x tilt is set, parsed with the invariant culture so "0.5" reads the
				// same in every locale; it stays until the next tilt and runs no frame.
				Input.acceleration = new Vector3(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture), 0, 0);
				break;
			case "click":
				// GameObject.Find sees only active objects, so a button on a hidden page is
				// reported missing rather than clicked.
				GameObject go = GameObject.Find(w[1]);
				if (go == null) { Console.WriteLine("no active object " + w[1]); break; }
				if (w.Length > 3) go.SendMessage(w[2], string.Join(" ", w.Skip(3)));
				else go.SendMessage(w[2]);
				PlayerLoop.Frame();
				break;
			case "status":
				Status();
				break;
			default:
				Console.WriteLine("commands: frames N | key Left|Right|Jump|Down|Escape | swipe left|right|up|down | tilt X | click OBJECT METHOD [ARG] | status | quit");
				break;
		}
	}

	static readonly string[] pageNames = { "About", "Exit", "GuiButtons", "Hud", "MainMenu", "Me", "Pause", "Purchase",
		"Result", "Store", "Upgrades", "SaveMe", "InGame", "Reco", "RateUs", "Disclaimer", "GliderHelp" };

	static void Status()
	{
		int page = UIManagerScript.currentPage;
		Console.WriteLine("page: " + (page >= 0 && page < pageNames.Length ? pageNames[page] : "none") + " (" + page + ")"
			+ (SoundManager.soundManager == null ? "" : SoundManager.soundManager.state ? ", sound on" : ", sound off"));
		var labels = UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.enabled).ToList();
		var pages = UIManagerScript.uiManagerScript == null ? new List<GameObject>() : PageObjects();
		foreach (GameObject p in pages.Where(p => p.activeInHierarchy))
		{
			// The Reco page is listed only while its position equals UIManagerScript.identityVec.
			if (p.name == "Reco" && p.transform.position != UIManagerScript.identityVec) continue;
			Console.WriteLine("  [" + p.name + "] " + string.Join(" | ", labels.Where(l => Under(l.transform, p.transform) && l.text != "")
				.Select(l => l.name + ": " + l.text.Replace("\n", " "))));
		}
		// Labels under no listed page, such as ReadySetGo or the hints under TutorialHints, are
		// printed here together with every non-empty GUIText.
		var other = labels.Where(l => l.text != "" && !pages.Any(p => Under(l.transform, p.transform))).Select(l => l.name + ": " + l.text)
			.Concat(UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.text != "").Select(t => t.name + ": " + t.text));
		Console.WriteLine("  other: " + string.Join(" | ", other));
		if (PlayerController.playerController != null)
		{
			Vector3 p = PlayerController.playerController.transform.position;
			Console.WriteLine(string.Format("runner: {0} lane {1} at ({2:0.#}, {3:0.#}, {4:0.#}){5}{6}{7}{8}{9}{10}{11}{12}",
				PlayerController.state, PlayerController.lane, p.x, p.y, p.z,
				PlayerController.playerRun ? " running" : "", PlayerController.playerDied ? " dead" : "",
				PlayerController.magnetActivated ? " magnet" : "", PlayerController.skatesActivated ? " skates" : "",
				PlayerController.gliderActivated ? " glider" : "", PlayerController.bikeActivated ? " bike" : "",
				PlayerController.boostActivated ? " mask" : "", GuiButtonManager.pauseEnabled ? " paused" : ""));
		}
		Console.WriteLine("run: distance " + GameScript.currentDistanceTravelled + " score " + GameScript.currentRunningScore
			+ " coins " + GameScript.currentCoinsCollected + " diamonds " + GameScript.currentDiamondsCollected
			+ " enemies " + GameScript.currentEnemiesHit + " | balance Coins=" + PlayerPrefs.GetInt("Coins"));
	}

	static List<GameObject> PageObjects()
	{
		UIManagerScript u = UIManagerScript.uiManagerScript;
		return new List<GameObject> { u.aboutPrefab, u.exitScreenPrefab, u.guiButtonsPrefab, u.hudPrefab, u.mainMaenuPrefab,
			u.meScreenPrefab, u.pausePrefab, u.purchaseScreenPrefab, u.resultScreenPrefab, u.storeScreenPrefab,
			u.upgradsScreenPrefab, u.saveMeScreenPrefab, u.recoPage, u.rateusPrefab, u.disclaimerPrefab, u.gliderHelpPrefab };
	}

	/// <summary>
	/// Walks from t up through its parents, so a transform counts as under itself.
	/// </summary>
	static bool Under(Transform t, Transform root)
	{
		for (; t != null; t = t.parent) if (t == root) return true;
		return false;
	}
}
