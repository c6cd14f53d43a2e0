/*
 * Drives Android ad units from a Unity component. Start registers listeners and the unit IDs with
 * the AdmofiAndroid bridge, subscribes handlers to AdmofiAndroidManager's static events, then
 * requests each full-screen unit. Callbacks carry a unit ID string, which the handlers match
 * against the unit fields to set per-unit Ready and Available flags that the public query methods
 * return. Show and request methods pass the matching ID back to the bridge. A wallet transaction
 * on the incentivised unit can resume the game through SaveMeScreenManager.
 */
using UnityEngine;

public class admofiUIController : MonoBehaviour
{

  /// <summary>
  /// OnAdReady sets the Ready flags and OnAdAvailable sets the Available flags; the only reset here
  /// is the incentivised Ready flag after a wallet transaction.
  /// </summary>
  private bool InterestialAdReady = false;
  private bool SplashAdReady = false;
  private bool HouseAdReady = false;
  private bool isIncentivisedAdReady = false;
  private bool InterestialAdAvailable = false;
  private bool SplashAdAvailable = false;
  private bool HouseAdAvailable = false;
  private bool isIncentivisedAdAvailable = false;


  /// <summary>
  /// Each ID is both the key sent to the bridge and the value compared with callback IDs, so these
  /// strings must differ; equal values would make the if-else chains credit only the first matching
  /// unit.
  /// </summary>
  private string splashAd = "YOUR_SPLASH_AD_UNIT_ID";
  private string bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
  private string Housead_seconddeath = "YOUR_HOUSE_AD_UNIT_ID";
  private string _interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
  private string _incentiviseAdUnitId = "YOUR_INCENTIVISED_AD_UNIT_ID";



  public bool isIncentivisedAdReadyAd()
  {
    Debug.Log("AdmofiAndroid: videoReadyAd" + isIncentivisedAdReady);
    return isIncentivisedAdReady;
  }

  public bool isInterestialAdReadyAd()
  {
    return InterestialAdReady;
  }

  public bool issplashAdReadyAd()
  {
    return SplashAdReady;
  }

  public bool isInterestialAdAvailableAd()
  {
    return InterestialAdAvailable;
  }

  public bool isIncentivisedAdAvailableAd()
  {
    return isIncentivisedAdAvailable;
  }





  void Start()
  {
    new AdmofiAndroidManager();
    new AdmofiAndroid();
    AdmofiAndroid.assignListeners();
    // Joined comma-separated in the order banner, house, splash, interstitial, incentivised.
    AdmofiAndroid.assignAppIDs(bannerAdUnitId + "," + Housead_seconddeath + "," + splashAd + "," + _interstitialAdUnitId + "," + _incentiviseAdUnitId);


    // Handlers are attached before the requests below so callbacks raised by those requests reach
    // them; OnDestroy removes all four because static subscriptions keep a reference to this
    // instance.
    AdmofiAndroidManager.updateOnReady += OnAdReady;
    AdmofiAndroidManager.updateOnLoad += OnAdAvailable;
    AdmofiAndroidManager.updateOnCompl += OnAdCompleted;
    AdmofiAndroidManager.updateOnAdmWalletTransactionSuccess += OnTansactionSuccess;

    Debug.Log("in ads== request");
    // Splash and house units use the interstitial request path too, differing only by ID.
    AdmofiAndroid.requestInterstitalAd(_interstitialAdUnitId);
    AdmofiAndroid.requestInterstitalAd(splashAd);
    AdmofiAndroid.requestInterstitalAd(Housead_seconddeath);
    AdmofiAndroid.requestIncentiviseAd(_incentiviseAdUnitId);
  }





  public void showSplashAd()
  {
    Debug.Log("in ads=== splash ad");
    // No ready flag is checked here; callers can consult issplashAdReadyAd first.
    AdmofiAndroid.showInterstitalAd(splashAd);

  }

  public void showInterestialAd()
  {
    AdmofiAndroid.showInterstitalAd(_interstitialAdUnitId);
  }

  public void showHouseAd()
  {
    Debug.Log("house ad");
    AdmofiAndroid.showInterstitalAd(Housead_seconddeath);

  }

  public void showIncentivisedAd()
  {
    Debug.Log("incentive ad");
    AdmofiAndroid.showIncentiviseAd(_incentiviseAdUnitId);
  }













  public void requestInterestialAd()
  {
    AdmofiAndroid.requestInterstitalAd(_interstitialAdUnitId);
  }

  public void requestSplashAd()
  {
    Debug.Log("splash ad requestSplashAd");
    AdmofiAndroid.requestInterstitalAd(splashAd);
  }


  public void requestHouseAds()
  {

    AdmofiAndroid.requestInterstitalAd(Housead_seconddeath);

  }

  public void requestIncentivizedAds()
  {

    AdmofiAndroid.requestIncentiviseAd(_incentiviseAdUnitId);
  }





  /// <summary>
  /// An ID matching no unit, such as the banner ID, changes no flag.
  /// </summary>
  void OnAdReady(string appid)
  {
    Debug.Log("AdmofiAndroid: OnAdReady");
    if (appid.Equals(_interstitialAdUnitId))
    {
      InterestialAdReady = true;
      Debug.Log("AdmofiAndroid: OnAdReady   111 " );
    }
    else if (appid.Equals(splashAd))
    {
      SplashAdReady = true;
      Debug.Log("AdmofiAndroid: OnAdReady   111 ");
    }
    else if (appid.Equals(Housead_seconddeath))
    {
      HouseAdReady = true;
      Debug.Log("AdmofiAndroid: OnAdReady   111 ");
    }
    else if (appid.Equals(_incentiviseAdUnitId))
    {
      isIncentivisedAdReady = true;
      Debug.Log("AdmofiAndroid: OnAdReady  video");
    }
  }



  /// <summary>
  /// Wired to updateOnLoad, so these *Available flags are set when an ad has loaded for a unit.
  /// </summary>
  void OnAdAvailable(string appid)
  {
    Debug.Log("AdmofiAndroid: OnAdAvailable");
    if (appid.Equals(_interstitialAdUnitId))
    {
      Debug.Log("AdmofiAndroid: OnAdAvailable   1" );
      InterestialAdAvailable = true;

    }
    else if (appid.Equals(splashAd))
    {
      SplashAdAvailable = true;
      Debug.Log("AdmofiAndroid: OnAdReady   111 ");
    }
    else if (appid.Equals(Housead_seconddeath))
    {
      HouseAdAvailable = true;
      Debug.Log("AdmofiAndroid: OnAdReady   111 ");
    }
    else if (appid.Equals(_incentiviseAdUnitId))
    {
      isIncentivisedAdAvailable = true;
      Debug.Log("AdmofiAndroid: OnAdAvailable video");
    }
  }

  /// <summary>
  /// Completion callbacks are received but change no state.
  /// </summary>
  void OnAdCompleted(string appid)
  {
  }

  void OnDestroy()
  {
    AdmofiAndroidManager.updateOnReady -= OnAdReady;
    AdmofiAndroidManager.updateOnLoad -= OnAdAvailable;
    AdmofiAndroidManager.updateOnCompl -= OnAdCompleted;
    AdmofiAndroidManager.updateOnAdmWalletTransactionSuccess -= OnTansactionSuccess;
  }

  void OnTansactionSuccess(string appID, string amount)
  {

    Debug.Log("AdmofiAndroid: OnTansactionSuccess");
    // Only the incentivised unit counts and the amount is ignored; clearing the flag makes
    // isIncentivisedAdReadyAd return false until OnAdReady fires again for that unit.
    if (appID.Equals(_incentiviseAdUnitId))
    {
      isIncentivisedAdReady = false;
      // Play resumes only while the save-me screen is active and enabled.
      if (SaveMeScreenManager.saveMeScreenManager.isActiveAndEnabled)
        SaveMeScreenManager.saveMeScreenManager.continueGame();
    }
  }
  public void disablebannerAds()
  {
    AdmofiAndroid.destroyBanner(bannerAdUnitId);
    Debug.Log("banner ads=====destroy "   );
  }
  public void enablebannerAds()
  {
    Debug.Log("banner ads=====create");   
    // Enable and disable both address bannerAdUnitId, placed at bottom centre.
    AdmofiAndroid.createBanner(bannerAdUnitId, AdmofiAdPlacement.BottomCenter);
  }
}
