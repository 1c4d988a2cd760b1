/*
 * Loads an AdMob interstitial at start except on Japanese-language devices, and on a tap shows it
 * if it has loaded. Every tap path subtracts 10 from userData.data.nextGhostCommingTime and clears
 * Main.AdsFlg. No ad is shown when Main.AppInfo.dispad is not 1 or UserData.purchaseHistory()
 * returns true. After each close the ad is destroyed and a new one is requested, so one can be
 * ready for the next tap. The other handlers only log.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class OnClickAds : MonoBehaviour {

  private InterstitialAd admobAd;
  // Admob
  private const string ADMOB_UNIT_A = "ca-app-pub-0000000000000000/0000000000";

  private const string ADMOB_UNIT_I = "ca-app-pub-0000000000000000/1111111111";

  // Use this for initialization
  void Start () {
    if(Application.systemLanguage == SystemLanguage.Japanese){
      return;
    }

    loadAdmob();
  }
	
  // Update is called once per frame
  void Update () {
	
  }

  public void OnClick() {
    UserData userData = UserData.instance;
    // dispad is checked before the purchase history, and either one skips the ad.
    if (Main.AppInfo.dispad != 1) {
      userData.data.nextGhostCommingTime -= 10L;
      Main.AdsFlg = false;
      return;
    } else if (UserData.purchaseHistory()) {
      userData.data.nextGhostCommingTime -= 10L;
      Main.AdsFlg = false;
      return;      
    }

    // On Japanese devices no ad was loaded, so the tap only shortens the timer.
    if(Application.systemLanguage == SystemLanguage.Japanese){
      userData.data.nextGhostCommingTime -= 10L;
      Main.AdsFlg = false;
      return;
    }
    
    // If the ad has not finished loading, the tap still shortens the timer but shows nothing.
    if(admobAd.IsLoaded()) {
      admobAd.Show();
	}
    userData.data.nextGhostCommingTime -= 10L;
    Main.AdsFlg = false;
  }
  
  void loadAdmob(){

    // Handlers are attached before LoadAd, so they are in place for this request's load events.
    admobAd = new InterstitialAd(ADMOB_UNIT_A);
    admobAd.AdLoaded += HandleInterstitialLoaded;
    admobAd.AdFailedToLoad += HandleInterstitialFailedToLoad;
    admobAd.AdOpened += HandleInterstitialOpened;
    admobAd.AdClosing += HandleInterstitialClosing;
    admobAd.AdClosed += HandleInterstitialClosed;
    admobAd.AdLeftApplication += HandleInterstitialLeftApplication;

    // Create an empty ad request.
    AdRequest request = new AdRequest.Builder()
      .Build();
    
    admobAd.LoadAd(request);
  }

  public void HandleInterstitialLoaded(object sender, EventArgs args)
  {
    print("HandleInterstitialLoaded event received.");
  }

  public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
  {
    print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
  }

  public void HandleInterstitialOpened(object sender, EventArgs args)
  {
    print("HandleInterstitialOpened event received");
  }
  
  void HandleInterstitialClosing(object sender, EventArgs args)
  {
    print("HandleInterstitialClosing event received");
  }

  public void HandleInterstitialClosed(object sender, EventArgs args)
  {
    print("HandleInterstitialClosed event received");
	// An interstitial can be shown only once, so it is released and a new one is requested after
	// each close.
	admobAd.Destroy();
	loadAdmob();
  }

  public void HandleInterstitialLeftApplication(object sender, EventArgs args)
  {
    print("HandleInterstitialLeftApplication event received");
  }
}
