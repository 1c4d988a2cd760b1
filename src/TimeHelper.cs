/*
 * Gives whole-second timestamps and a short label for elapsed seconds.
 */
using UnityEngine;

/// <summary>
/// TimeStamp取得関数
/// </summary>
public class TimeHelper : ScriptableObject {
  public static long TickSec()
  {
    // Counts whole seconds since 0001-01-01 in local time, because it uses DateTime.Now.
    return System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
  }

  public static long TickSec(System.DateTime time)
  {
    return time.Ticks / System.TimeSpan.TicksPerSecond;
  }

  public static string ShortTime(long time)
  {
    if (time < 60) {
      return "<1m";
    } else if (time < 60 * 60) {
      // Since time is a long, the division truncates before FloorToInt. For example, 150 gives
      // "2m", 7200 gives "2h" and 90000 gives "1d". Values below 60, including negative ones, give
      // "<1m".
      int intTime = Mathf.FloorToInt(time / 60);
      return intTime + "m";
    } else if (time < 60 * 60 * 24) {
      int intTime = Mathf.FloorToInt(time / (60 * 60));
      return intTime + "h";
    }
    int day = Mathf.FloorToInt(time / (60 * 60 * 24));
    return day + "d";
  }

}
