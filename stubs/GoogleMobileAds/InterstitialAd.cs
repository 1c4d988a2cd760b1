// Stand-in for the Google Mobile Ads plug-in's interstitial: it loads at once; Show prints that an
// ad was shown, then raises Opened, Closing and Closed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

  public class InterstitialAd {
    private readonly string adUnitId;
    private bool loaded;

    public event EventHandler<EventArgs> AdLoaded;
    public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
    public event EventHandler<EventArgs> AdOpened;
    public event EventHandler<EventArgs> AdClosing;
    public event EventHandler<EventArgs> AdClosed;
    public event EventHandler<EventArgs> AdLeftApplication;

    public InterstitialAd(string adUnitId) {
      this.adUnitId = adUnitId;
    }

    public void LoadAd(AdRequest request) {
      loaded = true;
      AdLoaded?.Invoke(this, EventArgs.Empty);
    }

    public bool IsLoaded() {
      return loaded;
    }

    // An interstitial shows once; a new one must be loaded for the next.
    public void Show() {
      if (!loaded) {
        return;
      }
      loaded = false;
      Debug.Log("[ads] interstitial shown: " + adUnitId);
      AdOpened?.Invoke(this, EventArgs.Empty);
      AdClosing?.Invoke(this, EventArgs.Empty);
      AdClosed?.Invoke(this, EventArgs.Empty);
    }

    // Releases the ad: it is not shown any more.
    public void Destroy() {
      loaded = false;
    }
  }

  public class AdFailedToLoadEventArgs : EventArgs {
    public string Message { get; set; }
  }
}
