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
		// Only the main menu and the result screen are kept; any other page keeps the earlier
		// previousPage.
		if(UIManagerScript.previousPage == UIManagerScript.PAGE_MAIN_MENU){
			previousPage = UIManagerScript.previousPage;
		}
		else if(UIManagerScript.previousPage == UIManagerScript.PAGE_RESULT){
		  	previousPage = UIManagerScript.previousPage;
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
		// If previousPage is neither the main menu nor the result screen, cancel does nothing.
		if(previousPage == UIManagerScript.PAGE_MAIN_MENU){
			UIManagerScript.twinPositionToOutOFScreen(gameObject);
			UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.mainMaenuPrefab);
		}
		else if(previousPage == UIManagerScript.PAGE_RESULT){
			UIManagerScript.twinPositionToOutOFScreen(gameObject);
			UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.resultScreenPrefab);	
		}
	}
}
