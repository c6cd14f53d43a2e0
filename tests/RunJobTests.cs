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

	// Centre coins, the path enemy punched in the left lane, the copter's enemy punched, then the pieces come round again with
	// their power-ups: magnet (side coins pulled in), diamond, mega coin, skates, magnet, and the glider with its help page.
	internal const string LongRun = Start + "frames 260;status;frames 137;key Left;frames 89;status;frames 5;click GuiButtons punchButtonClicked;"
		+ "frames 4;status;frames 3;key Right;frames 256;click GuiButtons punchButtonClicked;frames 12;status;frames 160;status;frames 67;status;"
		+ "frames 97;status;frames 7;status;frames 46;key Left;frames 42;status;frames 30;status;frames 5;click GuiButtons punchButtonClicked;"
		+ "frames 4;status;frames 4;key Right;frames 59;status;frames 7;status;frames 193;status;frames 7;status;frames 326;status;frames 7;status;"
		+ "frames 46;key Left;frames 24;key Right;frames 317;click GuiButtons punchButtonClicked;frames 13;status;frames 257;status;frames 10;status;"
		+ "frames 59;status;frames 30;status;click GliderHelp gliderButtonClicked;status;frames 60;status;frames 120;status;frames 1140;status;"
		+ "frames 15;status;frames 30;status;frames 40;status";

	[Fact]
	public void J13_collectibles_coins_magnet_diamond_mega_coin_and_skates()
	{
		var g = Play(LongRun);
		Assert.Contains("coins 9 ", g.Statuses[0]);
		Assert.Contains("running magnet", g.Statuses[7]);
		Assert.Contains("lane Left", g.Statuses[9]);
		Assert.Contains("coins 50 ", g.Statuses[9]);
		Assert.Contains("diamonds 1", g.Statuses[12]);
		Assert.Contains("coins 1058 ", g.Statuses[14]);
		Assert.Contains("running skates", g.Statuses[16]);
		Assert.DoesNotContain("skates", g.Statuses[19]);
		var bike = Play(Start + "frames 204;click GuiButtons bikeButtonClicked;frames 135;status;frames 60;status", Seed + "\nSuperBikeCnt=1");
		Assert.Contains("coins 1 ", bike.Statuses[0]);
		Assert.Contains("coins 37 ", bike.Statuses[1]);
	}

	[Fact]
	public void J14_power_ups_bike_costs_a_hit_mask_and_glider_with_its_help_page()
	{
		var g = Play(LongRun);
		Assert.Contains("page: GliderHelp (16)", g.Statuses[21]);
		Assert.Contains("paused", g.Statuses[21]);
		Assert.Contains("Glider lane Center", g.Statuses[22]);
		Assert.Contains("Glider lane Center at (0, 80,", g.Statuses[25]);
		Assert.Contains("coins 1144 ", g.Statuses[25]);
		Assert.Contains("\"context\":\"tutorial\"", g.Output);
		Assert.Contains("Fall lane", g.Statuses[26]);
		Assert.Contains("Run lane Center", g.Statuses[28]);
		Assert.Contains("PunchButton: Punch", g.Statuses[28]);
		var bike = Play(Start + "frames 204;status;click GuiButtons bikeButtonClicked;frames 357;status;frames 4;status;click GuiButtons bikeButtonClicked;status",
			Seed + "\nSuperBikeCnt=2\nPowerMaskCnt=1");
		Assert.Contains("[GuiButtons] BikeButton: Bike | MaskButton: Mask", bike.Statuses[0]);
		Assert.Contains("Bike lane Center at (0, 0, 1494) running bike", bike.Statuses[1]);
		Assert.Contains("Run lane Center at (0, 0, 1506) running", bike.Statuses[2]);
		Assert.Contains("running bike", bike.Statuses[3]);
		Assert.DoesNotContain("BikeButton", bike.Statuses[3]);
		Assert.Equal("0", bike.Pref("SuperBikeCnt"));
		var mask = Play(Start + "frames 204;click GuiButtons maskButtonClicked;frames 235;status;frames 440;status", Seed + "\nPowerMaskCnt=1");
		Assert.Contains("Run lane Center at (0, 0, 1836) running mask", mask.Statuses[0]);
		Assert.DoesNotContain("mask", mask.Statuses[1]);
		Assert.Equal("0", mask.Pref("PowerMaskCnt"));
	}

	[Fact]
	public void J15_enemies_chaser_leaves_path_enemy_punched_or_hits_copter_drops_into_two_lanes()
	{
		var g = Play(LongRun);
		Assert.Contains("Punch lane Left at (-15, 0, 1299) running", g.Statuses[2]);
		Assert.Contains("enemies 1", g.Statuses[2]);
		Assert.Contains("enemies 2", g.Statuses[3]);
		var hit = Play(Start + "frames 397;key Left;frames 132;status");
		Assert.Contains("EnemyHit lane Left", hit.Statuses[0]);
		var copterLeft = Play(Start + "frames 397;key Left;frames 45;key Right;frames 223;key Left;frames 99;status");
		Assert.Contains("EnemyHit lane Left", copterLeft.Statuses[0]);
		var copterRight = Play(Start + "frames 397;key Left;frames 45;key Right;frames 273;key Right;frames 52;status");
		Assert.Contains("Run lane Right", copterRight.Statuses[0]);
		// A stumble within 5 s of the chaser's coming ends the run; later it has left and the runner stumbles on.
		var chased = Play(Start + "frames 291;key Left;frames 65;key Left;frames 300;status");
		Assert.Contains("page: SaveMe (11)", chased.Statuses[0]);
		var left = Play(Start + "frames 357;key Left;frames 16;status");
		Assert.Contains("Run lane Center at (0, 0, 930) running", left.Statuses[0]);
	}

	[Fact]
	public void J22_endless_path_passed_pieces_come_round_again_with_their_coins_enemies_copter_and_power_ups()
	{
		var g = Play(LongRun);
		Assert.Contains("coins 22 ", g.Statuses[4]);
		Assert.Contains("Run lane Center at (0, 0, 2799)", g.Statuses[5]);
		Assert.Contains("coins 31 ", g.Statuses[5]);
		Assert.Contains("enemies 3", g.Statuses[10]);
		Assert.Contains("enemies 4", g.Statuses[17]);
		Assert.Contains("diamonds 2", g.Statuses[17]);
		Assert.Contains("magnet", g.Statuses[7]);
	}
}
