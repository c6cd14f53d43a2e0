/*
 * Runs the revive offer shown when the player dies. callEveryFirstTime starts a five-second
 * countdown that ends in triggerFunction, which moves to the result screen. saveMeButtonClicked
 * instead buys a revive with coins and calls continueGame to return to play. OnEnable credits the
 * run's coins to the stored balance and shows the video option, with coinsCredited keeping the
 * same coins from being counted twice. The revive price starts at 500 and doubles after each
 * purchase until resetSaveMeCost restores it.
 */
using UnityEngine;
using System.Collections;

public class SaveMeScreenManager : MonoBehaviour {

	public static SaveMeScreenManager saveMeScreenManager = null;
	
	/// <summary>
	/// Limit on rewarded videos; watchVideoCnt counts button presses and resetSaveMeCost clears it.
	/// </summary>
	int maxWatchVideoCnt = 3;
	public UIPanel clippingPanel;
	public float lastForSeconds;
	public UILabel urnLabel;
	int totalUrn;
	public int watchVideoCnt;
	public UILabel lableOr;
	
	 int saveMeCost = 500;
	float maxBoxWidth = 194.7f;
	
	public GameObject watchVideoBtn;
	public GameObject reviveWithCoinsButton;
	
	public GameObject Sprite_Meena_DashBoard;
	public GameObject Sprite_Rahul_DashBoard;
	
	public UILabel TotalCoinsLable;
	public UILabel SaveMeCostLable;
	public UILabel saveCounter;
	public UILabel insufficentbalance;
	
	int saveMeCostIncFactor;
	// The part of the run's coins already added to the stored balance.
	int coinsCredited;
	
	float startTime;
	float msElapsed;
	public static bool startTimerFlag = false;
	
	admofiUIController admofi;
	/// <summary>
	/// Static, so both counts are shared by every instance and are not cleared by resetSaveMeCost.
	/// </summary>
	static int dmocount=0;
	static int Counter = 0;
	// Use this for initialization
	void Start () {
		saveMeScreenManager = this;
		callEveryFirstTime();
		saveMeCost=500;
		saveMeCostIncFactor = 2;
		admofi = GameObject.Find ("AdmofiAndroidManager").GetComponent<admofiUIController>();
	}
	
	void OnEnable(){
		// OnEnable runs before Start at load, so the ad controller is looked up here too.
		admofi = GameObject.Find ("AdmofiAndroidManager").GetComponent<admofiUIController>();
		// The run's coins not yet credited are added to the stored balance each time this screen
		// is enabled.
		GameScript.totalCoins = PlayerPrefs.GetInt("Coins");
		GameScript.totalCoins += GameScript.currentCoinsCollected - coinsCredited;
		coinsCredited = GameScript.currentCoinsCollected;
		PlayerPrefs.SetInt("Coins", GameScript.totalCoins);
		TotalCoinsLable.text = "Total Coins : "+GameScript.totalCoins.ToString();
		insufficentbalance.enabled=false;
		Debug.Log("video count" + (watchVideoCnt < maxWatchVideoCnt));
		Debug.Log("ad available=="+admofi.isIncentivisedAdReadyAd());
		// The video button and its "or" label appear only when a rewarded ad is ready and fewer
		// than 3 videos were watched.
		if(admofi.isIncentivisedAdReadyAd() && watchVideoCnt < maxWatchVideoCnt){
			Debug.Log ("enable video button=====");
			lableOr.enabled = true;
			watchVideoBtn.SetActive(true);
		}
		else{
			lableOr.enabled = false;
			watchVideoBtn.SetActive(false);
		}
		
	}
	
	public void callEveryFirstTime(){
		
		SaveMeCostLable.text = "" + saveMeCost.ToString();
		
		if(PlayerPrefs.GetInt("Me") == 0){
			Sprite_Rahul_DashBoard.SetActiveRecursively(true);
			Sprite_Meena_DashBoard.SetActiveRecursively(false);
		}
		else{
			Sprite_Rahul_DashBoard.SetActiveRecursively(false);
			Sprite_Meena_DashBoard.SetActiveRecursively(true);
		}
		
		
		StartCoroutine(saveMeCounterCO());
		
		startTime = Time.time;
		startTimerFlag = true;
	}
	
	public void resetSaveMeCost(){
		saveMeCost = 500;
		watchVideoCnt=0;
		coinsCredited = 0;
	}
	
	/**
	 * I moved save me timer to here. This will no longer take time from the main game loop.
	 **/
	IEnumerator saveMeCounterCO(){
		// Shows 5, 4, 3, 2, 1, 0 one second apart, so triggerFunction runs about five seconds
		// after the countdown starts.
		int count = 5;
		saveCounter.text = count.ToString();
		while(true){
		yield return new WaitForSeconds(1.0f);
		count--;		
		saveCounter.text = count.ToString();
		
		if(count <= 0){
			break;
		}
		}
		
		triggerFunction();
	}
	
	
	public void triggerFunction(){
		if(PlayerPrefs.GetInt("Me") == 0) {
			javafunctioncall.Set_Flurry_Event(javafunctioncall.RAHUL_DIE);
		}
		else{
			javafunctioncall.Set_Flurry_Event(javafunctioncall.MEENA_DIE);
		}
 
		admofi = GameObject.Find("AdmofiAndroidManager").GetComponent<admofiUIController>();
		admofi.disablebannerAds();
	UIManagerScript.twinPositionToOutOFScreen(UIManagerScript.uiManagerScript.saveMeScreenPrefab);
	
	// The result labels are filled before the result screen is moved into view.
	ResultScreenManager.resultScreenManager.updateResultScreen();
	UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.resultScreenPrefab);
		
		admofi.showInterestialAd();
		Debug.Log("is splashh ads on saveme====="+admofi.issplashAdReadyAd());
			
			// Post-increment, so the first death posts count 0.
			DMOEventPost.Instance.PostGameActions("result screen","hero dead count"+dmocount++,"","","");
		
		Counter++;
		// Exact match, so the rate-us popup is raised only on the second death result.
		if(Counter==2){
			DMOEventPost.Instance.PostGameActions("rateusshown","in rate us","","","");
			admofi.showHouseAd();
			UIManagerScript.uiManagerScript.generateRateUsPopUp();
		}
			
		

	}
	
	public void saveMeButtonClicked(){
		// Needs a balance strictly above the price. Example: a total of 1200, 300 run coins and a
		// price of 500 leave 0 run coins and a total of 700, and the price becomes 1000.
		if(GameScript.totalCoins > saveMeCost){
			if(GameScript.currentCoinsCollected >= saveMeCost){
			GameScript.currentCoinsCollected -= saveMeCost;
			GameScript.totalCoins -= saveMeCost;	
			}
			else
			{
				GameScript.currentCoinsCollected = 0;
				GameScript.totalCoins -= saveMeCost;	
			}
			// Marks the remaining run coins as credited, so the next OnEnable adds only coins
			// collected after the revive.
			coinsCredited = GameScript.currentCoinsCollected;
			
			//continue the game
			continueGame();
			
			PlayerPrefs.SetInt("Coins", GameScript.totalCoins);
			
			saveMeCost *= saveMeCostIncFactor;
			SaveMeCostLable.text = "" + saveMeCost.ToString();	
			
			} else 
		{
			insufficentbalance.enabled=true;
		}

	}
	

	public void watchVideoButtonClicked(){
		// Counted when pressed, before the ad is requested.
		watchVideoCnt++;
		admofi.showIncentivisedAd();
	}
	
	public void continueGame(){

		UIManagerScript.twinPositionToOutOFScreen(UIManagerScript.uiManagerScript.saveMeScreenPrefab);
		
		UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.guiButtonsPrefab);
		UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.hudPrefab);
		
		// Lets PlayerController resume the run; the music goes back to half volume.
		PlayerController.revive = true;
		CameraScript.audioSource.volume = 0.5f;
	}
}
