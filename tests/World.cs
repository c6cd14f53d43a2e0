// In-process helper: the game booted as the host boots it (its scene builders), for the rule tests that call the scripts.
using System.Reflection;
using UnityEngine;

static class World
{
	/// <summary>Loads the launcher and then the game with a fresh PlayerPrefs file, and runs to the disclaimer.</summary>
	public static void Boot(string prefs = "SetPlayerPrefs=1\nTutorial=0")
	{
		string file = new Game(prefs).Prefs;
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", file);
		Application.RegisterLevel(0, Program.BuildLauncher);
		Application.RegisterLevel(1, Program.BuildGame);
		Application.LoadLevel(0);
		PlayerLoop.Frames(10);
	}

	public static string Text(GameObject page, string label) => page.transform.Find(label).GetComponent<UILabel>().text;

	/// <summary>What the engine hands the runner's scripts when it touches the object.</summary>
	public static Collision Touch(GameObject obstacle) => (Collision)Activator.CreateInstance(typeof(Collision),
		BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { obstacle.AddComponent<BoxCollider>() }, null);
}
