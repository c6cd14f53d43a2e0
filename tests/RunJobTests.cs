// One short test a job (../shared/JOBS.md), through the host's start with typed commands: the run and what follows it.
using Xunit;

/// <summary>
/// Each test boots a fresh game from a seed of saved settings, plays a script of
/// semicolon-separated commands to its end, then checks Output and Statuses. frames N advances the
/// game, click names a page and a method with an optional argument, key and swipe steer, and each
/// status appends a snapshot, so Statuses[i] is the i-th status in the script. Frame counts are
/// tuned to the path layout: shifting one moves every later position and can change which obstacle
/// the runner meets.
/// </summary>
public class RunJobs
{
	/// <summary>
	/// One setting per line as name=value; tests add settings by appending a line, for example
	/// Coins=600. Tutorial=0 keeps tutorial markers from freezing the run, which J16 and J21 turn
	/// on with Tutorial=1.
	/// </summary>
	const string Seed = "SetPlayerPrefs=1\nTutorial=0\nSoundState=1\nAD_VALUE_IN_GAME=3";
	/// <summary>
	/// Waits 90 frames for the disclaimer, dismisses it, then taps play on the menu; internal so
	/// other test classes can build on it.
	/// </summary>
	internal const string Start = "frames 90;click Disclaimer cancelDisclaimerButtonClicked;click MainMenu tapToPlayButtonClicked;";
	// The runner meets the bus that reaches into the centre lane at z 1080; the save-me screen follows, then its 5 s countdown.
	const string ToSaveMe = Start + "frames 480;";
	/// <summary>
	/// The 160 further frames take the save-me countdown to its end, so the result screen is open.
	/// </summary>
	const string ToResult = ToSaveMe + "frames 160;";

	/// <summary>
	/// Parses the digits after the first "distance " in a status; a status without one leaves an
	/// empty group and int.Parse throws a FormatException.
	/// </summary>
	static int Distance(string status) => int.Parse(System.Text.RegularExpressions.Regex.Match(status, @"distance (\d+)").Groups[1].Value);

	static Game Play(string commands, string seed = Seed, Server server = null)
	{
		// A new Game for each call, so saved settings and statics start from the seed every time;
		// Run returns only after the whole script has played.
		var g = new Game(seed);
		g.Run(commands, server);
		return g;
	}

	[Fact]
	public void J09_run_start_chaser_look_back_countdown_then_hud_buttons_and_banner()
	{
		// Snapshots at 60, 120, 150, 180 and 210 frames after the tap: the look back, the three
		// countdown words, then the HUD with its buttons.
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
		// Nine frames after each move let the runner settle at its lane's x (-15, 0 or 15). The
		// slider sets swipe sensitivity: at 0.1 a right swipe leaves the runner in the centre, at
		// 0.9 the same swipe moves it right.
		var g = Play(Start + "frames 200;key Left;frames 9;status;key Right;frames 9;key Right;frames 9;status;swipe left;frames 9;status;"
			+ "key Jump;status;frames 25;key Jump;status;frames 25;key Down;status;frames 25;click GuiButtons punchButtonClicked;status;frames 20;"
			+ "click SensitivitySlider OnSliderValue 0.1;swipe right;frames 9;status;click SensitivitySlider OnSliderValue 0.9;swipe right;frames 9;status");
		// One entry per status, in script order; Contains matches only this prefix, so the z
		// position is left free.
		string[] expected = { "Run lane Left at (-15", "Run lane Right at (15", "Run lane Center at (0", "JumpRotate", "Jump lane", "Roll", "Punch",
			"Run lane Center at (0", "Run lane Right at (15" };
		for (int i = 0; i < expected.Length; i++) Assert.Contains(expected[i], g.Statuses[i]);
	}

	[Fact]
	public void J11_distance_and_score_grow_and_show_on_the_hud()
	{
		// Both snapshots show the score at ten times the distance (34 m gives 340, 52 gives 520),
		// with the coins still at 9.
		var g = Play(Start + "frames 300;status;frames 60;status");
		Assert.Contains("[Hud] Score: 340 | Coins: 9 | Distance: 34 m", g.Statuses[0]);
		Assert.Contains("run: distance 52 score 520 coins 9", g.Statuses[1]);
	}

	[Fact]
	public void J12_obstacles_crash_fall_capture_and_the_save_me_screen()
	{
		// The centre-lane runner meets the bus at z 1080 by frame 427; 70 frames later the save-me
		// page is up.
		var bus = Play(Start + "frames 427;status;frames 70;status");
		Assert.Contains("VehicleHit lane Center at (0, 0, 1080) dead", bus.Statuses[0]);
		Assert.Contains("page: SaveMe (11)", bus.Statuses[1]);
		// Moving left at frame 304 leads into the gate: a FallFront, the end cutscene, then the
		// save-me page.
		var gate = Play(Start + "frames 304;key Left;frames 60;status;frames 90;status;frames 200;status");
		Assert.Contains("FallFront lane Left", gate.Statuses[0]);
		Assert.Contains("EndCutscene", gate.Statuses[1]);
		Assert.Contains("page: SaveMe (11)", gate.Statuses[2]);
		// Left, right, then left again, and Down 16 frames before the status: the snapshot shows a
		// Roll in the left lane with the run still going.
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
		+ "frames 59;status;frames 30;status;click GliderHelp gliderButtonClicked;status;frames 60;status;frames 120;status;frames 480;status;"
		+ "frames 15;status;frames 30;status;frames 15;status";

	[Fact]
	public void J13_collectibles_coins_magnet_diamond_mega_coin_and_skates()
	{
		// J13, J14, J15 and J22 all index into LongRun's statuses, so adding or removing a status
		// there shifts the indices of all four tests.
		var g = Play(LongRun);
		Assert.Contains("coins 9 ", g.Statuses[0]);
		Assert.Contains("running magnet", g.Statuses[7]);
		Assert.Contains("lane Left", g.Statuses[9]);
		Assert.Contains("coins 50 ", g.Statuses[9]);
		Assert.Contains("diamonds 1", g.Statuses[12]);
		Assert.Contains("coins 1058 ", g.Statuses[14]);
		Assert.Contains("running skates", g.Statuses[16]);
		Assert.DoesNotContain("skates", g.Statuses[19]);
		// SuperBikeCnt=1 makes the bike button usable; on the bike the coins climb from 1 to 37
		// within 60 frames.
		var bike = Play(Start + "frames 204;click GuiButtons bikeButtonClicked;frames 135;status;frames 60;status", Seed + "\nSuperBikeCnt=1");
		Assert.Contains("coins 1 ", bike.Statuses[0]);
		Assert.Contains("coins 37 ", bike.Statuses[1]);
	}

	[Fact]
	public void J14_power_ups_bike_costs_a_hit_mask_and_glider_with_its_help_page()
	{
		var g = Play(LongRun);
		// Status 21 is taken before the glider button is clicked: the help page is up and the game
		// paused. Status 22, just after the click, shows gliding with the punch button gone.
		Assert.Contains("page: GliderHelp (16)", g.Statuses[21]);
		Assert.Contains("paused", g.Statuses[21]);
		Assert.Contains("Glider lane Center", g.Statuses[22]);
		Assert.DoesNotContain("PunchButton", g.Statuses[22]);
		// With no mask on, the glider takes nothing off the speed: it reaches z 9480 within 660 frames.
		Assert.Contains("Glider lane Center at (0, 80, 9480)", g.Statuses[25]);
		Assert.Contains("coins 1153 ", g.Statuses[25]);
		Assert.Contains("\"context\":\"tutorial\"", g.Output);
		// Fifteen frames after the 660 the glider ends in a fall, and by status 28 the runner is
		// running again with the punch button back.
		Assert.Contains("Fall lane", g.Statuses[26]);
		Assert.Contains("Run lane Center", g.Statuses[28]);
		Assert.Contains("PunchButton: Punch", g.Statuses[28]);
		// With two bikes and one mask saved, status 0 shows all three buttons. The bike still runs
		// at z 1494 after 357 frames, yet 4 frames later the runner is on foot at z 1506. The
		// second click uses the last bike, so its button is hidden and the saved count is 0.
		var bike = Play(Start + "frames 204;status;click GuiButtons bikeButtonClicked;frames 357;status;frames 4;status;click GuiButtons bikeButtonClicked;status",
			Seed + "\nSuperBikeCnt=2\nPowerMaskCnt=1");
		Assert.Contains("[GuiButtons] PunchButton: Punch | BikeButton: Bike | MaskButton: Mask", bike.Statuses[0]);
		Assert.Contains("Bike lane Center at (0, 0, 1494) running bike", bike.Statuses[1]);
		Assert.Contains("Run lane Center at (0, 0, 1506) running", bike.Statuses[2]);
		Assert.Contains("running bike", bike.Statuses[3]);
		Assert.DoesNotContain("BikeButton", bike.Statuses[3]);
		Assert.Equal("0", bike.Pref("SuperBikeCnt"));
		// One mask from the seed: 235 frames after the click it is still on, 440 frames later it
		// is gone, and the saved count has dropped to 0.
		var mask = Play(Start + "frames 204;click GuiButtons maskButtonClicked;frames 235;status;frames 440;status", Seed + "\nPowerMaskCnt=1");
		Assert.Contains("Run lane Center at (0, 0, 1836) running mask", mask.Statuses[0]);
		Assert.DoesNotContain("mask", mask.Statuses[1]);
		Assert.Equal("0", mask.Pref("PowerMaskCnt"));
	}

	[Fact]
	public void J15_enemies_chaser_leaves_path_enemy_punched_or_hits_copter_drops_into_two_lanes()
	{
		var g = Play(LongRun);
		// Status 2 follows the punch at the path enemy in the left lane, status 3 the punch at the
		// copter's enemy: the enemy count rises from 1 to 2.
		Assert.Contains("Punch lane Left at (-15, 0, 1299) running", g.Statuses[2]);
		Assert.Contains("enemies 1", g.Statuses[2]);
		Assert.Contains("enemies 2", g.Statuses[3]);
		// The same left move with no punch: the path enemy hits the runner.
		var hit = Play(Start + "frames 397;key Left;frames 132;status");
		Assert.Contains("EnemyHit lane Left", hit.Statuses[0]);
		// The copter's drop covers two lanes: going back left before it lands ends in EnemyHit,
		// while moving right instead keeps the runner running.
		var copterLeft = Play(Start + "frames 397;key Left;frames 45;key Right;frames 223;key Left;frames 99;status");
		Assert.Contains("EnemyHit lane Left", copterLeft.Statuses[0]);
		var copterRight = Play(Start + "frames 397;key Left;frames 45;key Right;frames 273;key Right;frames 52;status");
		Assert.Contains("Run lane Right", copterRight.Statuses[0]);
		// A stumble within 5 s of the chaser's coming ends the run; later it has left and the runner stumbles on.
		var chased = Play(Start + "frames 291;key Left;frames 65;key Left;frames 300;status");
		Assert.Contains("page: SaveMe (11)", chased.Statuses[0]);
		// At frame 357 the left move bounces back: 16 frames later the runner is in the centre at
		// z 930 and still running.
		var left = Play(Start + "frames 357;key Left;frames 16;status");
		Assert.Contains("Run lane Center at (0, 0, 930) running", left.Statuses[0]);
	}

	[Fact]
	public void J22_endless_path_passed_pieces_come_round_again_with_their_coins_enemies_copter_and_power_ups()
	{
		var g = Play(LongRun);
		// Counts from later in the same long run: 22 coins, then 31 by z 2799, the third and
		// fourth enemies, and a second diamond.
		Assert.Contains("coins 22 ", g.Statuses[4]);
		Assert.Contains("Run lane Center at (0, 0, 2799)", g.Statuses[5]);
		Assert.Contains("coins 31 ", g.Statuses[5]);
		Assert.Contains("enemies 3", g.Statuses[10]);
		Assert.Contains("enemies 4", g.Statuses[17]);
		Assert.Contains("diamonds 2", g.Statuses[17]);
		Assert.Contains("magnet", g.Statuses[7]);
	}

	[Fact]
	public void J16_pause_resume_escape_restart_skips_the_menu_quit_and_a_tutorial_freeze_stays()
	{
		// Paused, the runner stays at z 588 for 30 frames; Escape resumes, and 5 frames later it
		// is at z 606. Restart goes straight to the HUD, at z 405 after 200 frames, without the
		// menu. Quitting from there lands on the menu with the runner back at the origin.
		var g = Play(Start + "frames 260;click GuiButtons pauseButtonClicked;frames 30;status;key Escape;frames 5;status;"
			+ "click GuiButtons pauseButtonClicked;click Pause restartButtonClicked;frames 200;status;"
			+ "click GuiButtons pauseButtonClicked;click Pause quitButtonClicked;frames 300;status");
		Assert.Contains("page: Pause (6)", g.Statuses[0]);
		Assert.Contains("Run lane Center at (0, 0, 588) running paused", g.Statuses[0]);
		Assert.DoesNotContain("paused", g.Statuses[1]);
		Assert.Contains("Run lane Center at (0, 0, 606) running", g.Statuses[1]);
		Assert.Contains("page: Hud (3)", g.Statuses[2]);
		Assert.Contains("Run lane Center at (0, 0, 405) running", g.Statuses[2]);
		// After a restart, quitting to the menu waits there.
		Assert.Contains("page: MainMenu (4), sound on\n  [MainMenu]", g.Statuses[3]);
		Assert.Contains("StartCutscene lane Center at (0, 0, 0)", g.Statuses[3]);
		var quit = Play(Start + "frames 260;click GuiButtons pauseButtonClicked;click Pause quitButtonClicked;frames 5;status");
		Assert.Contains("page: MainMenu (4), sound on\n  [MainMenu]", quit.Statuses[0]);
		Assert.Contains("StartCutscene lane Center at (0, 0, 0)", quit.Statuses[0]);
		// With Tutorial=1 a marker has already frozen the run at z 498, and resuming from pause
		// does not lift that freeze.
		var frozen = Play(Start + "frames 260;click GuiButtons pauseButtonClicked;click Pause resumeButtonClicked;frames 30;status", "SetPlayerPrefs=1\nTutorial=1");
		Assert.Contains("at (0, 0, 498) running paused", frozen.Statuses[0]);
	}

	[Fact]
	public void J17_save_me_revives_for_doubling_coins_or_a_video_then_counts_down_to_the_result()
	{
		// Seeded 600 coins plus the run's 9 give 609 at the first opening. Paying 500 leaves 109,
		// and the revived run's 9 further coins, credited at the second opening, make 118 with the
		// cost doubled to 1000. So the next save-me click reports an insufficient balance, and the
		// video revives instead.
		var g = Play(ToSaveMe + "status;click SaveMe saveMeButtonClicked;frames 480;status;click SaveMe saveMeButtonClicked;status;"
			+ "click SaveMe watchVideoButtonClicked;frames 10;status;frames 700;status", Seed + "\nCoins=600");
		Assert.Contains("Total Coins : 609 | SaveMeCost: 500", g.Statuses[0]);
		Assert.Contains("Total Coins : 118 | SaveMeCost: 1000", g.Statuses[1]);
		Assert.Contains("Insufficient: Insufficient balance", g.Statuses[2]);
		Assert.Contains("[Admofi] show rewarded video", g.Output);
		Assert.Contains("running", g.Statuses[3]);
		Assert.Contains("page: Result (8)", g.Statuses[4]);
		// The 9 coins kept through the video revive were credited at the last opening already.
		Assert.Contains("Balance: 118 ", g.Statuses[4]);
		Assert.Contains("[Admofi] show interstitial YOUR_INTERSTITIAL_AD_UNIT_ID", g.Output);
		Assert.Contains("game_action {\"context\":\"result screen\",\"action\":\"hero dead count0\"", g.Output);
	}

	[Fact]
	public void J18_result_shows_the_run_and_high_score_counts_lives_and_goes_to_store_restart_or_menu()
	{
		// The run's total of 800 beats the seeded 100, so the pop-up shows and 800 is saved.
		// Status 1, after a trip to the store and back, is the result page again.
		var g = Play(ToResult + "status;click Result storeButtonClicked;click Store cancelButtonClicked;status;click Result restartButtonClicked;frames 200;status",
			Seed + "\nHighScore=100");
		Assert.Contains("[Result] Distance: 71 m | Coins: 9 | Diamonds: 0 | EnemiesHit: 0 | Total: 800 | Balance: 9 | Rahul: Rahul | PopUpText: HighScore !!", g.Statuses[0]);
		Assert.Contains("page: Result (8)", g.Statuses[1]);
		Assert.Contains("page: Hud (3)", g.Statuses[2]);
		// Each opening of the result screen counts a life: the run's end and the return from the store.
		Assert.Equal(new[] { "800", "2" }, new[] { "HighScore", "LifeLostCnt" }.Select(g.Pref));
		// With 5000 seeded the 800 is no new high score, so the pop-up text never appears.
		var menu = Play(ToResult + "click Result menuButtonClicked;frames 5;status", Seed + "\nHighScore=5000");
		Assert.DoesNotContain("HighScore !!", menu.Output);
		Assert.Contains("page: MainMenu (4), sound on\n  [MainMenu]", menu.Statuses[0]);
		Assert.Contains("StartCutscene lane Center at (0, 0, 0)", menu.Statuses[0]);
		// The restart reaches a second death within 700 frames, which brings the rate-us page;
		// cancelling it and choosing the menu still ends on the menu.
		var restarted = Play(ToResult + "click Result restartButtonClicked;frames 700;click RateUs cancelButtonClicked;click Result menuButtonClicked;frames 300;status");
		Assert.Contains("page: MainMenu (4), sound on\n  [MainMenu]", restarted.Statuses[0]);
		Assert.Contains("StartCutscene lane Center at (0, 0, 0)", restarted.Statuses[0]);
	}

	// With the server the promotion page comes up on the menu first, and is skipped.
	const string ToResultServed = "frames 90;click Disclaimer cancelDisclaimerButtonClicked;click Reco skipButtonClicked;click MainMenu tapToPlayButtonClicked;frames 640;";

	[Fact]
	public void J19_score_by_email_refuses_a_wrong_address_posts_saves_reloads_and_reports_a_connection_error()
	{
		// The first address fails the check before anything is posted. The second is posted and
		// saved as the Email setting, then read back from the leaderboard through the server's
		// proxy as rank 1 with 800.
		using var server = new Server();
		var g = Play(ToResultServed + "click Result submitButtonClicked;click EmailInput OnInput bad@mail;click Result okButtonClicked;status;"
			+ "click EmailInput OnInput player@example.com;click Result okButtonClicked;frames 5;status", Seed, server);
		Assert.Contains("EmailError: EmailID is wrong", g.Statuses[0]);
		Assert.Contains("page: Disclaimer (15)", g.Statuses[1]);
		Assert.Equal("player@example.com", g.Pref("Email"));
		var proxy = new HttpClientHandler { Proxy = new System.Net.WebProxy(server.Proxy), UseProxy = true };
		string board = new HttpClient(proxy).GetStringAsync("http://scores.example/games-score-fb/game_get_lb.php?start_limit=0&end_limit=10").Result;
		Assert.StartsWith("1~player@example.com~800~", board);
		// Cancelling after typing an address shows no error text.
		var cancelled = Play(ToResultServed + "click Result submitButtonClicked;click EmailInput OnInput a@b.example;click Result cancelButtonClicked;status", Seed, server);
		Assert.DoesNotContain("EmailError", cancelled.Statuses[0]);
		// Stopping the server here makes the next post end in a connection error. Without it the
		// promotion page does not come up, so the skip click is taken out of that script.
		server.Dispose();
		var offline = Play(ToResultServed.Replace("click Reco skipButtonClicked;", "") + "click Result submitButtonClicked;"
			+ "click EmailInput OnInput player@example.com;click Result okButtonClicked;status", Seed, server);
		Assert.Contains("EmailError: Connection Error", offline.Statuses[0]);
	}

	// Two deaths in one session: the second result brings the house ad and the rate-us page.
	const string SecondResult = ToResult + "click Result restartButtonClicked;frames 700;status;";

	[Fact]
	public void J20_rate_us_on_the_second_death_opens_the_store_and_returns_to_the_result()
	{
		// Statuses[0] comes from SecondResult and Statuses[1] from after the choice: OK opens a
		// store link and returns to the result page, while cancel returns without opening one.
		var g = Play(SecondResult + "click RateUs okButtonClicked;status");
		Assert.Contains("page: RateUs (14)", g.Statuses[0]);
		Assert.Contains("OpenURL: market://details?id=", g.Output);
		Assert.Contains("page: Result (8)", g.Statuses[1]);
		var cancelled = Play(SecondResult + "click RateUs cancelButtonClicked;status");
		Assert.DoesNotContain("OpenURL", cancelled.Output);
		Assert.Contains("page: Result (8)", cancelled.Statuses[1]);
	}

	[Fact]
	public void J21_tutorial_markers_freeze_the_first_run_until_the_move_and_the_toggle_relays_the_path()
	{
		// At frame 260 the run is frozen at z 498 with a hint to swipe right. A left swipe leaves
		// it frozen; the right swipe moves the runner and lifts the freeze. The later key presses
		// and the punch each answer the next marker, so the run reaches z 1023 unfrozen.
		var g = Play(Start + "frames 260;status;swipe left;frames 10;status;swipe right;frames 10;status;frames 30;key Left;frames 40;key Jump;"
			+ "frames 40;key Down;frames 40;click GuiButtons punchButtonClicked;frames 40;status", "SetPlayerPrefs=1\nTutorial=1");
		Assert.Contains("Hint1: Swipe right", g.Statuses[0]);
		Assert.Contains("at (0, 0, 498) running paused", g.Statuses[0]);
		Assert.Contains("at (0, 0, 498) running paused", g.Statuses[1]);
		Assert.Contains("Run lane Right at (15", g.Statuses[2]);
		Assert.DoesNotContain("paused", g.Statuses[2]);
		Assert.Contains("Run lane Center at (0, 0, 1023) running", g.Statuses[3]);
		Assert.DoesNotContain("paused", g.Statuses[3]);
		// tutOnClicked on the menu turns the tutorial off for this run, so at frame 260 the runner
		// is at z 588, as in an untutored run, and is not frozen.
		var off = Play("frames 90;click Disclaimer cancelDisclaimerButtonClicked;click MainMenu tutOnClicked;click MainMenu tapToPlayButtonClicked;frames 260;status",
			"SetPlayerPrefs=1\nTutorial=1");
		Assert.Contains("Run lane Center at (0, 0, 588) running", off.Statuses[0]);
	}

	[Fact]
	public void J23_ads_banner_rewarded_video_interstitial_house_ad_and_splash()
	{
		using var server = new Server();
		// Cutting the wait to 480 frames stops at the save-me page, where the video is watched. A
		// restart, a second death, a cancelled rate-us and a posted score follow.
		var g = Play(ToResultServed.Replace("frames 640;", "frames 480;") + "click SaveMe watchVideoButtonClicked;frames 700;click Result restartButtonClicked;frames 700;"
			+ "click RateUs cancelButtonClicked;click Result submitButtonClicked;click EmailInput OnInput player@example.com;click Result okButtonClicked;frames 5", Seed, server);
		string[] inOrder = { "[Admofi] show banner YOUR_BANNER_AD_UNIT_ID", "[Admofi] show rewarded video YOUR_INCENTIVISED_AD_UNIT_ID",
			"AdmofiAndroid: OnTansactionSuccess", "[Admofi] destroy banner", "[Admofi] show interstitial YOUR_INTERSTITIAL_AD_UNIT_ID",
			"[Admofi] show interstitial YOUR_HOUSE_AD_UNIT_ID", "[Admofi] show interstitial YOUR_SPLASH_AD_UNIT_ID" };
		int at = 0;
		foreach (string line in inOrder)
		{
			// Each search starts where the previous line was found, so the lines must appear in
			// this order; a missing or out-of-order line gives -1.
			at = g.Output.IndexOf(line, at);
			Assert.True(at >= 0, line);
		}
		Assert.Contains("AdmofiAndroidManager: onAdmAdReadyEvent Fired", g.Output);
	}

	[Fact]
	public void J24_analytics_game_actions_as_json_and_the_session_start_and_end()
	{
		var g = Play(ToResult);
		Assert.Contains("[InMobi] start session: Start Session=session started", g.Output);
		Assert.Contains("[DMOAnalytics] game_action {\"context\":\"result screen\",\"action\":\"hero dead count0\",\"type\":\"\",\"message\":\"\",\"level\":\"\"}", g.Output);
		// The session end must be the last thing written, once trailing whitespace is trimmed.
		Assert.EndsWith("[InMobi] end session: Start End=session End", g.Output.Trim());
	}

	[Fact]
	public void J25_facebook_share_and_invite_log_in_and_play_games_posts_the_high_score()
	{
		// Share logs in first, so invite finds the session already logged in; submitting posts the
		// run's 800 to the leaderboard.
		var g = Play(ToResult + "click Result FacebookShareClicked;click Result FacebookInviteClicked;click Result Submitscore");
		Assert.Contains("[Facebook] login", g.Output);
		Assert.Contains("[Facebook] feed:", g.Output);
		Assert.Contains("Already logged in", g.Output);
		Assert.Contains("Request sent", g.Output);
		Assert.Contains("report score success1", g.Output);
		Assert.Contains("[PlayGames] leaderboard YOUR_LEADERBOARD_ID", g.Output);
		Assert.Contains("#1 800", g.Output);
	}
}
