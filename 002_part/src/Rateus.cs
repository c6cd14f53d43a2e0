/*
 * Drives a rate-us popup. Start publishes the instance through the static rateus field, and
 * callEveryFirstTime shows one of two character sprites. Both buttons slide the popup off screen
 * and bring the result screen to the centre; the OK button first opens the store page.
 */
using UnityEngine;

public class Rateus : MonoBehaviour
{
	public static Rateus rateus;
	public GameObject Sprite_Meena_DashBoard;
	public GameObject Sprite_Rahul_DashBoard;
	// Use this for initialization
	void Start ()
	{
		rateus = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void callEveryFirstTime()
	{
		Debug.Log("in rateus===========");
		// A stored Me of 0, or no stored value, shows Rahul; any other value shows Meena.
		if(PlayerPrefs.GetInt("Me")==0)
		{
			Sprite_Rahul_DashBoard.SetActiveRecursively(true);
			Sprite_Meena_DashBoard.SetActiveRecursively(false);
		}
		else
		{
			Sprite_Rahul_DashBoard.SetActiveRecursively(false);
			Sprite_Meena_DashBoard.SetActiveRecursively(true);
		}
	}
	public void cancelButtonClicked()
	{
		UIManagerScript.twinPositionToOutOFScreen (this.gameObject);
		UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.resultScreenPrefab);
	}
	public void okButtonClicked()
	{
		try
		{
			// If opening the market link throws, the web store page is opened instead.
			Application.OpenURL("market://details?id=com.Brivilia.ChennaiExpressEscapeFromRameshwaram");
		}
		catch(System.Exception)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.Brivilia.ChennaiExpressEscapeFromRameshwaram&hl=en");
		}
		UIManagerScript.twinPositionToOutOFScreen (this.gameObject);
		UIManagerScript.twinPositionToCenterOFScreen (UIManagerScript.uiManagerScript.resultScreenPrefab);
	}
}
