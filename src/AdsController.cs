using UnityEngine;
using System;
using System.Collections;
using GoogleMobileAds.Api;

/// <summary>
/// The banner at the bottom of the room and the interstitial after a death. Ads are shown only
/// while the server's info says dispad 1 and nothing has been bought.
/// </summary>
public class AdsController : MonoBehaviour {
	public static AdsController instance;

	// Set when the heroine dies in free play; the next Update shows an interstitial and clears it.
	public bool needShowInterstitial;

	private const string ADMOB_UNIT_BANNER = "ca-app-pub-0000000000000000/2222222222";
	private const string ADMOB_UNIT_INTERSTITIAL = "ca-app-pub-0000000000000000/0000000000";

	private BannerView bannerView;
	private bool bannerShown;
	private InterstitialAd interstitial;

	void Awake () {
		instance = this;
	}

	void Start () {
		loadInterstitial();
	}

	void Update () {
		if (needShowInterstitial) {
			if (adsAllowed() && interstitial.IsLoaded()) {
				interstitial.Show();
			}
			needShowInterstitial = false;
		}
	}

	/// <summary>
	/// Called every second in free play, so it does nothing while the banner is already shown. The
	/// banner is made and loaded on the first show.
	/// </summary>
	public void bunnerShow() {
		if (!adsAllowed()) {
			bunnerHide();
			return;
		}
		if (bannerShown) {
			return;
		}
		if (bannerView == null) {
			bannerView = new BannerView(ADMOB_UNIT_BANNER, AdSize.Banner, AdPosition.Bottom);
			bannerView.LoadAd(new AdRequest.Builder().Build());
		}
		bannerView.Show();
		bannerShown = true;
	}

	public void bunnerHide() {
		if (!bannerShown) {
			return;
		}
		bannerView.Hide();
		bannerShown = false;
	}

	// Main.AppInfo is null, or dispad 0, until the server's info has come.
	private bool adsAllowed() {
		return Main.AppInfo != null && Main.AppInfo.dispad == 1 && !UserData.purchaseHistory();
	}

	// An interstitial can be shown only once, so it is released and a new one is loaded after each close.
	private void loadInterstitial() {
		interstitial = new InterstitialAd(ADMOB_UNIT_INTERSTITIAL);
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void HandleInterstitialClosed(object sender, EventArgs args) {
		interstitial.Destroy();
		loadInterstitial();
	}
}
