// Stand-in for the Google Mobile Ads plug-in's banner: Show and Hide each print one line.
using UnityEngine;

namespace GoogleMobileAds.Api {

  public class BannerView {
    private readonly string adUnitId;
    private readonly AdPosition position;

    public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
      this.adUnitId = adUnitId;
      this.position = position;
    }

    public void LoadAd(AdRequest request) {
    }

    public void Show() {
      Debug.Log("[ads] banner shown: " + adUnitId + " (" + position + ")");
    }

    public void Hide() {
      Debug.Log("[ads] banner hidden: " + adUnitId);
    }
  }

  public class AdSize {
    public static readonly AdSize Banner = new AdSize();

    private AdSize() {
    }
  }

  public enum AdPosition {
    Bottom
  }
}
