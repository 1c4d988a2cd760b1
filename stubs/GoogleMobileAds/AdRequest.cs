// Stand-in for the Google Mobile Ads plug-in's ad request: an empty request built by its Builder.
namespace GoogleMobileAds.Api {

  public class AdRequest {
    private AdRequest() {
    }

    public class Builder {
      public AdRequest Build() {
        return new AdRequest();
      }
    }
  }
}
