/*
 * Holds static entry points for showing and stopping interstitial, icon and wall ads. Every method
 * body is empty, so calling any of them, in any order, has no effect and needs no setup first.
 */
using UnityEngine;

/// <summary>
/// iOSやAndroidの広告を表示しているクラス
/// </summary>
public class AdHelper : ScriptableObject {

  public static void InitIMobileInterstatial(){
  }

  public static void StartIMobileInterstatial(){
  }

  public static void StopIMobileInterstatial(){
  }

  //------------------------------------------------------------

  public static void InitGamefeatIcon(){
  }

  public static void AddGamefeatIcon(){
  }

  public static void StartGamefeatIcon()
  {
  }

  public static void StopGamefeatIcon()
  {
  }

  public static void StartGamefeatWall(){
  }

  //------------------------------------------------------------

  public static void InitGamefeatInterstatial() {
  }

  public static void StartGamefeatInterstatial()
  {
  }

  public static void StopGamefeatInterstatial()
  {
  }
}
