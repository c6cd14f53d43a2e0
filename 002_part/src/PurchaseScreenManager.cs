/*
 * Runs the store's purchase screen. It loads the coin balance and item counts from PlayerPrefs and
 * lets the player pick an item; on buy it deducts the cost, raises that item's saved count and
 * logs an event via javafunctioncall.Set_Flurry_Event. button_selected links the steps: the click
 * methods set it, updateDescriptionBoard shows its text, count and cost, and updateBalance uses it
 * to pick the count to raise. The buy button is swapped for a greyed one whenever the cached
 * balance is below the selected item's cost.
 */
using UnityEngine;

public class PurchaseScreenManager : MonoBehaviour {

	public static PurchaseScreenManager purchaseManager;
	public GameObject buyDeselect, buyButton, powerMaskSelected, bikeSelected, descriptionObject, costObject, countObject;
	/// <summary>
	/// Owned count of each item, mirrored in the PlayerPrefs keys PowerMaskCnt, SuperBikeCnt and
	/// UrnCnt.
	/// </summary>
	private int Power_Mask_cnt, Bike_cnt , Urn_cnt;
	private UILabel descriptionLabel;
	private UILabel costLabel, countLabel;
	public UILabel balanceLabel;

	/// <summary>
	/// Item on display; it stays NONE until callEveryFirstTime picks the mask.
	/// </summary>
	private int button_selected = NONE;
	public const int NONE = -1, FACE_MASK = 0, BIKE = 1, URN = 2;
	private const int Cost_PowerMask = 1000, Cost_Bike = 2000, Cost_Urn = 800;


	private const string Dis_Str_PowerMask ="Harness the power of the magic mask and nothing will stand in your way!";
	private const string Dis_Str_Bike ="Travel in style and satiate your need for speed. Watch out for pesky obstacles though!";
	private const string Dis_Str_Urn ="This magical artifact will grant you the power of resurrection. But use it sparingly for each Urn can be used only once!";
	/// <summary>
	/// Cached coin balance used by the buy-button checks; updateBalance reloads it from PlayerPrefs
	/// before changing it.
	/// </summary>
	private int totalBalance;

	// Use this for initialization
	void Start () {
		purchaseManager = this;
		callEveryFirstTime ();
	}

	public void callEveryFirstTime () {
		totalBalance = PlayerPrefs.GetInt ("Coins") ;
		balanceLabel.text = string.Empty + totalBalance;
		Power_Mask_cnt = PlayerPrefs.GetInt ("PowerMaskCnt");
		Bike_cnt = PlayerPrefs.GetInt ("SuperBikeCnt");
		Urn_cnt = PlayerPrefs.GetInt("UrnCnt");
		button_selected = FACE_MASK;
		powerMaskSelected.SetActiveRecursively (true);
		bikeSelected.SetActiveRecursively (false);
		if (totalBalance < Cost_PowerMask) {
			buyDeselect.SetActiveRecursively (true);
			buyButton.SetActiveRecursively (false);
		}else {
			buyDeselect.SetActiveRecursively (false);
			buyButton.SetActiveRecursively (true);
		}
		// The labels are fetched before updateDescriptionBoard, which writes to them.
		descriptionLabel = descriptionObject.GetComponent <UILabel> ();
		costLabel = costObject.GetComponent <UILabel> ();
		countLabel = countObject.GetComponent <UILabel> ();
		updateDescriptionBoard ();
	}

	/// <summary>
	/// Adds coins (negative for a purchase) only if the result stays at or above 0, then counts one
	/// more of the selected item. For example, 1500 with -1000 saves 500 and raises the mask count,
	/// while 900 with -1000 changes nothing and only redraws the balance.
	/// </summary>
	public void updateBalance (int coins) {
		totalBalance = PlayerPrefs.GetInt ("Coins") ;
		if((totalBalance + coins) >= 0)
		{
			totalBalance += coins;
			PlayerPrefs.SetInt ("Coins", totalBalance);
			switch (button_selected) {
			case FACE_MASK: javafunctioncall.Set_Flurry_Event(javafunctioncall.POWER_MASK_PURCHASE);Power_Mask_cnt++;
														PlayerPrefs.SetInt("PowerMaskCnt",Power_Mask_cnt); countLabel.text = "Count:"+Power_Mask_cnt;break;
			case BIKE: javafunctioncall.Set_Flurry_Event(javafunctioncall.BIKE_PURCHASE);Bike_cnt++;
												PlayerPrefs.SetInt("SuperBikeCnt",Bike_cnt);countLabel.text = "Count:"+Bike_cnt;break;
			case URN: javafunctioncall.Set_Flurry_Event(javafunctioncall.URN_PURCHASE);Urn_cnt++;PlayerPrefs.SetInt("UrnCnt",Urn_cnt);countLabel.text = "Count:"+Urn_cnt;break;
			}
		}
		balanceLabel.text = string.Empty + totalBalance;
	}
	

	// Update is called once per frame
	void Update () {
	
	}

	public void powerMaskClicked () {
		button_selected = FACE_MASK;
		powerMaskSelected.SetActiveRecursively (true);
		bikeSelected.SetActiveRecursively (false);
		updateDescriptionBoard ();
		// Uses the cached balance, so the buy state reflects the last load or purchase.
		if (totalBalance < Cost_PowerMask) {
			buyDeselect.SetActiveRecursively (true);
			buyButton.SetActiveRecursively (false);
		}else {
			buyDeselect.SetActiveRecursively (false);
			buyButton.SetActiveRecursively (true);
		}
	}

	public void urnClicked (){

	}

	public void bikeClicked () {
		button_selected = BIKE;
		powerMaskSelected.SetActiveRecursively(false);
		bikeSelected.SetActiveRecursively (true);
		updateDescriptionBoard ();
		if (totalBalance < Cost_Bike) {
			buyDeselect.SetActiveRecursively (true);
			buyButton.SetActiveRecursively (false);
		}else {
			buyDeselect.SetActiveRecursively (false);
			buyButton.SetActiveRecursively (true);
		}
	}

	
	public void cancelButtonClicked () {
		UIManagerScript.twinPositionToOutOFScreen (gameObject);
		UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.storeScreenPrefab);
	}

	public void buyButtonClicked () {
		if (button_selected == FACE_MASK) {
			updateBalance (-Cost_PowerMask);
			// Re-checks after buying: 1500 falls to 500, which is under 1000, so the greyed buy
			// button shows.
			if (totalBalance < Cost_PowerMask) {
				buyDeselect.SetActiveRecursively (true);
				buyButton.SetActiveRecursively (false);
			}else {
				buyDeselect.SetActiveRecursively (false);
				buyButton.SetActiveRecursively (true);
			}
		}
		else if (button_selected == BIKE) {
			updateBalance (-Cost_Bike);
			if (totalBalance < Cost_Bike) {
				buyDeselect.SetActiveRecursively (true);
				buyButton.SetActiveRecursively (false);
			}else {
				buyDeselect.SetActiveRecursively (false);
				buyButton.SetActiveRecursively (true);
			}

		}else if (button_selected == URN){
		}
	}

	public void updateDescriptionBoard () {
		if (button_selected == FACE_MASK) {
			countLabel.text = "Count:"+Power_Mask_cnt;
			descriptionLabel.text = Dis_Str_PowerMask;
			costLabel.text = "Cost:"+Cost_PowerMask+" coins";
		} 
		else if (button_selected == BIKE) {
			countLabel.text = "Count:"+Bike_cnt;
			descriptionLabel.text = Dis_Str_Bike;
			costLabel.text = "Cost:"+Cost_Bike+" coins";
		}else if (button_selected == URN){
			countLabel.text = "Count:"+Urn_cnt;
			descriptionLabel.text = Dis_Str_Urn;
			costLabel.text = "Cost:"+Cost_Urn+" coins";
		}else if (button_selected == NONE) {
			descriptionLabel.text = Dis_Str_PowerMask;
			costLabel.text = string.Empty+Cost_PowerMask;
		}
	}
}
