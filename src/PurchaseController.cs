/*
 * Stays alive across scene loads, initializes the Soomla store and turns its purchase and restore
 * events into UserData changes. The static actionId works as a busy marker: 0 is idle, 1 means a
 * purchase is under way and 5 a restore. Purchase and restore requests are ignored unless it is 0,
 * and the purchase, restore-finished and cancel handlers set it back to 0. Buying or restoring the
 * item sets doubleOfuda, which is saved only when tutoProgress is not zero.
 */
using UnityEngine;
using Soomla.Store;

public class PurchaseController :MonoBehaviour {

  private UserData userData;
  private static int actionId = 0;

  void Awake() {
    DontDestroyOnLoad(gameObject);
  }

  // Use this for initialization
  void Start() {
    userData = UserData.instance;
    SoomlaStore.Initialize(new ItemData());
    StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
    StoreEvents.OnMarketPurchase         += OnMarketPurchase;
    StoreEvents.OnMarketPurchaseStarted  += OnMarketPuchaseStarted;
    StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
    StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinished;
    // actionId is static, so Start resets it; a busy value left from before would otherwise block
    // every request.
    actionId = 0;
  }

  // Update is called once per frame
  void Update() {

  }

  public void purchaseTwiceOfuda() {
    Debug.Log("purchaseTwiceOfuda");
    if (actionId == 0) {
      StoreInventory.BuyItem("zenrotro_exorcismr_twicefire");
      actionId = 1;
    }
  }

  public void restoreItem() {
    Debug.Log("Restore");
    if (actionId == 0 ) {
      SoomlaStore.RestoreTransactions();
       actionId = 5;
    }
}

  public void OnSoomlaStoreInitialized() {
    Debug.Log("OnSoomlaStoreInitialized");
  }

  public void OnMarketPurchase(PurchasableVirtualItem pvi, string purchaseToken, string payload) {
      Debug.Log("******** OnMarketPurchase ********");
      Debug.Log("******** pvi.ItemId **********" + pvi.ItemId);
      // When actionId is 5 this event came from a restore and the completion dialog appears; for 1
      // or any other value below 5 nothing is shown.
      if(actionId < 5) {
      } else if (actionId == 5) {
	DialogHelper.Show("復元が完了しました。", "確認", "OK");
      }
      if (pvi.ItemId == "zenrotro_exorcismr_twicefire" ) {
        userData.data.doubleOfuda = true;
      }
      // Main.firePoint is refreshed from userData.data.fire for every purchased item, not just
      // this one.
      Main.firePoint = userData.data.fire;
      // With tutoProgress 0 the change stays in memory only.
      if(userData.data.tutoProgress != 0 ) {
	UserData.Save();
      }
      actionId = 0;
    }

  public void OnRestoreTransactionsFinished(bool success) {
    Debug.Log("******** OnRestoreTransactionsFinished ********");
      if(actionId < 5) {
      } else if (actionId == 5) {
	DialogHelper.Show("復元が完了しました。", "確認", "OK");
      }
      Debug.Log("RestoreFinish flg=" + success);
      if (success) {
	 Debug.Log("******* OnRestore ********");
	 PurchaseWindow.restored = true;
	// On success the item is checked in the local store inventory, not read from the event.
	if (StoreInventory.NonConsumableItemExists("zenrotro_exorcismr_twicefire")) {
	   userData.data.doubleOfuda = true;
	}
	if(userData.data.tutoProgress != 0) {
	  UserData.Save();
	}
      }
      actionId = 0;
    }

    public void OnMarketPuchaseStarted(PurchasableVirtualItem pvi) {
      Debug.Log("******** OnMarketPuchaseStarted ********");
      Debug.Log("onRestoreTransactionsStarted pvi" + pvi);
    }

    public void OnMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
      Debug.Log("SOnMarketPurchaseCancelled pvi" + pvi);
      DialogHelper.Show("購入に失敗しました。", "確認", "OK");
      // The reset lets the buy and restore buttons start a new request.
      actionId = 0;
    }
 }
