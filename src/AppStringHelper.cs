/*
 * Serves fixed app strings and store, review and social URLs from a table loaded once from a
 * bundled text resource. Every getter calls init first, which loads the data on first use. The
 * data is then parsed by HashtableHelper.ParseStrToTable into LoadedData. The platform-level
 * getters ReviewURL, RecommendURL and CompanyURL use DeviceHelper to pick the Android, Kindle or
 * iOS variant, and return an empty string on any other platform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// アプリケーションで使う定型文等の文字を取ってくるクラス
/// </summary>
public class AppStringHelper : ScriptableObject {
  /// <summary>
  /// Stays null until load has parsed the resource, and also stays null when the resource is not
  /// found.
  /// </summary>
  public static Hashtable LoadedData = null;

  /// <summary>
  /// Set on the first init call so that later getters reuse LoadedData without loading again.
  /// </summary>
  public static bool _init;
  public static void init()
  {
    if (_init)
      return;

    // The flag is set before loading, so a getter reached again during loading does not start a
    // second load.
    _init = true;

    // Runs the load enumerator by hand inside this call. Each MoveNext advances it one step
    // without waiting a frame, and the loop ends when load has run to its end.
    for (IEnumerator loading = load(); loading.MoveNext(); ) { }
  }

  public static IEnumerator load()
  {
    TextAsset txtast = Resources.Load<TextAsset>("Data/ReviewHelper");
    if(txtast != null){
      // The text of the resource is used as the address the WWW request fetches, and the body it
      // returns is what gets parsed.
      WWW w = new WWW(txtast.text);
      yield return w;
      LoadedData = HashtableHelper.ParseStrToTable(w.text);
    }
  }

  public static string AppName {
    get
    {
      init();
      // A key missing from the table yields an empty string rather than null, which is the same
      // rule every getter below follows.
      return LoadedData.ContainsKey("AppName") ? (string)LoadedData["AppName"] : string.Empty;
    }
  }

  public static string AppSiteURL
  {
    get
    {
      init();
      // The property names do not match the table keys. For example, this getter reads "AppSite",
      // and the platform getters below read keys such as "AndroidReview" and "KindleCompany".
      return LoadedData.ContainsKey("AppSite") ? (string)LoadedData["AppSite"] : string.Empty;
    }
  }

  public static string TwitterURL
  {
    get
    {
      init();
      return LoadedData.ContainsKey("TwitterURL") ? (string)LoadedData["TwitterURL"] : string.Empty;
    }
  }

  public static string FacebookURL
  {
    get
    {
      init();
      return LoadedData.ContainsKey("FacebookURL") ? (string)LoadedData["FacebookURL"] : string.Empty;
    }
  }

  public static string ReviewURL
  {
    get
    {
      // This getter does not call init itself; the data is loaded through whichever platform
      // getter it returns. On Android the Kindle check runs DeviceHelper.init, which queries the
      // device maker once.
      if(Application.platform == RuntimePlatform.Android)
      {
        return DeviceHelper.IsKindle ? KindleReviewURL : AndroidReviewURL;
      } else if(Application.platform == RuntimePlatform.IPhonePlayer)
      {
        return IOSReviewURL;
      } else {
        return string.Empty;
      }
    }
  }

  public static string RecommendURL {
    get {
      if(Application.platform == RuntimePlatform.Android)
      {
        return DeviceHelper.IsKindle ? KindleRecommendURL : AndroidRecommendURL;
      } else if(Application.platform == RuntimePlatform.IPhonePlayer)
      {
        return IOSRecommendURL;
      } else {
        return string.Empty;
      }

    }
  }

  public static string CompanyURL {
    get {
      if(Application.platform == RuntimePlatform.Android){
        return DeviceHelper.IsKindle ? KindleCompanyURL : AndroidCompanyURL;
      } else if(Application.platform == RuntimePlatform.IPhonePlayer){
        return IOSCompanyURL;
      }
      return string.Empty;
    }
  }

  //------------------------------------------------------------

  public static string AndroidReviewURL {
    get
    {
      init();
      return LoadedData.ContainsKey("AndroidReview") ? (string)LoadedData["AndroidReview"] : string.Empty;
    }
  }

  public static string IOSReviewURL {
    get
    {
      init();
      return LoadedData.ContainsKey("IOSReview") ? (string)LoadedData["IOSReview"] : string.Empty;
    }
  }

  public static string KindleReviewURL {
    get
    {
      init();
      return LoadedData.ContainsKey("KindleReview") ? (string)LoadedData["KindleReview"] : string.Empty;
    }
  }

  //------------------------------------------------------------

  public static string AndroidRecommendURL {
    get
    {
      init();
      return LoadedData.ContainsKey("AndroidRecommend") ? (string)LoadedData["AndroidRecommend"] : string.Empty;
    }
  }

  public static string IOSRecommendURL {
    get
    {
      init();
      return LoadedData.ContainsKey("IOSRecommend") ? (string)LoadedData["IOSRecommend"] : string.Empty;
    }
  }

  public static string KindleRecommendURL {
    get
    {
      init();
      return LoadedData.ContainsKey("KindleRecommend") ? (string)LoadedData["KindleRecommend"] : string.Empty;
    }
  }

  //------------------------------------------------------------

  public static string AndroidCompanyURL {
    get
    {
      init();
      return LoadedData.ContainsKey("AndroidCompany") ? (string)LoadedData["AndroidCompany"] : string.Empty;
    }
  }

  public static string IOSCompanyURL {
    get
    {
      init();
      return LoadedData.ContainsKey("IOSCompany") ? (string)LoadedData["IOSCompany"] : string.Empty;
    }
  }

  public static string KindleCompanyURL {
    get
    {
      init();
      return LoadedData.ContainsKey("KindleCompany") ? (string)LoadedData["KindleCompany"] : string.Empty;
    }
  }
}
