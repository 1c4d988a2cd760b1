/*
 * App info record; OnClickAds tries an ad only when Main.AppInfo.dispad is 1.
 */
using UnityEngine;
using LitJson;

public class InfoData {
  public int dispad;
  public string appver;
  public string os;
}
