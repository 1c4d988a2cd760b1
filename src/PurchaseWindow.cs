/*
 * Runs the purchase window. At start it hides the buy and restore buttons when doubleOfuda is
 * already set or the store inventory already holds the item, and it starts downloading a JSON
 * price list. Update writes the price label once after a download succeeds, and shows the restore
 * label whenever the static restored flag, set by PurchaseController, is true. The button handlers
 * refuse with a dialog when doubleOfuda is set; otherwise they pass the request to the
 * PurchaseController object found by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class PurchaseWindow : MonoBehaviour {
  public UILabel doubleFireYen;
  public UILabel fire1Yen;
  public UILabel fire2Yen;
  public UILabel fire3Yen;
  public UILabel restoreCompLabel;
  private YenRate yenRate;
  private bool downloaded = false;
  private bool setYenLabelFlg = false;
  public static bool restored = false;
  private PurchaseController purchaseController;

  private UserData userData;


  public GameObject doubleOfudaBuyButton;
  public GameObject restoreButton;
  // Use this for initialization
  void Start () {
    userData = UserData.instance;
    StartCoroutine(downloadYenData());
    if (userData.data.doubleOfuda) {
      doubleOfudaBuyButton.SetActive(false);
      restoreButton.SetActive(false);
    } else if( Soomla.Store.StoreInventory.NonConsumableItemExists("zenrotro_exorcismr_twicefire")) {
     // Sets the flag in memory only; this path does not save it.
     userData.data.doubleOfuda = true;
     doubleOfudaBuyButton.SetActive(false);
     restoreButton.SetActive(false);
      Debug.Log ("************* twice ofuda found!!!!!!!!!!!!!!!!!!!!!!!");
    }
    // Looked up by object name, so an object named PurchaseController with that component must
    // exist when the window starts.
    purchaseController = GameObject.Find ("PurchaseController").GetComponent<PurchaseController> ();
  }
  
  // Update is called once per frame
  void Update () {
    // setYenLabelFlg stops the label being rewritten every frame.
    if (downloaded && !setYenLabelFlg) {
      doubleFireYen.text = "￥" + yenRate.zenrotro_exorcismr_twicefire;
      setYenLabelFlg = true;
    }
    restoreCompLabel.gameObject.SetActive (restored);
  }
  
  public void closeWindow() {
    Debug.Log ("PurchaseWindow Close!11111111111111111111111111");
    // Closing is passed to Main on the object named Controller.
    GameObject.Find ("Controller").GetComponent<Main>().onPurchaseClose();
    Debug.Log ("PurchaseWindow Close!!!!!!!!!!!!!!!!!!!!");
  }

  public void onClickRestoreButton() {
    if (userData.data.doubleOfuda) {
      DialogHelper.Show("すでにおふだは購入されています。", "確認" , "OK");
      return;
    }
    purchaseController.restoreItem();
  }

  IEnumerator downloadYenData()
  {
    WWW www = new WWW("http://app.example/res/exorcismr/yenrate.txt");
    yield return www;
    
    // On an error or an empty array, downloaded stays false and the price label is never filled.
    if(www.error == null)
      {
	Debug.Log(www.text);
	YenRate[] yenRateArray = JsonMapper.ToObject<YenRate[]>(www.text);
	if(yenRateArray.Length > 0){
	  this.yenRate = yenRateArray[0];
	  downloaded = true;
	}
      }
  }

  public void onClickOfdaPurchase() {
    if (userData.data.doubleOfuda) {
      DialogHelper.Show("すでにおふだは購入されています。", "確認" , "OK");
      return;
    }
    purchaseController.purchaseTwiceOfuda();
  }

}
