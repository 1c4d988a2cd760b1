// Stand-in for the social share-sheet plug-in: prints what would be shared.
using UnityEngine;

public static class SocialConnector {
  public static void Share(string text) {
    Debug.Log("[share] text: " + text);
  }

  public static void Share(string text, string url, string imagePath) {
    Debug.Log("[share] text: " + text);
    if (!string.IsNullOrEmpty(url)) {
      Debug.Log("[share] url: " + url);
    }
    Debug.Log("[share] image: " + imagePath);
  }
}
