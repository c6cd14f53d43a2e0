// One short test a job (../shared/JOBS.md), through the host's start with typed commands: the run and what follows it.
using Xunit;

public class RunJobs
{
	const string Seed = "SetPlayerPrefs=1\nTutorial=0\nSoundState=1\nAD_VALUE_IN_GAME=3";
	const string Start = "frames 90;click Disclaimer cancelDisclaimerButtonClicked;click MainMenu tapToPlayButtonClicked;";
	// The runner meets the bus that reaches into the centre lane at z 1080; the save-me screen follows, then its 5 s countdown.
	const string ToSaveMe = Start + "frames 480;";
	const string ToResult = ToSaveMe + "frames 160;";

	static int Distance(string status) => int.Parse(System.Text.RegularExpressions.Regex.Match(status, @"distance (\d+)").Groups[1].Value);

	static Game Play(string commands, string seed = Seed, Server server = null)
	{
		var g = new Game(seed);
		g.Run(commands, server);
		return g;
	}

	[Fact]
	public void J09_run_start_chaser_look_back_countdown_then_hud_buttons_and_banner()
	{
		var g = Play(Start + "frames 60;status;frames 60;status;frames 30;status;frames 30;status;frames 30;status");
		Assert.Contains("StartLookBack", g.Statuses[0]);
		Assert.Contains("ReadySetGo: Ready", g.Statuses[1]);
		Assert.Contains("ReadySetGo: Steady", g.Statuses[2]);
		Assert.Contains("ReadySetGo: Po!!!", g.Statuses[3]);
		Assert.Contains("page: Hud (3)", g.Statuses[4]);
		Assert.Contains("[GuiButtons]", g.Statuses[4]);
		Assert.True(Distance(g.Statuses[4]) < Distance(g.Statuses[3]), "the run's counters start again at Po!!!");
		Assert.Contains("ingame*****************************3", g.Output);
	}

	[Fact]
	public void J10_steering_by_keys_swipes_and_punch_with_the_sensitivity_slider()
	{
		var g = Play(Start + "frames 200;key Left;frames 9;status;key Right;frames 9;key Right;frames 9;status;swipe left;frames 9;status;"
			+ "key Jump;status;frames 25;key Jump;status;frames 25;key Down;status;frames 25;click GuiButtons punchButtonClicked;status;frames 20;"
			+ "click SensitivitySlider OnSliderValue 0.1;swipe right;frames 9;status;click SensitivitySlider OnSliderValue 0.9;swipe right;frames 9;status");
		string[] expected = { "Run lane Left at (-15", "Run lane Right at (15", "Run lane Center at (0", "JumpRotate", "Jump lane", "Roll", "Punch",
			"Run lane Center at (0", "Run lane Right at (15" };
		for (int i = 0; i < expected.Length; i++) Assert.Contains(expected[i], g.Statuses[i]);
	}

	[Fact]
	public void J11_distance_and_score_grow_and_show_on_the_hud()
	{
		var g = Play(Start + "frames 300;status;frames 60;status");
		Assert.Contains("[Hud] Score: 340 | Coins: 9 | Distance: 34 m", g.Statuses[0]);
		Assert.Contains("run: distance 52 score 520 coins 9", g.Statuses[1]);
	}

	[Fact]
	public void J12_obstacles_crash_fall_capture_and_the_save_me_screen()
	{
		var bus = Play(Start + "frames 427;status;frames 70;status");
		Assert.Contains("VehicleHit lane Center at (0, 0, 1080) dead", bus.Statuses[0]);
		Assert.Contains("page: SaveMe (11)", bus.Statuses[1]);
		var gate = Play(Start + "frames 304;key Left;frames 60;status;frames 90;status;frames 200;status");
		Assert.Contains("FallFront lane Left", gate.Statuses[0]);
		Assert.Contains("EndCutscene", gate.Statuses[1]);
		Assert.Contains("page: SaveMe (11)", gate.Statuses[2]);
		var roll = Play(Start + "frames 397;key Left;frames 45;key Right;frames 60;key Left;frames 32;key Down;frames 16;status");
		Assert.Contains("Roll lane Left", roll.Statuses[0]);
		Assert.Contains("running", roll.Statuses[0]);
	}
}
