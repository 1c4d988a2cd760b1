/*
 * Placeholder for in-app purchase features. init only sets its flag, the count getter always
 * returns 0, and the other methods do nothing.
 */
using UnityEngine;

/// <summary>
/// アプリ内で追加して購入できる有料商品を開くクラス
/// </summary>
public class PurchaseHelper : ScriptableObject {
  public static bool _init = false;
  public static void init()
  {
    if (_init)
      return;
    
    _init = true;

  }

  public static void ShowItemView(){
  }

  public static int GetItemCount(string key){
    return 0;
  }

  public static void SetItemCount(string key, int value){
  }

  public static void AddItemCount(string key, int value){
  }
}
