/*
 * Subscribes one handler per event to the static StoreEvents of the Soomla store. Most handlers
 * are empty. Only a currency or good balance change, which calls
 * ItemLocalStoreInfo.UpdateBalances, and store initialization, which calls
 * ItemLocalStoreInfo.Init, have an effect.
 */
using Soomla;
using Soomla.Store;

/// <summary>
/// Item event handler.
/// アイテム購入の処理を担当するファイル
/// </summary>
public class ItemEventHandler {

  /// <summary>
  /// Subscribing happens in the constructor and nothing here removes the handlers. Each instance
  /// created adds another full set, and the static events keep every instance referenced.
  /// </summary>
  public ItemEventHandler() {
    StoreEvents.OnMarketPurchase += onMarketPurchase;
    StoreEvents.OnMarketRefund += onMarketRefund;
    StoreEvents.OnItemPurchased += onItemPurchased;
    StoreEvents.OnGoodEquipped += onGoodEquipped;
    StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
    StoreEvents.OnGoodUpgrade += onGoodUpgrade;
    StoreEvents.OnBillingSupported += onBillingSupported;
    StoreEvents.OnBillingNotSupported += onBillingNotSupported;
    StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
    StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
    StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
    StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
    StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
    StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
    StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
    StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
    StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
    StoreEvents.OnIabServiceStarted += onIabServiceStarted;
    StoreEvents.OnIabServiceStopped += onIabServiceStopped;
  }
  
  /// <summary>
  /// Purchase, refund, equip, billing, restore and service notifications are received but ignored.
  /// Balance bookkeeping happens only through the balance-change handlers below.
  /// </summary>
  public void onMarketPurchase(PurchasableVirtualItem pvi, string purchaseToken, string payload) {
  }
  
  public void onMarketRefund(PurchasableVirtualItem pvi) {
  }
  
  public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
  }
  
  public void onGoodEquipped(EquippableVG good) {
  }
  
  public void onGoodUnequipped(EquippableVG good) {
  }
  
  public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) {
  }
  
  public void onBillingSupported() {
  }

  public void onBillingNotSupported() {
  }

  public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) {
  }

  public void onItemPurchaseStarted(PurchasableVirtualItem pvi) {

  }

  public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {

  }

  public void onUnexpectedErrorInStore(string message) {

  }

  public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {
    // Both balance events refresh the same local cache, whichever currency or good changed and by
    // how much.
    ItemLocalStoreInfo.UpdateBalances();
  }

  public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
    ItemLocalStoreInfo.UpdateBalances();
  }

  public void onRestoreTransactionsStarted() {

  }

  public void onRestoreTransactionsFinished(bool success) {

  }

  public void onSoomlaStoreInitialized() {
    // The local item info is initialized only after the store reports it is ready, so it is not
    // set up before this event fires.
    ItemLocalStoreInfo.Init();
  }

  public void onIabServiceStarted() {
  }
  
  public void onIabServiceStopped() {
  }

}
