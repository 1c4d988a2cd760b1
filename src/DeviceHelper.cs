/*
 * Finds once which runtime platform the app is on and, on Android, whether the device maker
 * matches a fixed name. The result is cached in static fields. IsKindle and PlatformString run
 * init lazily before reading those fields.
 */
using UnityEngine;

/// <summary>
/// デバイスの機種情報を開くクラス
/// </summary>
public class DeviceHelper : ScriptableObject {
  public static RuntimePlatform _platform;
  public static bool _isKindle;

  public static bool _init = false;
  public static void init()
  {
    if (_init)
      return;
    
    _init = true;

    _platform = Application.platform;

    if (_platform == RuntimePlatform.Android)
    {
      // Reads the static field Build.MANUFACTURER through the Java bridge. The using block
      // releases the Java class handle once the value is read.
      using (AndroidJavaClass buildClass = new AndroidJavaClass("android.os.Build")) {
        string vendor = buildClass.GetStatic<string>("MANUFACTURER");
        _isKindle = vendor == "Amazon";
      }
    }
  }

  public static bool IsKindle {
    get
    {
      init();
      return _isKindle;
    }
  }

  public static string PlatformString {
    get {
      if (IsKindle) {
        return "Kindle";
      }
      // Off Kindle this reads Application.platform directly rather than the cached _platform
      // field.
      return Application.platform.ToString();
    }
  }
}
