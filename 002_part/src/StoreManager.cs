using UnityEngine;

/// <summary>
/// Store page. It remembers which screen opened it so that cancel can return there.
/// </summary>
public class StoreManager : MonoBehaviour {

	int previousPage;
	
	public static StoreManager storeManager;
	// Use this for initialization	
	void Start (){
		storeManager = this;
		callEveryFirstTime();
	}
	
	public void callEveryFirstTime(){
		// 4 means the main menu and 8 means the result screen. Any other value keeps the earlier
		// previousPage.
		if(UIManagerScript.previousPage == 4){
			previousPage = UIManagerScript.previousPage;// 4 for mainmenu 8 for resultScreen
		}
		else if(UIManagerScript.previousPage == 8){
		  	previousPage = UIManagerScript.previousPage;// 4 for mainmenu 8 for resultScreen
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void upgradesButtonClicked(){
		UIManagerScript.twinPositionToOutOFScreen(gameObject);
		UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.upgradsScreenPrefab);
	}
	
	public void purchaseButtonClicked(){
		UIManagerScript.twinPositionToOutOFScreen(gameObject);
		UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.purchaseScreenPrefab);
	}
	
	public void cancelButtonClicked(){
		// If previousPage is neither 4 nor 8, cancel does nothing.
		if(previousPage == 4){
			UIManagerScript.twinPositionToOutOFScreen(gameObject);
			UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.mainMaenuPrefab);
		}
		else if(previousPage == 8){
			UIManagerScript.twinPositionToOutOFScreen(gameObject);
			UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.resultScreenPrefab);	
		}
	}
}
