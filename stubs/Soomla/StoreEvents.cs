// Stand-in for the Soomla store plug-in: the store's events, with the handler signatures the
// game's scripts subscribe with.
using System;

namespace Soomla.Store {

  public static class StoreEvents {
    /// <summary>
    /// Only the events with an internal raiser below ever fire; the rest, which Soomla raises on
    /// real store activity such as purchases, refunds and billing checks, never fire in this stub.
    /// </summary>
    public static event Action<PurchasableVirtualItem, string, string> OnMarketPurchase;
    public static event Action<PurchasableVirtualItem> OnMarketRefund;
    public static event Action<PurchasableVirtualItem, string> OnItemPurchased;
    public static event Action<EquippableVG> OnGoodEquipped;
    public static event Action<EquippableVG> OnGoodUnEquipped;
    public static event Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
    public static event Action OnBillingSupported;
    public static event Action OnBillingNotSupported;
    public static event Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
    public static event Action<PurchasableVirtualItem> OnItemPurchaseStarted;
    public static event Action<string> OnUnexpectedErrorInStore;
    public static event Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
    public static event Action<VirtualGood, int, int> OnGoodBalanceChanged;
    public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
    public static event Action OnRestoreTransactionsStarted;
    public static event Action<bool> OnRestoreTransactionsFinished;
    public static event Action OnSoomlaStoreInitialized;
    public static event Action OnIabServiceStarted;
    public static event Action OnIabServiceStopped;

    internal static void SoomlaStoreInitialized() { OnSoomlaStoreInitialized?.Invoke(); }
    internal static void MarketPurchaseStarted(PurchasableVirtualItem pvi) { OnMarketPurchaseStarted?.Invoke(pvi); }
    internal static void MarketPurchaseCancelled(PurchasableVirtualItem pvi) { OnMarketPurchaseCancelled?.Invoke(pvi); }
    internal static void RestoreTransactionsStarted() { OnRestoreTransactionsStarted?.Invoke(); }
    internal static void RestoreTransactionsFinished(bool success) { OnRestoreTransactionsFinished?.Invoke(success); }
    internal static void GoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
      OnGoodBalanceChanged?.Invoke(good, balance, amountAdded);
    }
  }
}
