/*
 * Runs the upgrade shop, where coins stored under the PlayerPrefs key Coins buy up to five levels
 * each for the glider, power mask, roller skates, magnet and bike. callEveryFirstTime reloads the
 * balance and levels from PlayerPrefs and redraws the fill bars, cost labels and selection
 * highlight; it runs from Start and whenever UIManagerScript centres the upgrade page. Each item
 * button records the previous selection, tries a purchase in updatePerticularUpgrade, redraws the
 * highlight and message in ActivatePerticular and refreshes the cost labels. A purchase charges
 * coins through updateBalance, lights the next fill bar, raises the level and writes it back to
 * PlayerPrefs.
 */
using UnityEngine;

public class UpgradeManager : MonoBehaviour {
	
	/// <summary>
	/// Set in Start; UIManagerScript calls callEveryFirstTime through it when the upgrade page is
	/// centred.
	/// </summary>
	public static UpgradeManager upgradeManager = null;
	
	/// <summary>
	/// Selection before the current one. ActivatePerticular redraws only when this differs from
	/// current_upgrade, so NONE forces a redraw.
	/// </summary>
	private int previous_upgrade = NONE;
	
	/// <summary>
	/// A purchase is allowed while the level is at most 4, so levels run from 0 to 5.
	/// </summary>
	const int  MAX_UPGRADE = 4;
	
	/// <summary>
	/// Indexed by the current level, so each entry is the price of the next level: level 0 costs
	/// 500 and level 4 costs 2500. Entries 5 and 6 let the labels and ActivatePerticular read a
	/// price at level 5 without going out of range.
	/// </summary>
	int []COST_GENERAL = new int[] {
		500,
		1000,
		1500,
		2000,
		2500,
		2500,
		2500,
	};
	
	const int COST_GLIDER_UPGRAGDE = 100;
	const int COST_URN_UPGRAGDE = 100;
	const int COST_POWER_MASK_UPGRAGDE = 100;
	const int COST_ROLLER_SKATES_UPGRAGDE = 100;
	const int COST_DIAMOND_UPGRAGDE = 100;
	const int COST_MAGNET_UPGRAGDE = 100;
	const int COST_BIKE_UPGRAGDE = 100;
	
	/// <summary>
	/// URN and DIAMOND have buttons but no case in updatePerticularUpgrade, ActivatePerticular or
	/// updateUpgradeRecord.
	/// </summary>
	const int NONE = -1, GLIDER = 0, URN = 1, POWER_MASK = 2, ROLLER_SKATES = 3 ,
		 	  DIAMOND = 4, MAGNET = 5, SUPER_BIKE = 6 ;

	/// <summary>
	/// Selection marker and background highlight for each item; ActivatePerticular lights the
	/// background only when the next level is affordable.
	/// </summary>
	public GameObject GliderSelected,PowerMaskSelected,RollerSkatesSelected,MagnetSelected,BikeSelected;
	public GameObject Glider_BgSelected,PowerMask_BgSelected,RollerSkates_BgSelected,Magnet_BgSelected,Bike_BgSelected;

	private int current_upgrade;
	
	/// <summary>
	/// The counts for glider, power mask, roller skates, magnet and bike are reloaded from
	/// PlayerPrefs in callEveryFirstTime, which Start calls, so these starting values are replaced
	/// before they are shown.
	/// </summary>
	private int UrnUpgradeCnt = 1,PowerMaskUpgradeCnt = 2, RollerSkatesUpgradeCnt = 3 ,
		 	    DiamondUpgradeCnt = 4 , MagnetUpgradeCnt =5 , GliderUpgradeCnt, SuperBikeUpgradeCnt=0;
	
	/// <summary>
	/// Bar i is lit when i is below the item's level. Purchases index the bars by the level before
	/// it rises (0 to 4), so each array needs at least five entries.
	/// </summary>
	public GameObject[] GliderFillBar;
	public GameObject[] PowerMaskFillBar;
	public GameObject[] RollerSkatesFillBar;
	public GameObject[] MagnetFillBar;
	public GameObject[] SuperBikeFillBar;
	
	public UILabel balanceLabel,GliderCostLabel,PowerMaskCostLabel,RollerSkatesCostLabel,MagnetCostLabel,BikeCostLabel,upgradeMessage;
	
	/// <summary>
	/// Cached coin balance; updateBalance reloads it from PlayerPrefs before applying a change.
	/// </summary>
	private int totalBalance;

	// Use this for initialization
	void Start () {
		upgradeManager = this;
		callEveryFirstTime();
	}
	
	public void callEveryFirstTime(){
		// A missing key reads as 0, so a new player starts with 0 coins and every item at level 0,
		// showing a cost of 500.
		totalBalance = PlayerPrefs.GetInt("Coins");
		GliderUpgradeCnt = PlayerPrefs.GetInt("GliderLevel");
		PowerMaskUpgradeCnt = PlayerPrefs.GetInt("PowerMaskLevel");
		RollerSkatesUpgradeCnt = PlayerPrefs.GetInt("RollerSkatesLevel");
		MagnetUpgradeCnt = PlayerPrefs.GetInt("MagnetLevel");
		SuperBikeUpgradeCnt = PlayerPrefs.GetInt("SuperBikeLevel");
		// Glider is selected each time the screen opens.
		current_upgrade = GLIDER;
		// Resetting previous_upgrade to NONE forces ActivatePerticular to redraw the highlight even
		// though glider was already selected.
		previous_upgrade = NONE;
		ActivatePerticular(GLIDER);
		// Labels and bars are redrawn after the highlight; both read the levels loaded above.
		UpdateAllStaticLabels();
		UpdateAllUpgrades();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Writes the in-memory level of the given item, so it must run after the level is incremented,
	/// as updatePerticularUpgrade does.
	/// </summary>
	public void updateUpgradeRecord(int upgradeType){
		switch(upgradeType){
			case GLIDER:
				PlayerPrefs.SetInt("GliderLevel",GliderUpgradeCnt);
				break;
			case POWER_MASK:
				PlayerPrefs.SetInt("PowerMaskLevel",PowerMaskUpgradeCnt);
				break;
			case ROLLER_SKATES:
				PlayerPrefs.SetInt("RollerSkatesLevel",RollerSkatesUpgradeCnt);
				break;
			case MAGNET:
				PlayerPrefs.SetInt("MagnetLevel",MagnetUpgradeCnt);
				break;
			case SUPER_BIKE:
				PlayerPrefs.SetInt("SuperBikeLevel",SuperBikeUpgradeCnt);
				break;
		}
	}
	
	public void UpdateAllStaticLabels(){
		// string.Empty + int turns the number into label text.
		balanceLabel.text = string.Empty+totalBalance;
		// A level above 6 would index past COST_GENERAL; levels raised in this class stop at 5.
		GliderCostLabel.text = string.Empty+COST_GENERAL[GliderUpgradeCnt];
		PowerMaskCostLabel.text = string.Empty+COST_GENERAL[PowerMaskUpgradeCnt];
		RollerSkatesCostLabel.text = string.Empty+COST_GENERAL[RollerSkatesUpgradeCnt];
		MagnetCostLabel.text = string.Empty+COST_GENERAL[MagnetUpgradeCnt];
		BikeCostLabel.text = string.Empty+COST_GENERAL[SuperBikeUpgradeCnt];
	}
	
	/// <summary>
	/// coins is a signed change, negative to spend. It is applied only if the result is not below
	/// zero: 1200 coins with -1000 leaves 200 and saves it, while 800 with -1000 leaves 800 and
	/// saves nothing.
	/// </summary>
	public void updateBalance(int coins){
		totalBalance = PlayerPrefs.GetInt("Coins");
		if((totalBalance+coins) >= 0){
			totalBalance = totalBalance + coins;
			PlayerPrefs.SetInt("Coins",totalBalance);
			// A purchase changes the balance and level, so the highlight and message are redrawn.
			previous_upgrade = NONE;
		}
		// The label shows the reloaded balance even when the change was refused.
		balanceLabel.text = string.Empty+totalBalance;
	}
	
	public void UpdateAllUpgrades(){
		
		// Bar i is on when i is below the level, e.g. level 3 lights bars 0, 1 and 2 and turns the
		// rest off.
		for(int i = 0 ; i < GliderFillBar.Length ; i++){
			if(i < GliderUpgradeCnt){
				GliderFillBar[i].SetActiveRecursively(true);
			}
			else{
				GliderFillBar[i].SetActiveRecursively(false);
			}
		}
				
		for(int i = 0 ; i < PowerMaskFillBar.Length ; i++){
			if(i < PowerMaskUpgradeCnt){
				PowerMaskFillBar[i].SetActiveRecursively(true);
			}
			else{
				PowerMaskFillBar[i].SetActiveRecursively(false);
			}
		}
		
		for(int i = 0 ; i < RollerSkatesFillBar.Length ; i++){
			if(i < RollerSkatesUpgradeCnt){
				RollerSkatesFillBar[i].SetActiveRecursively(true);
			}
			else{
				RollerSkatesFillBar[i].SetActiveRecursively(false);
			}
		}
		
		for(int i = 0 ; i < MagnetFillBar.Length ; i++){
			if(i < MagnetUpgradeCnt){
				MagnetFillBar[i].SetActiveRecursively(true);
			}
			else{
				MagnetFillBar[i].SetActiveRecursively(false);
			}
		}
		
		for(int i = 0 ; i < SuperBikeFillBar.Length ; i++){
			if(i < SuperBikeUpgradeCnt){
				SuperBikeFillBar[i].SetActiveRecursively(true);
			}
			else{
				SuperBikeFillBar[i].SetActiveRecursively(false);
			}
		}
		
	}
	
	/// <summary>
	/// Acts on current_upgrade. Example: glider at level 2 with 1600 coins costs COST_GENERAL[2] =
	/// 1500, leaving 100; bar 2 lights, the level becomes 3 and is saved.
	/// </summary>
	public void updatePerticularUpgrade(){
		switch(current_upgrade)
			{
				case GLIDER:
					// Both the level cap and the cached balance must pass; if either check fails,
					// nothing changes.
					if(GliderUpgradeCnt <=MAX_UPGRADE && totalBalance >= COST_GENERAL[GliderUpgradeCnt])
					{
						javafunctioncall.Set_Flurry_Event(javafunctioncall.GLIDER_UPGRADE);
						// updateBalance also resets previous_upgrade to NONE, so
						// ActivatePerticular redraws after the purchase.
						updateBalance( -COST_GENERAL[GliderUpgradeCnt]);
						// The bar is lit before the increment, so its index is the old level.
						GliderFillBar[GliderUpgradeCnt].SetActiveRecursively(true);
						GliderUpgradeCnt ++ ;
						updateUpgradeRecord(GLIDER);
					}
					break;
					
				case POWER_MASK:
					
					if(PowerMaskUpgradeCnt <= MAX_UPGRADE && totalBalance >= COST_GENERAL[PowerMaskUpgradeCnt])
					{
						javafunctioncall.Set_Flurry_Event(javafunctioncall.POWER_MASK_UPGRADE);
						updateBalance( -COST_GENERAL[PowerMaskUpgradeCnt]);

						PowerMaskFillBar[PowerMaskUpgradeCnt].SetActiveRecursively(true);
						PowerMaskUpgradeCnt ++ ;
						updateUpgradeRecord(POWER_MASK);
					}
					break;
				
				case ROLLER_SKATES:
					if(RollerSkatesUpgradeCnt <=MAX_UPGRADE && totalBalance >= COST_GENERAL[RollerSkatesUpgradeCnt])
					{
						javafunctioncall.Set_Flurry_Event(javafunctioncall.ROLLER_SKATES_UPGRADE);
						updateBalance( -COST_GENERAL[RollerSkatesUpgradeCnt]);

						RollerSkatesFillBar[RollerSkatesUpgradeCnt].SetActiveRecursively(true);
						RollerSkatesUpgradeCnt ++ ;
						updateUpgradeRecord(ROLLER_SKATES);

					}
					break;
				
				case MAGNET:
					if(MagnetUpgradeCnt <=MAX_UPGRADE && totalBalance >= COST_GENERAL[MagnetUpgradeCnt])
					{
						javafunctioncall.Set_Flurry_Event(javafunctioncall.MAGNET_UPGRADE);
						updateBalance( -COST_GENERAL[MagnetUpgradeCnt]);

						MagnetFillBar[MagnetUpgradeCnt].SetActiveRecursively(true);
						MagnetUpgradeCnt ++ ;	
						updateUpgradeRecord(MAGNET);

					}
					break;
				
				case SUPER_BIKE:
					if(SuperBikeUpgradeCnt <=MAX_UPGRADE && totalBalance >= COST_GENERAL[SuperBikeUpgradeCnt])
					{
						javafunctioncall.Set_Flurry_Event(javafunctioncall.BIKE_UPGRADE);

						updateBalance( -COST_GENERAL[SuperBikeUpgradeCnt]);
						SuperBikeFillBar[SuperBikeUpgradeCnt].SetActiveRecursively(true);
						SuperBikeUpgradeCnt ++ ;	
						updateUpgradeRecord(SUPER_BIKE);

					}	
					break;
					
				case NONE:
					break;
			}
	}
	
	
	public void GliderButtonClicked(){
		// previous_upgrade is taken before the purchase so that ActivatePerticular skips the
		// redraw when the same button is tapped again and nothing was bought.
		previous_upgrade = current_upgrade;		
		current_upgrade = GLIDER;
		updatePerticularUpgrade();		
		ActivatePerticular(current_upgrade);
		UpdateAllStaticLabels();
	}
	
	/// <summary>
	/// URN has no purchase or highlight case, so this buys nothing. If the selection changed, every
	/// highlight is turned off and the message is left as it was.
	/// </summary>
	public void UrnButtonClicked(){
		previous_upgrade = current_upgrade;
		current_upgrade = URN;
		updatePerticularUpgrade();
		ActivatePerticular(current_upgrade);
		UpdateAllStaticLabels();
	}
	
	public void PowerMaskButtonClicked(){
		previous_upgrade = current_upgrade;
		current_upgrade = POWER_MASK;
		updatePerticularUpgrade();
		ActivatePerticular(current_upgrade);
		UpdateAllStaticLabels();
	}
	
	public void RollerSkatesButtonClicked(){
		previous_upgrade = current_upgrade;
		current_upgrade = ROLLER_SKATES;
		updatePerticularUpgrade();
		ActivatePerticular(current_upgrade);
		UpdateAllStaticLabels();
	}
	
	/// <summary>
	/// As with the urn button, DIAMOND buys nothing and clears the highlights when the selection
	/// changes.
	/// </summary>
	public void DiamondButtonClicked(){
		previous_upgrade = current_upgrade;
		current_upgrade = DIAMOND;
		updatePerticularUpgrade();
		ActivatePerticular(current_upgrade);
		UpdateAllStaticLabels();
	}
	
	public void MagnetButtonClicked(){
		previous_upgrade = current_upgrade;
		current_upgrade = MAGNET;
		updatePerticularUpgrade();
		ActivatePerticular(current_upgrade);
		UpdateAllStaticLabels();
	}
	
	public void BikeButtonClicked(){
		previous_upgrade = current_upgrade;
		current_upgrade = SUPER_BIKE;
		updatePerticularUpgrade();
		ActivatePerticular(current_upgrade);
		UpdateAllStaticLabels();
	}
	
	/// <summary>
	/// Hiding does not change currentPage, so centring the store records PAGE_UP_GRADE as
	/// previousPage. UIManagerScript then runs both its store ad branch and its store-after-upgrade
	/// full-screen branch.
	/// </summary>
	public void cancelButtonClicked(){
		UIManagerScript.twinPositionToOutOFScreen(UIManagerScript.uiManagerScript.upgradsScreenPrefab);
		UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.storeScreenPrefab);
	}
	
	/// <summary>
	/// Turns off both the marker and the background of all five items before one is lit again.
	/// </summary>
	public void deActivateAll(){
		GliderSelected.SetActiveRecursively(false);
		Glider_BgSelected.SetActiveRecursively(false);
		PowerMaskSelected.SetActiveRecursively(false);
		PowerMask_BgSelected.SetActiveRecursively(false);
		RollerSkatesSelected.SetActiveRecursively(false);
		RollerSkates_BgSelected.SetActiveRecursively(false);
		MagnetSelected.SetActiveRecursively(false);
		Magnet_BgSelected.SetActiveRecursively(false);
		BikeSelected.SetActiveRecursively(false);
		Bike_BgSelected.SetActiveRecursively(false);
	}
	
	
	/**
	 * highlights the selected upgrade and shows its message
	 */
	public void ActivatePerticular(int type) {
		
		// Skips all redraws when the same item is tapped twice with no purchase in between, since
		// the button handlers copy current_upgrade into previous_upgrade first.
		if(current_upgrade == previous_upgrade){
			return;
		}
				
		deActivateAll();
		switch(current_upgrade)
			{
				case GLIDER:
					
					// The marker always lights for the selected item; the background lights only
					// when the next price is affordable.
					GliderSelected.SetActiveRecursively(true);

					// Affordable and below level 5 shows the power-up hint. Level 5 shows "All
					// upgrades purchased!" whether or not it is affordable, and anything else
					// shows "Insufficient balance". At level 5 with 2500 coins or more the
					// background still lights, since COST_GENERAL[5] is 2500.
					if(totalBalance >= COST_GENERAL[GliderUpgradeCnt]){
						Glider_BgSelected.SetActiveRecursively(true);
						if(GliderUpgradeCnt <5){
							upgradeMessage.text = "You can increase the duration of all your power-ups here!";						
						}
						else{
							upgradeMessage.text = "All upgrades purchased!";	
						}
					}
					else if(GliderUpgradeCnt < 5){
						upgradeMessage.text = "Insufficient balance";					
					}
					else{
						upgradeMessage.text = "All upgrades purchased!";
					}
					
					break;
					
				// The remaining cases repeat the glider logic with their own level, marker and
				// background.
				case POWER_MASK:
					
					PowerMaskSelected.SetActiveRecursively(true);
					
					if(totalBalance >= COST_GENERAL[PowerMaskUpgradeCnt]){
						PowerMask_BgSelected.SetActiveRecursively(true);
						if(PowerMaskUpgradeCnt <5){
							upgradeMessage.text = "You can increase the duration of all your power-ups here!";						
						}
						else{
							upgradeMessage.text = "All upgrades purchased!";	
						}
					}
					else if(PowerMaskUpgradeCnt < 5){
						upgradeMessage.text = "Insufficient balance";					
					}
					else{
						upgradeMessage.text = "All upgrades purchased!"; 
					}
					break;
				
				case ROLLER_SKATES:
					

					RollerSkatesSelected.SetActiveRecursively(true);
					
					
					if(totalBalance >= COST_GENERAL[RollerSkatesUpgradeCnt]){
						RollerSkates_BgSelected.SetActiveRecursively(true);
						if(RollerSkatesUpgradeCnt <5){
							upgradeMessage.text = "You can increase the duration of all your power-ups here!";						
						}
						else{
							upgradeMessage.text = "All upgrades purchased!";	
						}
					}
					else if(RollerSkatesUpgradeCnt < 5){
						upgradeMessage.text = "Insufficient balance";					
					}
					else{
						upgradeMessage.text = "All upgrades purchased!"; 
					}
					break;
				
				case MAGNET:
					
					MagnetSelected.SetActiveRecursively(true);
					
					if(totalBalance >= COST_GENERAL[MagnetUpgradeCnt]){
						Magnet_BgSelected.SetActiveRecursively(true);
						if(MagnetUpgradeCnt <5){
							upgradeMessage.text = "You can increase the duration of all your power-ups here!";						
						}
						else{
							upgradeMessage.text = "All upgrades purchased!";	
						}
					}
					else if(MagnetUpgradeCnt < 5){
						upgradeMessage.text = "Insufficient balance";					
					}
					else{
						upgradeMessage.text = "All upgrades purchased!"; 
					}
					break;
				
				case SUPER_BIKE:

					BikeSelected.SetActiveRecursively(true);
					
					if(totalBalance >= COST_GENERAL[SuperBikeUpgradeCnt]){
						Bike_BgSelected.SetActiveRecursively(true);
						if(SuperBikeUpgradeCnt <5){
							upgradeMessage.text = "You can increase the duration of all your power-ups here!";						
						}
						else{
							upgradeMessage.text = "All upgrades purchased!";	
						}
					}
					else if(SuperBikeUpgradeCnt < 5){
						upgradeMessage.text = "Insufficient balance";					
					}
					else{
						upgradeMessage.text = "All upgrades purchased!"; 
					}	
					break;
				case NONE:
					break;
					
			}

	}
	
	public void DeactivatePerticular(int type) {
		
		switch(current_upgrade)
			{
				case GLIDER:
					break;
					
				case URN:
					break;
					
				case POWER_MASK:
					break;
				
				case ROLLER_SKATES:
					break;
					
				case DIAMOND:
					break;
					
				case MAGNET:
					break;
					
				case SUPER_BIKE:	
					break;
					
				case NONE:
					break;
					
			}

	}

}
