// The two scenes, built from the real classes with their public fields set as the scene data would set them.
// Objects have no art: placeholders, clips with lengths only. Creation order is the order Starts run in.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Program
{
	// Roots are built inactive, so Awake and OnEnable run once their fields are set (as on a scene load).
	static readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>
	/// Roots are made inactive and queued for Awaken. Children are parented first, so pos is local
	/// to the parent; for a root it is the world position.
	/// </summary>
	static GameObject Make(string name, GameObject parent, Vector3 pos)
	{
		var go = new GameObject(name);
		if (parent == null) { go.SetActive(false); roots.Add(go); }
		else go.transform.parent = parent.transform;
		go.transform.localPosition = pos;
		return go;
	}
	static GameObject Make(string name, GameObject parent) => Make(name, parent, Vector3.zero);

	/// <summary>
	/// Roots are switched on in creation order, so their scripts wake in that order. The list is
	/// cleared for the next scene, and a root destroyed meanwhile is skipped.
	/// </summary>
	static void Awaken()
	{
		foreach (var r in roots) if (r != null) r.SetActive(true);
		roots.Clear();
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		// A label is its own object under parent, named so that Status can print it as name: text.
		var l = Make(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}
	/// <summary>
	/// A button is only a labelled object with no handler of its own; clicks are sent by name
	/// through the click command.
	/// </summary>
	static GameObject Button(string name, GameObject parent, string text) => Label(name, parent, text).gameObject;

	// A placeholder with a Renderer, for the objects whose renderer the scripts switch.
	static GameObject Shape(string name, GameObject parent, Vector3 pos)
	{
		var go = Make(name, parent, pos);
		go.AddComponent<Renderer>();
		return go;
	}

	// "name:seconds ..." clips on a new Animation.
	static Animation Anim(GameObject go, string clips)
	{
		// Each space-separated "name:seconds" word becomes a clip of that length, parsed with the
		// invariant culture: "run:0.8 jump:1.2" gives two clips of 0.8 s and 1.2 s.
		var a = go.AddComponent<Animation>();
		foreach (var c in clips.Split(' '))
			a.SetClipLength(c.Split(':')[0], float.Parse(c.Split(':')[1], System.Globalization.CultureInfo.InvariantCulture));
		return a;
	}

	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		var b = go.AddComponent<BoxCollider>();
		b.size = size;
		// The centre is raised by half the height so the box rests on the object's origin: size
		// (2, 4, 1) gives centre (0, 2, 0) and spans y 0 to 4.
		b.center = new Vector3(0, size.y / 2, 0);
		b.isTrigger = trigger;
		return b;
	}

	/// <summary>
	/// A clip carries only a name and a length.
	/// </summary>
	static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

	/// <summary>
	/// This is the ad controller the launcher made. Find sees only active objects, and the
	/// null-conditional turns a missing object into null rather than an exception.
	/// </summary>
	static admofiUIController Admofi() => GameObject.Find("AdmofiAndroidManager")?.GetComponent<admofiUIController>();

	static T Keep<T>(GameObject go) where T : Component
	{
		go.AddComponent<DontDestroy>();
		return go.AddComponent<T>();
	}

	/// <summary>Scene 0: the ad settings, the launcher, and the services that live on across scenes.</summary>
	public static void BuildLauncher()
	{
		// Scene 0 can be loaded again; the ad manager and the four services are made only when no
		// AdmofiAndroidManager is found, so they are not duplicated.
		if (Admofi() == null)
		{
			var ads = Make("AdmofiAndroidManager", null);
			ads.AddComponent<AdmofiAndroidManager>();
			ads.AddComponent<admofiUIController>();
			Keep<DMOEventPost>(Make("DMOEventPost", null));
			Keep<InMobiAnalytics>(Make("InMobiAnalytics", null));
			Keep<DailyNotifyObject>(Make("DailyNotifyObject", null));
			Keep<javafunctioncall>(Make("javafunctioncall", null));
		}
		// These six sit outside that check and are made on every load of scene 0, with currUrlType
		// 0 to 5, one each.
		for (int i = 0; i < 6; i++)
			Keep<AdsUpdateURL>(Make("AdsUpdateURL" + i, null)).currUrlType = i;
		Make("LaunchAdvertise", null).AddComponent<LaunchAdvertise2>();
		// Awaken comes last, once every field is set.
		Awaken();
	}

	/// <summary>Scene 1: camera, pages, UI manager, runner, effects, then the track.</summary>
	public static void BuildGame()
	{
		// Camera first: SoundManager's Start uses its audio.
		var readySetGo = Label("ReadySetGo", null, "");
		// The camera and the end-cut object share the rotation (15, 180, 0): pitched 15° down and
		// turned to look along −z.
		var endCut = Make("EndCutRotation", null, new Vector3(0, 12, 40));
		endCut.transform.rotation = Quaternion.Euler(15, 180, 0);
		var cam = Make("Main Camera", null, new Vector3(0, 10, 30));
		cam.transform.rotation = Quaternion.Euler(15, 180, 0);
		cam.AddComponent<AudioListener>();
		cam.AddComponent<AudioSource>().clip = Clip("music", 120);
		var camScript = cam.AddComponent<CameraScript>();
		// CameraScript gets the countdown label and the end-cut object, both made before it as
		// roots.
		camScript.readySetGoTextObject = readySetGo.gameObject;
		camScript.endCutRotation = endCut;

		// Pages, before UIManagerScript, whose Start hides them.
		var disclaimer = Make("Disclaimer", null);
		Label("Text", disclaimer, "Disclaimer: terms of use, supplemental terms, privacy policy, addendum");
		// Each help page takes an AboutManager over a draggable panel child; the three pages
		// differ only in their text.
		disclaimer.AddComponent<AboutManager>().panelObject = Make("Panel", disclaimer).AddComponent<UIDraggablePanel>();
		var about = Make("About", null);
		Label("Text", about, "About: an endless runner");
		about.AddComponent<AboutManager>().panelObject = Make("Panel", about).AddComponent<UIDraggablePanel>();
		var gliderHelp = Make("GliderHelp", null);
		Label("Text", gliderHelp, "Glider: tilt to steer, tap to fly");
		gliderHelp.AddComponent<AboutManager>().panelObject = Make("Panel", gliderHelp).AddComponent<UIDraggablePanel>();

		var menu = Make("MainMenu", null);
		var scoreBoard = Make("ScoreBoard", menu);
		// The score board turns to −90° about z and, when done, calls scoreBoardRotationFinished
		// on the menu object by name.
		var boardTurn = scoreBoard.AddComponent<TweenRotation>();
		boardTurn.to = new Vector3(0, 0, -90);
		boardTurn.eventReceiver = menu;
		boardTurn.callWhenFinished = "scoreBoardRotationFinished";
		// SoundManager before MainMenuButtonsManager, whose Start hides the page: its Start restores the sound state at boot.
		var soundButton = Make("SoundButton", menu);
		// SoundManager shares the menu object with MainMenuButtonsManager and MoreGames, and its
		// on and off marks are children of the sound button.
		var sound = menu.AddComponent<SoundManager>();
		sound.soundOn = Make("SoundOn", soundButton);
		sound.soundOff = Make("SoundOff", soundButton);
		var mm = menu.AddComponent<MainMenuButtonsManager>();
		mm.scoreBoard = scoreBoard;
		mm.StoreObject = Make("StoreButton", menu);
		mm.AboutObject = Make("AboutButton", menu);
		mm.SoundObject = soundButton;
		mm.MeObject = Make("MeButton", menu);
		mm.QuitObject = Make("QuitButton", menu);
		mm.tutOnObject = Button("TutorialOn", menu, "Tutorial: on");
		mm.tutOffObject = Button("TutorialOff", menu, "Tutorial: off");
		// Admofi is looked up at build time, so the menu gets the controller the launcher kept, or
		// null if scene 0 never built it.
		mm.admofi = Admofi();
		mm.disclaimerPrefeb = disclaimer;
		menu.AddComponent<MoreGames>();

		var me = Make("Me", null);
		// This same MeManager is handed to BuildRunner below.
		var meM = me.AddComponent<MeManager>();
		meM.playerDiscriptionObject = Label("Description", me, "").gameObject;
		meM.Rahul = Button("Rahul", me, "Rahul");
		meM.Meena = Button("Meena", me, "Meena");
		meM.MeenaLock = Button("MeenaLock", me, "locked");
		meM.selectButton = Button("Select", me, "Select");

		var store = Make("Store", null);
		store.AddComponent<StoreManager>();

		var upgrades = Make("Upgrades", null);
		var up = upgrades.AddComponent<UpgradeManager>();
		up.balanceLabel = Label("Balance", upgrades, "");
		up.upgradeMessage = Label("Message", upgrades, "");
		// Each upgrade gets five bar objects, named for example GliderBar1 to GliderBar5, all
		// children of the upgrades page.
		GameObject[] Bars(string what)
		{
			var bars = new GameObject[5];
			for (int i = 0; i < 5; i++) bars[i] = Make(what + "Bar" + (i + 1), upgrades);
			return bars;
		}
		up.GliderFillBar = Bars("Glider");
		up.PowerMaskFillBar = Bars("PowerMask");
		up.RollerSkatesFillBar = Bars("RollerSkates");
		up.MagnetFillBar = Bars("Magnet");
		up.SuperBikeFillBar = Bars("Bike");
		up.GliderCostLabel = Label("GliderCost", upgrades, "");
		up.PowerMaskCostLabel = Label("PowerMaskCost", upgrades, "");
		up.RollerSkatesCostLabel = Label("RollerSkatesCost", upgrades, "");
		up.MagnetCostLabel = Label("MagnetCost", upgrades, "");
		up.BikeCostLabel = Label("BikeCost", upgrades, "");
		up.GliderSelected = Button("GliderSelected", upgrades, "[Glider]");
		up.PowerMaskSelected = Button("PowerMaskSelected", upgrades, "[Power mask]");
		up.RollerSkatesSelected = Button("RollerSkatesSelected", upgrades, "[Roller skates]");
		up.MagnetSelected = Button("MagnetSelected", upgrades, "[Magnet]");
		up.BikeSelected = Button("BikeSelected", upgrades, "[Bike]");
		up.Glider_BgSelected = Make("GliderBg", upgrades);
		up.PowerMask_BgSelected = Make("PowerMaskBg", upgrades);
		up.RollerSkates_BgSelected = Make("RollerSkatesBg", upgrades);
		up.Magnet_BgSelected = Make("MagnetBg", upgrades);
		up.Bike_BgSelected = Make("BikeBg", upgrades);

		var purchase = Make("Purchase", null);
		var pm = purchase.AddComponent<PurchaseScreenManager>();
		pm.balanceLabel = Label("Balance", purchase, "");
		pm.descriptionObject = Label("Description", purchase, "").gameObject;
		pm.costObject = Label("Cost", purchase, "").gameObject;
		pm.countObject = Label("Count", purchase, "").gameObject;
		pm.powerMaskSelected = Button("PowerMaskSelected", purchase, "[Power mask]");
		pm.bikeSelected = Button("BikeSelected", purchase, "[Bike]");
		pm.buyButton = Button("Buy", purchase, "Buy");
		pm.buyDeselect = Button("BuyDisabled", purchase, "Buy (not enough coins)");

		var saveMe = Make("SaveMe", null);
		var sv = saveMe.AddComponent<SaveMeScreenManager>();
		sv.clippingPanel = Make("Panel", saveMe).AddComponent<UIPanel>();
		sv.lastForSeconds = 5;
		sv.urnLabel = Label("Urns", saveMe, "");
		sv.TotalCoinsLable = Label("TotalCoins", saveMe, "");
		sv.SaveMeCostLable = Label("SaveMeCost", saveMe, "");
		sv.saveCounter = Label("Countdown", saveMe, "");
		sv.reviveWithCoinsButton = Button("ReviveWithCoins", saveMe, "Revive with coins");
		sv.lableOr = Label("Or", saveMe, "or");
		sv.watchVideoBtn = Button("WatchVideo", saveMe, "Watch a video to revive");
		sv.insufficentbalance = Label("Insufficient", saveMe, "Insufficient balance");
		sv.Sprite_Rahul_DashBoard = Button("Rahul", saveMe, "Rahul");
		sv.Sprite_Meena_DashBoard = Button("Meena", saveMe, "Meena");

		var result = Make("Result", null);
		var rs = result.AddComponent<ResultScreenManager>();
		rs.Score_Distance_GameObject = Label("Distance", result, "").gameObject;
		rs.Score_Coin_GameObject = Label("Coins", result, "").gameObject;
		rs.Score_Dimond_GameObject = Label("Diamonds", result, "").gameObject;
		rs.Score_Enemy_Hit_GameObject = Label("EnemiesHit", result, "").gameObject;
		rs.Score_Total_GameObject = Label("Total", result, "").gameObject;
		rs.Total_Balance_Label = Label("Balance", result, "");
		rs.Sprite_Rahul_DashBoard = Button("Rahul", result, "Rahul");
		rs.Sprite_Rahul_Distance_Board = Make("RahulDistanceBoard", result);
		rs.Sprite_Meena_DashBoard = Button("Meena", result, "Meena");
		rs.Sprite_Meena_Distance_Board = Make("MeenaDistanceBoard", result);
		rs.popUpMessageObject = Make("PopUp", result);
		// The pop-up tweens in from 300 units below, over half a second.
		rs.popUpMessageTweening = rs.popUpMessageObject.AddComponent<TweenPosition>();
		rs.popUpMessageTweening.from = new Vector3(0, -300, 0);
		rs.popUpMessageTweening.duration = 0.5f;
		rs.popUpMessageText = Label("PopUpText", rs.popUpMessageObject, "");
		rs.admofi = Admofi();
		var post = result.AddComponent<PostURL>();
		post.submitButton = Make("Submit", result);
		post.submitButton.AddComponent<UIImageButton>();
		post.menuButton = Make("Menu", result);
		post.menuButton.AddComponent<UIImageButton>();
		post.Registration = Make("Registration", result);
		var input = Make("EmailInput", post.Registration);
		// The email field is a UIInput whose label child shows the text, inside the registration
		// box with its error label and buttons.
		input.AddComponent<UIInput>().label = Label("Email", input, "");
		post.EmailInput = input;
		post.ErrorObject = Label("EmailError", post.Registration, "").gameObject;
		post.okButton = Make("Ok", post.Registration);
		post.okButton.AddComponent<UIImageButton>();
		post.cancelButton = Make("Cancel", post.Registration);
		post.cancelButton.AddComponent<UIImageButton>();
		result.AddComponent<facebook>();
		result.AddComponent<GoogleLogin>();

		var rateUs = Make("RateUs", null);
		var ru = rateUs.AddComponent<Rateus>();
		Label("Text", rateUs, "Enjoying the game? Rate us!");
		ru.Sprite_Rahul_DashBoard = Button("Rahul", rateUs, "Rahul");
		ru.Sprite_Meena_DashBoard = Button("Meena", rateUs, "Meena");

		var reco = Make("Reco", null);
		reco.AddComponent<GUITexture>();
		var re = reco.AddComponent<RecommendationEngine>();
		re.skipButton = Make("Skip", reco);
		re.goButton = Make("Go", reco);
		Label("Text", reco, "Try our other game!");

		var pause = Make("Pause", null);
		pause.AddComponent<PauseButtonManager>();
		Label("Text", pause, "Paused");

		var guiButtons = Make("GuiButtons", null);
		var gb = guiButtons.AddComponent<GuiButtonManager>();
		gb.punchButton = Button("PunchButton", guiButtons, "Punch");
		gb.bikeButton = Button("BikeButton", guiButtons, "Bike");
		gb.maskButton = Button("MaskButton", guiButtons, "Mask");

		var hud = Make("Hud", null);
		var hm = hud.AddComponent<HudManager>();
		hm.scoreLabel = Label("Score", hud, "");
		hm.coinsLabel = Label("Coins", hud, "");
		hm.distanceLabel = Label("Distance", hud, "");
		// The hints apart from the page: showing the page activates all under it, and only the tutorial shows a hint.
		var hints = Make("TutorialHints", null);
		// The tutorial script sits on the HUD page, so its Update runs only while that page is
		// active.
		var tut = hud.AddComponent<BegningTutorialScript>();
		// The five hints follow the order of BegningTutorialScript's markers (right, left, jump,
		// roll, punch). Its marker index picks the hint, so Hint3 shows at the jump marker.
		tut.hints = new[] { "Swipe right", "Swipe left", "Swipe up to jump", "Swipe down to roll", "Tap punch" }
			.Select((h, i) => Button("Hint" + (i + 1), hints, h)).ToArray();

		var exit = Make("Exit", null);
		Label("Text", exit, "Do you really want to quit?");

		// This empty object is what UIManagerScript is given as its high-score board.
		var highScoreBoard = Make("HighScoreBoard", null);

		// UIManagerScript gets the very page objects that Program.PageObjects lists for Status.
		var ui = Make("UIManager", null).AddComponent<UIManagerScript>();
		ui.aboutPrefab = about;
		ui.exitScreenPrefab = exit;
		ui.guiButtonsPrefab = guiButtons;
		ui.hudPrefab = hud;
		ui.mainMaenuPrefab = menu;
		ui.meScreenPrefab = me;
		ui.pausePrefab = pause;
		ui.purchaseScreenPrefab = purchase;
		ui.resultScreenPrefab = result;
		ui.storeScreenPrefab = store;
		ui.upgradsScreenPrefab = upgrades;
		ui.saveMeScreenPrefab = saveMe;
		ui.recoPage = reco;
		ui.rateusPrefab = rateUs;
		ui.disclaimerPrefab = disclaimer;
		ui.gliderHelpPrefab = gliderHelp;
		ui.highScoreBoard = highScoreBoard;

		// The runner is built after the UI, taking the Me page's manager.
		BuildRunner(meM);

		var crash = Make("CrashEffect", null);
		// The crash effect fades alpha from 1 to 0 and then calls AnimationFinished on its own
		// object by name.
		var fade = crash.AddComponent<TweenAlpha>();
		fade.from = 1;
		fade.to = 0;
		fade.eventReceiver = crash;
		fade.callWhenFinished = "AnimationFinished";
		crash.AddComponent<CrashEffectScript>();

		var gliderTutorial = Make("GliderTutorial", null);
		// The glider tutorial's hand turns to 360° about z, and lastForSec is 3.
		var ts = gliderTutorial.AddComponent<TutorialScript>();
		ts.rotationalObject = Make("Hand", gliderTutorial);
		ts.rotationalObject.AddComponent<TweenRotation>().to = new Vector3(0, 0, 360);
		ts.lastForSec = 3;

		var sounds = Make("CollectibleSounds", null);
		sounds.AddComponent<AudioSource>();
		// Two clips, coin of 0.3 s and powerup of 0.8 s, sit beside the object's AudioSource.
		sounds.AddComponent<CollectibleSoundManager>().audioClip = new[] { Clip("coin", 0.3f), Clip("powerup", 0.8f) };

		Make("FPS", null).AddComponent<FPSCounter>();
		var slider = Make("SensitivitySlider", null);
		// The slider starts at 0.5, and SliderManager copies it to UserInput.Sensitivity every
		// frame. That gives a 30% swipe share, so the swipe command's 40% registers.
		slider.AddComponent<UISlider>().sliderValue = 0.5f;
		slider.AddComponent<SliderManager>();
		Make("UserInput", null).AddComponent<UserInput>();

		// The track is built last, so its Starts run after all the UI and the runner.
		BuildTrack();
		Awaken();
	}
}
