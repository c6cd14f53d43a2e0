// The rules of the screens, through the scripts themselves on the game booted in-process.
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Calls the screen managers' methods directly on a freshly booted world. Instead of playing a run,
/// each test sets the static run counters and saved settings they read.
/// </summary>
public class ScreenRules
{
	/// <summary>
	/// The four counters of the run just ended, as the result and save-me screens read them.
	/// </summary>
	static void Counters(int running, int coins, int diamonds, int enemies)
	{
		GameScript.currentRunningScore = running;
		GameScript.currentCoinsCollected = coins;
		GameScript.currentDiamondsCollected = diamonds;
		GameScript.currentEnemiesHit = enemies;
	}

	[Fact]
	public void Result_total_counts_coins_diamonds_and_enemies_keeps_the_high_score_and_unlocks_Meena_at_10000_coins()
	{
		World.Boot("SetPlayerPrefs=1\nHighScore=20000");
		// The static high score is set to match the saved one, so both read 20000 before the
		// result is computed.
		GameScript.highestRunningScore = 20000;
		var result = ResultScreenManager.resultScreenManager;
		Counters(500, 3, 1, 2);
		result.updateResultScreen();
		// With 500, 3, 1 and 2 the total is 12530, under 20000, so the saved high score is kept.
		Assert.Equal("12530", World.Text(result.gameObject, "Total"));
		Assert.Equal(20000, PlayerPrefs.GetInt("HighScore"));
		Counters(10000, 10000, 1, 0);
		result.updateResultScreen();
		// A total of 120000 beats 20000 and is saved. The 10000 coins of one run also set the
		// unlock setting, and the pop-up gives both messages on two lines.
		Assert.Equal(120000, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("MeenaUnlocked"));
		Assert.Equal("HighScore !!\nMeena Unlocked !!", result.popUpMessageText.text);
	}

	[Fact]
	public void Save_me_costs_500_then_double_and_the_balance_must_exceed_the_cost()
	{
		World.Boot("SetPlayerPrefs=1\nCoins=500");
		var saveMe = SaveMeScreenManager.saveMeScreenManager;
		// Puts the cost back to 500, so an earlier test in the process cannot leave it doubled.
		saveMe.resetSaveMeCost();
		GameScript.currentCoinsCollected = 0;
		GameScript.totalCoins = 500;
		PlayerController.revive = false;
		// 500 coins against a cost of 500: the balance must be strictly greater, so the click only
		// shows the insufficient-balance label.
		saveMe.saveMeButtonClicked();
		Assert.True(saveMe.insufficentbalance.enabled);
		Assert.False(PlayerController.revive);
		// The run's coins are in the total already (credited when the screen opened): the total drops by the full cost.
		GameScript.totalCoins = 1600;
		GameScript.currentCoinsCollected = 100;
		// 1600 pays 500, leaving 1100 saved, and the cost label then reads 1000.
		saveMe.saveMeButtonClicked();
		Assert.True(PlayerController.revive);
		Assert.Equal((1100, "1000"), (PlayerPrefs.GetInt("Coins"), saveMe.SaveMeCostLable.text));
		// 1100 is more than 1000 and pays, leaving 100; the cost doubles again to 2000.
		saveMe.saveMeButtonClicked();
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		// 100 cannot pay 2000, so the coins are unchanged.
		saveMe.saveMeButtonClicked();
		Assert.Equal((100, "2000"), (PlayerPrefs.GetInt("Coins"), saveMe.SaveMeCostLable.text));
		// Clears the revive flag the paid clicks set, because other tests read it.
		PlayerController.revive = false;
	}

	[Fact]
	public void Upgrades_cost_by_level_stop_at_five_and_purchases_never_take_the_balance_below_zero()
	{
		World.Boot("SetPlayerPrefs=1\nCoins=3000\nGliderLevel=5\nSuperBikeLevel=4\nPowerMaskCnt=2");
		// Brings the upgrades screen to the centre before its buttons are pressed.
		UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.upgradsScreenPrefab);
		var upgrades = UpgradeManager.upgradeManager;
		Assert.Equal("All upgrades purchased!", upgrades.upgradeMessage.text);
		// GliderLevel is already 5, the top level, so the click changes neither the level nor the
		// coins.
		upgrades.GliderButtonClicked();
		Assert.Equal((5, 3000), (PlayerPrefs.GetInt("GliderLevel"), PlayerPrefs.GetInt("Coins")));
		// Level 4 to 5 costs 2500 here: 3000 becomes 500.
		upgrades.BikeButtonClicked();
		Assert.Equal((5, 500), (PlayerPrefs.GetInt("SuperBikeLevel"), PlayerPrefs.GetInt("Coins")));
		// The first magnet level takes the remaining 500, leaving exactly 0, and the next level's
		// cost reads 1000.
		upgrades.MagnetButtonClicked();
		Assert.Equal((1, 0, "1000"), (PlayerPrefs.GetInt("MagnetLevel"), PlayerPrefs.GetInt("Coins"), World.Text(upgrades.gameObject, "MagnetCost")));
		Assert.Equal("Insufficient balance", upgrades.upgradeMessage.text);

		PlayerPrefs.SetInt("Coins", 900);
		UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.purchaseScreenPrefab);
		var purchase = PurchaseScreenManager.purchaseManager;
		// 900 coins fall short of the 1000 price, so nothing is bought. With exactly 1000 the mask
		// is bought, the balance reaches 0 and no lower, and buyDeselect becomes active.
		purchase.buyButtonClicked();
		Assert.Equal((900, 2), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("PowerMaskCnt")));
		PlayerPrefs.SetInt("Coins", 1000);
		purchase.buyButtonClicked();
		Assert.Equal((0, 3), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("PowerMaskCnt")));
		Assert.True(purchase.buyDeselect.activeSelf);
	}

	[Fact]
	public void Each_showing_of_the_menu_seeds_only_the_first_ad_setting_still_zero()
	{
		World.Boot("SetPlayerPrefs=1\nAD_VALUE_PAUSE_MAIN_MENU=1\nAD_VALUE_LIFE_LOST=1\nAD_VALUE_IN_GAME=1\nAD_VALUE_STORE_MENU=1\nAD_VALUE_FLURRY_FULLSCREEN=2");
		// Booting showed the menu once, and AD_VALUE_OTHER_MENU, absent from the seed and so read
		// as 0, was set to 10.
		Assert.Equal(10, PlayerPrefs.GetInt("AD_VALUE_OTHER_MENU"));
		PlayerPrefs.SetInt("AD_VALUE_IN_GAME", 0);
		PlayerPrefs.SetInt("AD_VALUE_OTHER_MENU", 0);
		// With IN_GAME and OTHER_MENU both zeroed, one call gives IN_GAME 3 and leaves OTHER_MENU
		// at 0, while the nonzero FLURRY setting keeps its 2.
		MainMenuButtonsManager.mainMennuButtonMangerObject.callEveryFirstTime();
		Assert.Equal((3, 0, 2), (PlayerPrefs.GetInt("AD_VALUE_IN_GAME"), PlayerPrefs.GetInt("AD_VALUE_OTHER_MENU"), PlayerPrefs.GetInt("AD_VALUE_FLURRY_FULLSCREEN")));
	}

	[Fact]
	public void Email_check_and_the_tilde_splitting_of_server_records()
	{
		// IsValidEmail is private and static, so reflection reaches it and invokes it with a null
		// target.
		var valid = typeof(PostURL).GetMethod("IsValidEmail", BindingFlags.NonPublic | BindingFlags.Static);
		// Empty and null are rejected, as are a domain with no dot and an address with a doubled
		// dot.
		foreach (var (email, ok) in new[] { ("player@example.com", true), ("a.b-c@mail.example.co", true), ("bad@mail", false), ("a..b@example.com", false), ("", false), (null, false) })
			Assert.Equal(ok, (bool)valid.Invoke(null, new object[] { email }));
		// filterString splits on the separator and trims each part. A trailing separator leaves an
		// empty last part, and a string without one comes back whole.
		Assert.Equal(new[] { "1", "Game", "http://x/i.png", "0" }, PostURL.filterString(" 1 ~Game~ http://x/i.png~0 ", '~'));
		Assert.Equal(new[] { "a", "b", "" }, RecommendationEngine.filterString("a ~ b~", '~'));
		Assert.Equal(new[] { "No_Records" }, PostURL.filterString("No_Records", '~'));
	}

	[Fact]
	public void Email_dialog_buttons_come_back_after_a_wrong_address_and_after_cancel()
	{
		World.Boot();
		var post = UIManagerScript.uiManagerScript.resultScreenPrefab.GetComponent<PostURL>();
		UIImageButton Script(GameObject go) => go.GetComponent<UIImageButton>();
		// A wrong address must give back the OK and Cancel buttons, and cancelling must give back
		// submit and menu.
		post.submitButtonClicked();
		post.EmailInput.GetComponent<UIInput>().label.text = "bad@mail";
		post.okButtonClicked();
		Assert.True(Script(post.okButton).enabled && Script(post.cancelButton).enabled);
		post.cancelButtonClicked();
		Assert.True(Script(post.submitButton).enabled && Script(post.menuButton).enabled);
	}

	[Fact]
	public void Sound_on_again_restores_the_listener_volume()
	{
		World.Boot("SetPlayerPrefs=1\nSoundState=1");
		// As asserted, soundOnClicked leaves the listener at volume 0 and soundOffClicked brings
		// it back to 1.
		SoundManager.soundManager.soundOnClicked();
		Assert.Equal(0f, AudioListener.volume);
		SoundManager.soundManager.soundOffClicked();
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void An_ad_unit_with_no_fill_is_not_available_and_a_loaded_one_is()
	{
		World.Boot();
		var manager = GameObject.Find("AdmofiAndroidManager");
		var ads = manager.GetComponent<admofiUIController>();
		// SendMessage calls the manager's handler by name with the unit id, and the availability
		// check follows the last message for that unit.
		manager.SendMessage("onAdmNoAd", "YOUR_INTERSTITIAL_AD_UNIT_ID");
		Assert.False(ads.isInterestialAdAvailableAd());
		manager.SendMessage("onAdmAdLoaded", "YOUR_INTERSTITIAL_AD_UNIT_ID");
		Assert.True(ads.isInterestialAdAvailableAd());
	}

	[Fact]
	public void Wallet_payloads_split_into_unit_and_amount()
	{
		// Payloads are a unit and an amount joined by _admw_. With no separator, or with more than
		// one, the handler gets two empty strings; a null status payload raises nothing.
		var manager = new AdmofiAndroidManager();
		var got = new List<string>();
		AdmofiAndroidManager.onAdmWalletTransactionSuccessEvent success = (id, amount) => got.Add(id + "|" + amount);
		AdmofiAndroidManager.onAdmWalletGetStatusEvent status = (id, amount) => got.Add("status " + id + "|" + amount);
		AdmofiAndroidManager.updateOnAdmWalletTransactionSuccess += success;
		AdmofiAndroidManager.updateOnAdmWalletGetStatus += status;
		manager.onAdmWalletTransactionSuccess("unit_1_admw_20");
		manager.onAdmWalletTransactionSuccess("no separator");
		manager.onAdmWalletTransactionSuccess("a_admw_b_admw_c");
		manager.onAdmWalletGetStatus("unit_admw_5");
		manager.onAdmWalletGetStatus(null);
		// The events are static, so the handlers are removed before the assertion to keep them out
		// of later tests.
		AdmofiAndroidManager.updateOnAdmWalletTransactionSuccess -= success;
		AdmofiAndroidManager.updateOnAdmWalletGetStatus -= status;
		Assert.Equal(new[] { "unit_1|20", "|", "|", "status unit|5" }, got);
	}

	[Fact]
	public void Passed_pieces_move_ahead_reset_and_take_a_power_up_and_a_reset_lays_them_back()
	{
		World.Boot();
		GameScript path = GameScript.gameScript;
		GameObject first = path.pathPieces[0], last = path.pathPieces[path.pathPieces.Length - 1];
		Vector3 start = first.transform.position;
		Vector3 end = last.GetComponent<NextPoint>().m_NextPoint.transform.position;
		// With the runner at z 0 and one piece due, a single frame moves the first piece to the
		// end of the path, where the last piece's NextPoint stands. It also clears the piece's
		// activated flag, puts a power-up at its power-up point and uses up the count.
		PlayerController.playerZ = 0;
		GameScript.prefabsToUnload = 1;
		PlayerLoop.Frame();
		Assert.Equal(end, first.transform.position);
		Assert.False(first.GetComponent<PathObject>().activated);
		Assert.Contains(path.powerUps, p => p.activeSelf && p.transform.position == first.GetComponent<NextPoint>().m_PowerUpPoint.transform.position);
		Assert.Equal(0, GameScript.prefabsToUnload);
		// Two frames later the moved piece is active again.
		PlayerLoop.Frames(2);
		Assert.True(first.GetComponent<PathObject>().activated);

		// The next piece goes behind the first, without a power-up when its NextPoint forbids one.
		GameObject second = path.pathPieces[1];
		int shown = path.powerUps.Count(p => p.activeSelf);
		GameScript.prefabsToUnload = 1;
		// forceNoAddOnDestroy keeps this move from showing another power-up, so the number shown
		// stays the same.
		GameScript.forceNoAddOnDestroy = true;
		PlayerLoop.Frame();
		Assert.Equal(first.GetComponent<NextPoint>().m_NextPoint.transform.position, second.transform.position);
		Assert.Equal(shown, path.powerUps.Count(p => p.activeSelf));

		GameScript.gameStarted = true;
		// A full reset puts the first piece back at its start, clears both flags and returns the
		// runner to the origin.
		GameScript.resetEntireGame = true;
		PlayerLoop.Frame();
		Assert.Equal(start, first.transform.position);
		Assert.False(GameScript.gameStarted || GameScript.resetEntireGame);
		Assert.Equal(Vector3.zero, PlayerController.playerController.transform.position);
	}
}

/// <summary>
/// Runs the game for 10 frames against a server that answers ad-setting requests from its list of
/// lines. Each setting is fetched by its network id and stored only when the reply body is a bare
/// integer.
/// </summary>
public class AdSettingRules
{
	[Fact]
	public void A_bare_integer_is_stored_an_error_or_a_bad_body_stores_nothing()
	{
		using var server = new Server("e_id 8 = 5\ne_id 9 = abc\ne_id 11 = 10\ne_id 12 = 6\ne_id 13 = 9\n");
		var g = new Game("SetPlayerPrefs=1\nAD_VALUE_LIFE_LOST=8\nAD_VALUE_IN_GAME=3");
		string o = g.Run("frames 10", server);
		// 5 and 10 are stored, while the second and third settings keep their seeded 8 and 3: one
		// reply is not a number (FormatException), and another fails with 404.
		Assert.Equal(new[] { "5", "8", "3", "10" }, AdsUpdateURL.adNetworkId.Take(4).Select(g.Pref));
		Assert.Contains("WWW Error: 404", o);
		Assert.Contains("FormatException", o);
	}
}
