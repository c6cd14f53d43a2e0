/*
 * Holds the integer codes and event-name strings used for ad networks, ad types, ad classes and
 * placements. It also holds AD_MAPPING, a table from each network id to its ad type. The placement
 * values 0–5 are the same as those in AdsUpdateURL. The class keeps six AdsUpdateURL references as
 * fields. Its static members expose display, unload, position, event and force-update entry points
 * taking these codes.
 */
using UnityEngine;
using System.Collections;
public class javafunctioncall : MonoBehaviour {
	
	// Banner ids.
	 public const int ADMOB			= 1;
	 /// <summary>
	 /// Banner ids 1–6 and full-screen ids 7–10 share one numbering, so each id is a distinct key
	 /// in AD_MAPPING.
	 /// </summary>
	 public const int FLURRY	   	= 2;
	 public const int INMOBI_BANNER	= 3;
	 public const int TAPJOY_BANNER	= 4;
	 //Added for admob DFP Banner
	 public const int ADMOB_DFP_BANNER = 5;
	 public const int ADMOB_SIMPLE  = 6;
	 
	 // FullScreen ids
	 public const int INMOBI_FULL   = 7;
	 public const int ADMOB_FULL    = 8;
	 public const int FLURRY_FULL   = 9;
	 public const int ADMOB_BANNER   = 10;
	 
	//ad_types
	public const int AD_TYPE_BANNER_ADMOB = 0;
	/// <summary>
	/// These ad type codes are the values stored in AD_MAPPING.
	/// </summary>
	public const int AD_TYPE_FULL_ADMOB = 1;
	public const int AD_TYPE_FULL_PROMO = 2;
	public const int AD_TYPE_FULL_FLURRY = 3;
	public const int AD_TYPE_OTHER_ALERT_BOX = 4;
	public const int AD_TYPE_BANNER_INMOBI = 5;
	public const int AD_TYPE_FULL_INMOBI = 6;
	public const int AD_TYPE_OTHERS_CHK_FR_UPDATE = 7;
	// ad_class
	public const int AD_CLASS_FULSCREEN = 0;
	public const int AD_CLASS_BANNER = 1;
	public const int AD_CLASS_OTHERS = 2;

	//Extra Parameter used for add network call.
	public const int PAUSE_MAIN_MENU = 0;
	/// <summary>
	/// Same values as the AdsUpdateURL constants, so a placement index means the same thing in both
	/// classes and in AdsUpdateURL.adNetworkId.
	/// </summary>
	public const int LIFE_LOST = 1;
	public const int IN_GAME = 2;
	public const int STORE_MENU = 3;
	public const int OTHER_MENU = 4;
	public const int FLURRY_FULLSCREEN = 5;


    private AdsUpdateURL inner1;
    private AdsUpdateURL inner2;
    private AdsUpdateURL inner3;
    private AdsUpdateURL inner4;
    private AdsUpdateURL inner5;
    private AdsUpdateURL inner6;

	public int screen_height;
	
	/// <summary>
	/// Keys and values are boxed ints, so a lookup needs a cast. AD_MAPPING[INMOBI_FULL], which is
	/// 7, gives AD_TYPE_FULL_INMOBI, which is 6. Four AdMob banner ids share AD_TYPE_BANNER_ADMOB.
	/// FLURRY (2) and TAPJOY_BANNER (4) have no entry, so the Hashtable indexer returns null for
	/// them.
	/// </summary>
	public static Hashtable AD_MAPPING = new Hashtable{ {ADMOB, AD_TYPE_BANNER_ADMOB}, {ADMOB_DFP_BANNER, AD_TYPE_BANNER_ADMOB}, {ADMOB_SIMPLE, AD_TYPE_BANNER_ADMOB}, {ADMOB_BANNER, AD_TYPE_BANNER_ADMOB},
		{INMOBI_BANNER, AD_TYPE_BANNER_INMOBI}, {INMOBI_FULL, AD_TYPE_FULL_INMOBI}, {ADMOB_FULL, AD_TYPE_FULL_ADMOB}, {FLURRY_FULL, AD_TYPE_FULL_FLURRY} };

	string[] array = new string[2]; 

	/// <summary>
	/// These are static but not const, so they can be reassigned at run time. Each one starts out
	/// equal to its own field name.
	/// </summary>
	public static string START_EVENT = "START_EVENT";
    public static string HOME_EVENT  = "HOME_EVENT";
    public static string EXIT_EVENT  = "EXIT_EVENT";

	public static string POWER_MASK_PURCHASE = "POWER_MASK_PURCHASE";
	public static string BIKE_PURCHASE       = "BIKE_PURCHASE";
	public static string URN_PURCHASE        = "URN_PURCHASE";
	 
	public static string POWER_MASK_USE      = "POWER_MASK_USE";
	public static string BIKE_USE            = "BIKE_USE";
	public static string URN_USE             = "URN_USE";
	
	public static string PLAYER_DIE          = "PLAYER_DIE";
	
	public static string POWER_MASK_UPGRADE      = "POWER_MASK_UPGRADE";
	public static string BIKE_UPGRADE            = "BIKE_UPGRADE";
	public static string MAGNET_UPGRADE          = "MAGNET_UPGRADE";
	public static string ROLLER_SKATES_UPGRADE   = "ROLLER_SKATES_UPGRADE";
	public static string GLIDER_UPGRADE          = "GLIDER_UPGRADE";
	
	public static string GAME_PLAY_EVENT             = "GAME_PLAY_EVENT";
	
	public static string RAHUL_DIE                   = "RAHUL_DIE";
	public static string MEENA_DIE                   = "MEENA_DIE";

	// Use this for initialization
	void Start () 
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
		}
	}

	//Flury 
    public static void Display_LoadFlurry ()
    {

    }
	//AdMob 
    public static void Display_LoadAdMobBanner ()
    {

    }
	
	//AdMob FullScreen 
    public static void Display_LoadAdMobBanner_FullScreen ()
    {
    }

	//Promo Ad 
    public static void Display_LoadPromo ()
    {

    }
	//Unload All ads.
    public static void Display_UnLoadBannerAd ()
    {

    }

    public static void Display_AlertBox ()
    {

    }

	//inmob
    public static void Display_LoadInMobBanner ()
    {
    }
	//Inmobi
    public static void Display_LoadInMobBanner_FullScreen ()
    {
   }
	//Unload Inmob
    public static void Display_UnLoadInmob ()
    {
    }

	//Check For Force Update.
    public static void Check_Force_Update ()
    {
    }
	
    public static void ChangeToNewPosition (int left, int top, int right, int bottom)
	{

    }
	
	public static void Set_Flurry_Event(string str) {
       
    }

    public static void LoadAdAcordingToNetworkValue (int classTypeP, int adTypeP)
    {
      
    }
	
}
