// One short test a job (../shared/JOBS.md), through the host's start with typed commands: launch, boot and the menu pages.
using Xunit;

/// <summary>
/// Each test builds a Game, feeds a semicolon-separated command script to Run and checks the
/// printed output, stored prefs read through Pref, and the last status block in LastStatus.
/// </summary>
public class MenuJobs
{
	/// <summary>
	/// Thirty frames reach the disclaimer page, and closing it lands on the main menu, as J03
	/// shows, so most tests start from this prefix.
	/// </summary>
	const string Menu = "frames 30;click Disclaimer cancelDisclaimerButtonClicked";
	/// <summary>
	/// The six ad setting keys, in the order that the value arrays in J01 and J02 list them.
	/// </summary>
	static readonly string[] adKeys = AdsUpdateURL.adNetworkId;

	[Fact]
	public void J01_launch_stores_the_six_ad_settings_preloads_by_the_stored_one_and_loads_the_game()
	{
		// Only J01 and J26 run against a Server. Its Table file is what J01 edits to change a
		// served ad setting between launches.
		using var server = new Server();
		var g = new Game();
		string o = g.Run("frames 30", server);
		Assert.Equal(new[] { "1", "8", "3", "10", "6", "9" }, adKeys.Select(g.Pref));
		Assert.Contains("page = 15 name:Disclaimer", o);
		// The served value changes from 8 to 7, but the second launch still preloads by the 8
		// stored at the first launch. The stored AD_VALUE_LIFE_LOST takes the new 7.
		File.WriteAllText(server.Table, File.ReadAllText(server.Table).Replace("e_id 9 = 8", "e_id 9 = 7"));
		o = g.Run("frames 30", server);
		Assert.Contains("adNetworkValue:8", o);
		Assert.Equal("7", g.Pref("AD_VALUE_LIFE_LOST"));
	}

	[Fact]
	public void J02_boot_sets_up_ads_prefs_pages_sound_analytics_notification_and_sign_in()
	{
		var g = new Game();
		string o = g.Run("frames 30;status;click Disclaimer cancelDisclaimerButtonClicked");
		foreach (string line in new[] { "in ads== request", "in ads=== splash ad", "[InMobi] start session", "Init()", "[Facebook] init", "GoogleLogin : Start" })
			Assert.Contains(line, o);
		Assert.Equal(new[] { "1", "1", "You can type here" }, new[] { "SetPlayerPrefs", "Tutorial", "Email" }.Select(g.Pref));
		// One ad setting seeded at start, one at each showing of the menu (its first call, then the disclaimer closing).
		Assert.Equal(new[] { "7", "8", "3", null, null, null }, adKeys.Select(g.Pref));
		// Only the output after the status command is checked. Up to its "run:" line, the main
		// menu must not show while the disclaimer is open.
		string status = o.Substring(o.IndexOf("> status"));
		Assert.Contains("page: Disclaimer (15), sound on\n  [Disclaimer] Text", status);
		Assert.DoesNotContain("[MainMenu]", status.Substring(0, status.IndexOf("run:")));
		// The save-me page is enabled at load before its Start: it finds the ad controller itself.
		Assert.DoesNotContain("NullReferenceException", o);
		// A stored SoundState of 0 must survive boot and read as sound off.
		var muted = new Game("SetPlayerPrefs=1\nSoundState=0");
		muted.Run("frames 30;status");
		Assert.Contains("sound off", muted.LastStatus);
	}

	[Fact]
	public void J03_disclaimer_links_close_to_the_menu_and_about_cancels()
	{
		var g = new Game();
		string o = g.Run("frames 30;click Disclaimer link1Clicked;click Disclaimer link2Clicked;click Disclaimer link3Clicked;"
			+ "click Disclaimer link4Clicked;click Disclaimer cancelDisclaimerButtonClicked;status;click MainMenu aboutButtonClicked;"
			+ "click About cancelButtonClicked;status");
		// Splitting on the prefix gives one more piece than there are matches, so 4 means each of
		// the four disclaimer links opened a page.
		Assert.Equal(4, o.Split("OpenURL: http").Length - 1);
		Assert.Contains("page = 0 name:About", o);
		Assert.Contains("page: MainMenu (4)", g.LastStatus);
	}

	[Fact]
	public void J04_main_menu_buttons_sound_tutorial_more_games_and_tap_to_play()
	{
		// The stored prefs start with sound and tutorial on, so the later clicks in this test
		// toggle known states.
		var g = new Game("SetPlayerPrefs=1\nSoundState=1\nTutorial=1");
		string o = g.Run(Menu + ";click MainMenu meButtonClicked;click Me cancelButtonClicked;click MainMenu storeButtonClicked;"
			+ "click Store cancelButtonClicked;click MainMenu quitButtonClicked;status");
		Assert.Contains("page = 5 name:Me", o);
		Assert.Contains("page = 9 name:Store", o);
		// Quitting from the menu leads to the Exit page (1) rather than ending the run.
		Assert.Contains("page: Exit (1)", g.LastStatus);
		o = g.Run(Menu + ";click MainMenu soundOnClicked;click MainMenu tutOnClicked;click MainMenu MoreGamesLink;status;"
			+ "click MainMenu tapToPlayButtonClicked;frames 150;status");
		// The button names stand as they are: soundOnClicked leaves SoundState at 0, and
		// soundOffClicked below sets it back to 1.
		Assert.Equal("0", g.Pref("SoundState"));
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer", o);
		Assert.Contains("[MainMenu] TutorialOff: Tutorial: off", o);
		Assert.Contains("[Admofi] show banner", o);
		Assert.Contains("sound off", g.LastStatus);
		// After tap to play, 150 frames are enough for the status to report a run in progress.
		Assert.Contains("running", g.LastStatus);
		g.Run(Menu + ";click MainMenu soundOffClicked");
		Assert.Equal("1", g.Pref("SoundState"));
	}

	[Fact]
	public void J05_me_browses_the_runners_locked_until_unlocked_and_select_saves()
	{
		// With Meena locked, moving right shows the unlock hint. Select then keeps Me at 0, the
		// runner named in "Rahul is Selected".
		var g = new Game("SetPlayerPrefs=1\nMe=0\nMeenaUnlocked=0");
		string o = g.Run(Menu + ";click MainMenu meButtonClicked;status;click Me rightArrowClicked;status;click Me selectButtonClicked");
		Assert.Contains("Rahul is Selected", o);
		Assert.Contains("Collect 10,000 coins in one session to Unlock Meena !", g.LastStatus);
		Assert.Equal("0", g.Pref("Me"));
		o = new Game("SetPlayerPrefs=1\nMeenaUnlocked=1").Run(Menu + ";click MainMenu meButtonClicked;click Me leftArrowClicked;"
			+ "click Me selectButtonClicked;click Me cancelButtonClicked;status");
		Assert.Contains("page: MainMenu (4)", o.Substring(o.LastIndexOf("> status")));
	}

	[Fact]
	public void J06_store_opens_upgrades_and_purchase_and_cancels_back_to_the_menu()
	{
		var g = new Game("SetPlayerPrefs=1");
		string o = g.Run(Menu + ";click MainMenu storeButtonClicked;click Store upgradesButtonClicked;click Upgrades cancelButtonClicked;"
			+ "click Store purchaseButtonClicked;click Purchase cancelButtonClicked;click Store cancelButtonClicked;status");
		Assert.Contains("page = 10 name:Upgrades", o);
		Assert.Contains("page = 7 name:Purchase", o);
		Assert.Contains("page: MainMenu (4)", g.LastStatus);
	}

	[Fact]
	public void J07_upgrades_buy_levels_and_refuse_when_short()
	{
		// Two glider clicks leave GliderLevel 2 and 200 coins, so 1500 of the 1700 were spent.
		// Both magnet clicks are refused for a short balance, so MagnetLevel stays unset.
		var g = new Game("SetPlayerPrefs=1\nCoins=1700");
		g.Run(Menu + ";click MainMenu storeButtonClicked;click Store upgradesButtonClicked;click Upgrades GliderButtonClicked;"
			+ "click Upgrades GliderButtonClicked;click Upgrades MagnetButtonClicked;click Upgrades MagnetButtonClicked;status");
		Assert.Equal(new[] { "2", null, "200" }, new[] { "GliderLevel", "MagnetLevel", "Coins" }.Select(g.Pref));
		Assert.Contains("Insufficient balance", g.LastStatus);
		Assert.Contains("GliderCost: 1500", g.LastStatus);
		// A magnet at level 2 lasts 4000 units of the run instead of 2000.
		string[] level0 = new Game("SetPlayerPrefs=1\nTutorial=0").Run(RunJobs.LongRun).Split("> status");
		string[] level2 = new Game("SetPlayerPrefs=1\nTutorial=0\nMagnetLevel=2").Run(RunJobs.LongRun).Split("> status");
		// Index 16 picks the same status of RunJobs.LongRun in both runs. At z 5289, only the run
		// with the level-2 magnet still has it on.
		Assert.Contains("at (0, 0, 5289) running\n", level0[16]);
		Assert.Contains("at (0, 0, 5289) running magnet", level2[16]);
	}

	[Fact]
	public void J08_purchase_buys_a_mask_and_disables_buy_when_short()
	{
		// With 2500 coins, one mask leaves 1500. The bike is not bought, and the status shows the
		// buy button disabled.
		var g = new Game("SetPlayerPrefs=1\nCoins=2500");
		g.Run(Menu + ";click MainMenu storeButtonClicked;click Store purchaseButtonClicked;click Purchase buyButtonClicked;"
			+ "click Purchase bikeClicked;click Purchase buyButtonClicked;status");
		Assert.Equal(new[] { "1", null, "1500" }, new[] { "PowerMaskCnt", "SuperBikeCnt", "Coins" }.Select(g.Pref));
		Assert.Contains("BuyDisabled: Buy (not enough coins)", g.LastStatus);
	}

	[Fact]
	public void J26_promotion_page_is_fetched_shown_on_the_menu_and_goes_to_its_link()
	{
		using var server = new Server();
		var g = new Game();
		string o = g.Run(Menu + ";status;click Reco goButtonClicked;click Reco skipButtonClicked;status", server);
		Assert.Contains("http://adconfig.example/ads/promo_icon_p.png", o);
		Assert.Contains("[Reco] Text: Try our other game!", o);
		// Within 200 characters after the first status, the main menu must not be listed while the
		// promotion page is up.
		Assert.DoesNotContain("[MainMenu]", o.Substring(o.IndexOf("> status"), 200));
		Assert.Contains("OpenURL: http://store.example/sample-game", o);
		Assert.Contains("page: MainMenu (4)", g.LastStatus);
		Assert.DoesNotContain("[Reco]", g.LastStatus);
	}

	[Fact]
	public void J27_fps_counter_shows_and_the_car_drives()
	{
		// Sixty frames give the counter time to print a frame rate.
		string o = new Game().Run("frames 60;status");
		Assert.Matches(@"FPS: \d+ fps", o);
		// The car set at z 1860 in the right lane drives towards the runner, who meets it well before.
		var g = new Game("SetPlayerPrefs=1\nTutorial=0");
		// Lane changes after 397, 45 and 153 frames put the runner in the right lane, where the
		// car hits it at z 1746.
		g.Run(RunJobs.Start + "frames 397;key Left;frames 45;key Right;frames 153;key Right;frames 60;status");
		Assert.Contains("VehicleHit lane Right at (10.6, 0, 1746) dead", g.LastStatus);
	}
}
