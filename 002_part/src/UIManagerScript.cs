/*
 * Switches the game's UI pages by activating one page prefab and deactivating others, and keeps
 * the current and previous page ids in static fields that other scripts read. Start builds a table
 * from each page prefab's name to its page id, hides every page prefab except the main menu and
 * the reco page, seeds one ad-network slot in PlayerPrefs if needed, and then shows the
 * disclaimer. Every page change goes through twinPositionToCenterOFScreen. It records the page,
 * calls that page manager's callEveryFirstTime, and then picks which banner or full-screen ad to
 * request from the pair of previous and current page. The reco page alone is shown and hidden by
 * moving it rather than by activation.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// this class manipulates all the screen we have in the game and provides an
/// interface to transfer one screen to another 
/// 
/// all the screens are activated and deactivated
/// implimented for twin position to CenterOFScreen and OutOfTheScreen function
/// e.g UIManagerScript.twinPositionToCenterOFScreen(go), UIManagerScript.twinPositionToOutOFScreen(go);
/// 	
/// </summary>

public class UIManagerScript : MonoBehaviour {
	
	/// <summary>
	/// Each page prefab below is keyed in pageTable by its GameObject name, so the names must be
	/// distinct and must match the objects later passed to twinPositionToCenterOFScreen.
	/// </summary>
	public GameObject guiButtonsPrefab = null;
	public GameObject hudPrefab = null;
	public GameObject mainMaenuPrefab = null;
	public GameObject pausePrefab = null;
	public GameObject aboutPrefab = null;
	public GameObject resultScreenPrefab = null;
	public GameObject exitScreenPrefab = null;
	
	/// <summary>
	/// Shown and hidden by moving it between identityVec and outOfScreenVec, not by
	/// SetActiveRecursively like the other pages; it is never deactivated here.
	/// </summary>
	public GameObject recoPage = null;
	
	public GameObject meScreenPrefab = null;
	public GameObject storeScreenPrefab = null;
	public GameObject upgradsScreenPrefab = null;
	public GameObject purchaseScreenPrefab = null;
	public GameObject saveMeScreenPrefab = null;
	
	/// <summary>
	/// Turned off while the reco page is on screen and turned back on when it leaves. It is not in
	/// pageTable, so it can't be passed to twinPositionToCenterOFScreen.
	/// </summary>
	public GameObject highScoreBoard = null;
	
	public GameObject rateusPrefab =null;
	public GameObject disclaimerPrefab=null;
    public GameObject gliderHelpPrefab = null;
	
	/// <summary>
	/// Page that was current before currentPage. Besides the reset in Start, it is written only
	/// inside twinPositionToCenterOFScreen, so hiding a page leaves both ids as they were.
	/// </summary>
	public static int previousPage = PAGE_NONE;

	/// <summary>
	/// Passed as the second argument of LoadAdAcordingToNetworkValue in
	/// switchAdvertiseByNeworkValue.
	/// </summary>
	public const int AD_FLURRY_FULL_SCREEN = 0, AD_ADMOB_FULL_SCREEN = 1, AD_PROMO_PAGE=2;

	/// <summary>
	/// Page ids held in currentPage and previousPage. PAGE_INGAME has no prefab in pageTable, and
	/// PAGE_NONE is only the starting previousPage.
	/// </summary>
	public const int PAGE_ABOUT = 0 , PAGE_EXIT = 1, PAGE_GUI_BUTTONS = 2, PAGE_HUD = 3, PAGE_MAIN_MENU = 4 , PAGE_ME  = 5,
	 PAGE_PAUSE_SCREEN = 6,PAGE_PURCHASE = 7, PAGE_RESULT = 8, PAGE_STORE = 9, PAGE_UP_GRADE = 10, PAGE_SAVE_ME = 11,PAGE_INGAME=12,PAGE_RECO=13,PAGE_RATEUS=14,PAGE_DISCLAIMER=15, PAGE_GLIDERHELP = 16, PAGE_NONE= -1;
	
	/// <summary>
	/// Copied from this object's position in Start; the reco page is moved here to be shown.
	/// </summary>
	public static Vector3 identityVec;
	/// <summary>
	/// Twice the screen width and height, e.g. (1600, 960, 0) on an 800x480 screen; used as the
	/// hidden position of the reco page.
	/// </summary>
	public static Vector3 outOfScreenVec;
	
	/// <summary>
	/// Set in Start. The static methods reach the prefab fields through it, so they need Start to
	/// have run first.
	/// </summary>
	public static UIManagerScript uiManagerScript = null;
			
	public static int currentPage;

	/// <summary>
	/// Maps prefab name to page id. It is built in Start, so a page change before Start runs finds
	/// it null.
	/// </summary>
	private static Hashtable pageTable; 
	
	/// <summary>
	/// Read in twinPositionToCenterOFScreen: a result page shown after save-me, with this count
	/// above four, requests the life-lost ad and resets the count to zero.
	/// </summary>
	public static int dethCnt=0;
	
	private admofiUIController admofi;
	
	/**
	 * for starting logo
	 */
	void Start() {
		
		// GameObject.Find returns null when no object has this name, and the GetComponent call
		// would then throw, stopping Start before any page is set up.
		admofi = GameObject.Find("AdmofiAndroidManager").GetComponent<admofiUIController>();
		admofi.showSplashAd();
		
		
		previousPage = PAGE_NONE;
		
		// Set so that the first centred page, the disclaimer, records the main menu as its
		// previousPage.
		currentPage = PAGE_MAIN_MENU;
		
		
		// Hashtable.Add throws if two prefabs share a name, so a duplicate name stops Start here.
		pageTable = new Hashtable();
		pageTable.Add(aboutPrefab.name , UIManagerScript.PAGE_ABOUT);
		pageTable.Add(exitScreenPrefab.name , UIManagerScript.PAGE_EXIT);
		pageTable.Add(guiButtonsPrefab.name , UIManagerScript.PAGE_GUI_BUTTONS);
		pageTable.Add(hudPrefab.name , UIManagerScript.PAGE_HUD);
		pageTable.Add(mainMaenuPrefab.name , UIManagerScript.PAGE_MAIN_MENU);
		pageTable.Add(meScreenPrefab.name , UIManagerScript.PAGE_ME);
		pageTable.Add(pausePrefab.name , UIManagerScript.PAGE_PAUSE_SCREEN);
		pageTable.Add(purchaseScreenPrefab.name , UIManagerScript.PAGE_PURCHASE);
		pageTable.Add(resultScreenPrefab.name , UIManagerScript.PAGE_RESULT);
		pageTable.Add(storeScreenPrefab.name , UIManagerScript.PAGE_STORE);
		pageTable.Add(upgradsScreenPrefab.name , UIManagerScript.PAGE_UP_GRADE);
		pageTable.Add(saveMeScreenPrefab .name , UIManagerScript.PAGE_SAVE_ME);
		pageTable.Add(recoPage .name , UIManagerScript.PAGE_RECO);
		pageTable.Add(rateusPrefab .name , UIManagerScript.PAGE_RATEUS);
		pageTable.Add(disclaimerPrefab.name , UIManagerScript.PAGE_DISCLAIMER);
        pageTable.Add(gliderHelpPrefab.name, UIManagerScript.PAGE_GLIDERHELP);

		
		uiManagerScript = this;
		// identityVec and outOfScreenVec are set here, after uiManagerScript, and both are read
		// later when the reco page moves.
		UIManagerScript.identityVec = this.transform.position;
		UIManagerScript.outOfScreenVec = new Vector3(Screen.width * 2 , Screen.height *2 , 0);
		
		// Every page prefab except the main menu is hidden. The main menu stays in whatever state
		// the scene gives it.
		guiButtonsPrefab.SetActiveRecursively(false);
		hudPrefab.SetActiveRecursively(false);
		pausePrefab.SetActiveRecursively(false);
		aboutPrefab.SetActiveRecursively(false);
		resultScreenPrefab.SetActiveRecursively(false);
		exitScreenPrefab.SetActiveRecursively(false);
		meScreenPrefab.SetActiveRecursively(false);
		storeScreenPrefab.SetActiveRecursively(false);
		upgradsScreenPrefab.SetActiveRecursively(false);
		purchaseScreenPrefab.SetActiveRecursively(false);
		saveMeScreenPrefab.SetActiveRecursively(false);
		rateusPrefab.SetActive(false);
		disclaimerPrefab.SetActive(false);
        gliderHelpPrefab.SetActive(false);

		// The reco page starts off screen; twinRecoEngineToCenterOfScreen brings it back to
		// identityVec.
		recoPage.transform.position = outOfScreenVec;
		
		// PlayerPrefs.GetInt yields 0 for a missing key, so 0 marks an unset slot. The else-if
		// chain seeds only the first unset slot on each Start, checked in this order: pause menu,
		// life lost, in game, store, other menu, Flurry full screen.
		if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.PAUSE_MAIN_MENU]) == 0)
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.PAUSE_MAIN_MENU], javafunctioncall.INMOBI_FULL);
		else if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.LIFE_LOST]) == 0)
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.LIFE_LOST], javafunctioncall.ADMOB_FULL);
		else if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.IN_GAME]) == 0)
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.IN_GAME], javafunctioncall.INMOBI_BANNER);
		else if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.STORE_MENU]) == 0)
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.STORE_MENU], javafunctioncall.ADMOB_BANNER);
		else if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.OTHER_MENU]) == 0)
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.OTHER_MENU], javafunctioncall.ADMOB_BANNER);
		else if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.FLURRY_FULLSCREEN]) == 0)
			PlayerPrefs.SetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.FLURRY_FULLSCREEN], javafunctioncall.FLURRY_FULL);
		
		// Centring the disclaimer makes currentPage PAGE_DISCLAIMER and previousPage
		// PAGE_MAIN_MENU.
		twinPositionToCenterOFScreen(disclaimerPrefab);
		
	}
	
	/**
	 * en guiButton clicked , i.e. dont accept the disclaimer touch
	 */
	public void cancelDisclaimerButtonClicked()
	{
		// Only deactivates the disclaimer; currentPage stays PAGE_DISCLAIMER until another page is
		// centred.
		twinPositionToOutOFScreen(disclaimerPrefab);
	}
	
	/**
	 * gererate rateus pop ups
	 */
	public void generateRateUsPopUp(){
		// Hiding the result screen leaves currentPage as it was, so centring rate-us copies that
		// page into previousPage.
		twinPositionToOutOFScreen(resultScreenPrefab);
		twinPositionToCenterOFScreen(rateusPrefab);
	}
	
	/**
	 * function twins the gameobject to out of the screen, to make it in active throughout the game
	 * 
	 */
	public static void twinPositionToOutOFScreen(GameObject go){

		// Deactivates the object and its children only. It neither moves the object nor changes
		// currentPage or previousPage, so a caller that wants a new page must also centre one.
		go.SetActiveRecursively(false);

	}
	
	
	/**
	 * each time a gameobject is twined to CenterOFScreen this function on basis of name of the game object
	 * function changes the current page, get the value from the pageTable and assigns it to current Page
	 * 
	 */
	public static void twinPositionToCenterOFScreen(GameObject go){
		// previousPage must be copied before currentPage is overwritten, because the ad rules
		// below test the pair. The cast unboxes the table value, so a name missing from pageTable
		// throws instead of returning a page.
		previousPage = currentPage;
		currentPage = (int)pageTable[go.name];
		Debug.Log("page = " + UIManagerScript.currentPage + " name:" + go.name);
		go.SetActiveRecursively(true);
		// Each manager hook runs only if that manager's static instance is already set.
		// UpgradeManager, for example, sets its instance and calls callEveryFirstTime itself in
		// Start.
		if(currentPage == UIManagerScript.PAGE_HUD && HudManager.hudManager != null){
			HudManager.hudManager.callEveryFirstTime();
		}
		if(currentPage == UIManagerScript.PAGE_UP_GRADE && UpgradeManager.upgradeManager != null){
			UpgradeManager.upgradeManager.callEveryFirstTime();
		}
		if(currentPage == UIManagerScript.PAGE_ME && MeManager.meManager != null){
			MeManager.meManager.callEveryFirstTime();
		}
		if(currentPage == UIManagerScript.PAGE_PURCHASE && PurchaseScreenManager.purchaseManager != null){
			PurchaseScreenManager.purchaseManager.callEveryFirstTime();
		}
		if(currentPage == UIManagerScript.PAGE_GUI_BUTTONS && GuiButtonManager.guiButtonManager != null){
			GuiButtonManager.guiButtonManager.callEveryFirstTime();
		}
		if(currentPage == UIManagerScript.PAGE_SAVE_ME && SaveMeScreenManager.saveMeScreenManager != null){
			SaveMeScreenManager.saveMeScreenManager.callEveryFirstTime();
		}
		
		if(currentPage == UIManagerScript.PAGE_MAIN_MENU && MainMenuButtonsManager.mainMennuButtonMangerObject != null){
			MainMenuButtonsManager.mainMennuButtonMangerObject.callEveryFirstTime();
		}
		
		if(currentPage == UIManagerScript.PAGE_STORE && StoreManager.storeManager != null){
			StoreManager.storeManager.callEveryFirstTime();
		}
		
		if(currentPage == UIManagerScript.PAGE_RESULT && ResultScreenManager.resultScreenManager != null){
			ResultScreenManager.resultScreenManager.callEveryFirstTime();
		}
		
		if(currentPage == UIManagerScript.PAGE_ABOUT && AboutManager.aboutManager != null){
			AboutManager.aboutManager.callEveryFirstTime();
		}
		
		if(currentPage == UIManagerScript.PAGE_RECO && RecommendationEngine.recoEngine != null){
			RecommendationEngine.recoEngine.callEveryFirstTime();
		}
		
//ads calling
		if( currentPage == UIManagerScript.PAGE_HUD || currentPage == UIManagerScript.PAGE_GUI_BUTTONS ){
			Debug.Log("Page Ingame");
		}
		
		// Life-lost ad. It fires only when result follows save-me and dethCnt is above four: a
		// count of 5 triggers and resets to 0, while 4 does nothing. The reset happens before the
		// slot check, so it occurs even when no ad is requested.
		if( currentPage == UIManagerScript.PAGE_RESULT  && previousPage == UIManagerScript.PAGE_SAVE_ME && UIManagerScript.dethCnt>4  )
		{
			UIManagerScript.dethCnt=0;
			
			
			// A stored 0 is treated as no network for this slot, and no ad is requested.
			if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.LIFE_LOST])!=0)
			{
				
				javafunctioncall.Display_UnLoadBannerAd();
				
				
				// The stored slot value is translated through AD_MAPPING into the ad type that
				// switchAdvertiseByNeworkValue switches on.
				int  adNetwokValue = (int) javafunctioncall.AD_MAPPING[ PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.LIFE_LOST]) ];
				
				switchAdvertiseByNeworkValue( adNetwokValue);
			}
			else{
							Debug.Log("adNetworkValue not supported");
			}
		}
		
		// shop page
		if( UIManagerScript.currentPage == UIManagerScript.PAGE_STORE)
		{
			if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.STORE_MENU])!=0)
			{
				
				javafunctioncall.Display_UnLoadBannerAd();
				
				int  adNetwokValue = (int) javafunctioncall.AD_MAPPING[ PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.STORE_MENU]) ];
				

				switchAdvertiseByNeworkValue( adNetwokValue);
				
				// The store banner goes to y = Screen.height - 220; the other-menu and in-game
				// placements use Screen.height - 75.
				javafunctioncall.ChangeToNewPosition(30,Screen.height -220,0,0);
				
			}
			else{
							Debug.Log("adNetworkValue not supported");
			}
			
		}
		
		
		/**
		 * shop page, 
		 */
		if( UIManagerScript.currentPage == UIManagerScript.PAGE_STORE && UIManagerScript.previousPage == UIManagerScript.PAGE_UP_GRADE || UIManagerScript.currentPage == UIManagerScript.PAGE_STORE && UIManagerScript.previousPage == UIManagerScript.PAGE_PURCHASE)
		{
			if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.FLURRY_FULLSCREEN])!=0)
			{
				
				javafunctioncall.Display_UnLoadBannerAd();
				
				
				int  adNetwokValue = (int) javafunctioncall.AD_MAPPING[ PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.FLURRY_FULLSCREEN]) ];
				
				// Only full-screen types are accepted from this slot; a banner or other mapped
				// type requests nothing.
				if( adNetwokValue == javafunctioncall.AD_TYPE_FULL_ADMOB || adNetwokValue == javafunctioncall.AD_TYPE_FULL_FLURRY || adNetwokValue == javafunctioncall.AD_TYPE_FULL_INMOBI ){
						switchAdvertiseByNeworkValue(adNetwokValue);
				}
			}
			else{
							Debug.Log("adNetworkValue not supported");
			}
			
		}
		
		// The other-menu ad covers three transitions: store to purchase, store to upgrade, and
		// main menu to me.
		if( UIManagerScript.currentPage == UIManagerScript.PAGE_PURCHASE && UIManagerScript.previousPage == UIManagerScript.PAGE_STORE || UIManagerScript.currentPage == UIManagerScript.PAGE_UP_GRADE && UIManagerScript.previousPage == UIManagerScript.PAGE_STORE || UIManagerScript.currentPage == UIManagerScript.PAGE_ME && UIManagerScript.previousPage == UIManagerScript.PAGE_MAIN_MENU )
		{
			if(PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.OTHER_MENU])!=0)
			{
				
				javafunctioncall.Display_UnLoadBannerAd();

				int  adNetwokValue = (int) javafunctioncall.AD_MAPPING[ PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.OTHER_MENU]) ];

				switchAdvertiseByNeworkValue( adNetwokValue);

				javafunctioncall.ChangeToNewPosition(30,Screen.height -75,0,0);

			}
			else{
							Debug.Log("adNetworkValue not supported");
			}
			
		}
		
		//main menu... with new ui api
		if( UIManagerScript.currentPage == UIManagerScript.PAGE_MAIN_MENU)
		{
			// Entering the main menu always drops the banner. The reco page is offered only when
			// PlayerController.wasRestarted is false.
			javafunctioncall.Display_UnLoadBannerAd();
			
			if(!PlayerController.wasRestarted)
			{
			twinRecoEngineToCenterOfScreen(uiManagerScript.recoPage);
				
			}
		}
		
		if( UIManagerScript.currentPage == UIManagerScript.PAGE_RATEUS && Rateus.rateus != null){
			Rateus.rateus.callEveryFirstTime();
		}
	
	}
	
	
	/**
	 * admob ad networks
	 */
	public static void switchAdvertiseByNeworkValue(int adNetwokValue){
		// Without network reachability no request is made, whatever the type.
		if(Application.internetReachability == NetworkReachability.NotReachable)
			return;
		// Mapped values outside the eight ad types load nothing.
		switch( adNetwokValue ){
				case  javafunctioncall.AD_TYPE_BANNER_ADMOB:
					javafunctioncall.LoadAdAcordingToNetworkValue(javafunctioncall.AD_CLASS_BANNER,AD_FLURRY_FULL_SCREEN);
					break;
				case  javafunctioncall.AD_TYPE_FULL_ADMOB:
					javafunctioncall.LoadAdAcordingToNetworkValue(javafunctioncall.AD_CLASS_FULSCREEN,AD_ADMOB_FULL_SCREEN);
					break;
				case  javafunctioncall.AD_TYPE_FULL_PROMO:
					javafunctioncall.LoadAdAcordingToNetworkValue(javafunctioncall.AD_CLASS_FULSCREEN,AD_PROMO_PAGE);
					break;
				case  javafunctioncall.AD_TYPE_FULL_FLURRY:
					javafunctioncall.LoadAdAcordingToNetworkValue(javafunctioncall.AD_CLASS_FULSCREEN,javafunctioncall.AD_TYPE_FULL_FLURRY);
					break;
				case  javafunctioncall.AD_TYPE_OTHER_ALERT_BOX:
					javafunctioncall.LoadAdAcordingToNetworkValue(javafunctioncall.AD_CLASS_OTHERS,javafunctioncall.AD_TYPE_OTHER_ALERT_BOX);
					break;
				case  javafunctioncall.AD_TYPE_BANNER_INMOBI:
					javafunctioncall.LoadAdAcordingToNetworkValue(javafunctioncall.AD_CLASS_BANNER,javafunctioncall.AD_TYPE_BANNER_INMOBI);
					break;
				case  javafunctioncall.AD_TYPE_FULL_INMOBI:
					javafunctioncall.LoadAdAcordingToNetworkValue(javafunctioncall.AD_CLASS_FULSCREEN,javafunctioncall.AD_TYPE_FULL_INMOBI);
					break;
				case  javafunctioncall.AD_TYPE_OTHERS_CHK_FR_UPDATE:
					javafunctioncall.LoadAdAcordingToNetworkValue(javafunctioncall.AD_CLASS_OTHERS,javafunctioncall.AD_TYPE_OTHERS_CHK_FR_UPDATE);
					break;	
		}
	}
	

	
	/**
	 * calls switch GUI screen for in game..
	 */
	public void setGuiScreen(){
		// Centring two pages in a row leaves currentPage PAGE_HUD and previousPage
		// PAGE_GUI_BUTTONS. Both objects stay active, since centring never hides the other.
		twinPositionToCenterOFScreen(uiManagerScript.guiButtonsPrefab);
		twinPositionToCenterOFScreen(uiManagerScript.hudPrefab);
	}
	
	
	/**
	 * loads the in game banner ad
	 */
	public static void LoadInGameAdd()
	{

		// Same pattern as the per-page ads: skip on a stored 0; otherwise unload the banner,
		// request the mapped ad and place it at Screen.height - 75.
		if( PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.IN_GAME])!=0)
		{
			Debug.Log("ingame*****************************"+PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.IN_GAME]));
			
			javafunctioncall.Display_UnLoadBannerAd();
			
			int  adNetwokValue = (int) javafunctioncall.AD_MAPPING[ PlayerPrefs.GetInt(AdsUpdateURL.adNetworkId[AdsUpdateURL.IN_GAME]) ];
			switchAdvertiseByNeworkValue( adNetwokValue);
			javafunctioncall.ChangeToNewPosition(30,Screen.height -75,0,0);
			
		}
		else{
						Debug.Log("adNetworkValue not supported");
		}


		// Set whether or not an ad was requested.
		bannerAdLoaded = true;
	}
	
	
	private static bool bannerAdLoaded = false;


	
	/**
	 * twin reco engine object to out of the screen
	 */
	public static void twinRecoEngineToOutOFScreen(GameObject go){
		
		// Acts only while currentPage is PAGE_MAIN_MENU. It stays so while the reco page is up,
		// because hiding the main menu does not change it.
		if(currentPage == PAGE_MAIN_MENU){
			
			uiManagerScript.highScoreBoard.SetActiveRecursively(true);
			go.transform.position = UIManagerScript.outOfScreenVec;
			// Re-centring the main menu runs the main-menu hook and the main-menu ad branch again.
			// twinRecoEngineToCenterOfScreen then skips, because viewByUser is already true.
			UIManagerScript.twinPositionToCenterOFScreen(uiManagerScript.mainMaenuPrefab);

		}
	

	}
	
	/**
	 * twin reco engine object to center of screen
	 */
	public static void twinRecoEngineToCenterOfScreen(GameObject go){
		// viewByUser is set true below, so later main-menu centrings skip this branch while the
		// flag stays true. readyToView must already be true for the page to show.
		if(currentPage == PAGE_MAIN_MENU && RecommendationEngine.recoEngine != null && RecommendationEngine.recoEngine.viewByUser == false && RecommendationEngine.recoEngine.readyToView){
		   		
			//remove the highscore table
			uiManagerScript.highScoreBoard.SetActiveRecursively(false);
			RecommendationEngine.recoEngine.viewByUser = true;
			// The main menu is deactivated but currentPage stays PAGE_MAIN_MENU, which
			// twinRecoEngineToOutOFScreen relies on.
			UIManagerScript.twinPositionToOutOFScreen(uiManagerScript.mainMaenuPrefab);
			go.transform.position = UIManagerScript.identityVec;
			
		}
	}
	
}
