// Stand-in for the Soomla store plug-in: a billing service that answers unpaid. A purchase is
// started then cancelled, a restore finds nothing; only StoreInventory.GiveItem grants an item.
// As on the phone, the store's events come later (next frame), after the call has returned.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store {

  public static class SoomlaStore {
    internal static IStoreAssets Assets;

    public static void Initialize(IStoreAssets storeAssets) {
      Assets = storeAssets;
      Debug.Log("[store] initialized");
      Engine.Later(StoreEvents.SoomlaStoreInitialized);
    }

    public static void RestoreTransactions() {
      Debug.Log("[store] restore started");
      Engine.Later(() => {
        StoreEvents.RestoreTransactionsStarted();
        Debug.Log("[store] restore finished: nothing owned");
        StoreEvents.RestoreTransactionsFinished(true);
      });
    }

    // The purchasable item with this id among the kept assets, or null.
    internal static PurchasableVirtualItem Find(string itemId) {
      if (Assets == null) {
        return null;
      }
      foreach (var item in Assets.GetNonConsumableItems()) {
        if (item.ItemId == itemId) {
          return item;
        }
      }
      foreach (var good in Assets.GetGoods()) {
        if (good.ItemId == itemId) {
          return good;
        }
      }
      return null;
    }
  }

  public static class StoreInfo {
    public static VirtualGood[] GetVirtualGoods() {
      return SoomlaStore.Assets == null ? new VirtualGood[0] : SoomlaStore.Assets.GetGoods();
    }
  }

  public static class StoreInventory {
    internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

    public static void BuyItem(string itemId) {
      var pvi = SoomlaStore.Find(itemId);
      Debug.Log("[store] purchase started: " + itemId);
      Engine.Later(() => {
        StoreEvents.MarketPurchaseStarted(pvi);
        Debug.Log("[store] purchase cancelled: " + itemId);
        StoreEvents.MarketPurchaseCancelled(pvi);
      });
    }

    // The only way anything is owned: a test's own grant (a negative amount takes it back).
    public static void GiveItem(string itemId, int amount) {
      int balance;
      lock (balances) {
        balances.TryGetValue(itemId, out balance);
        balance += amount;
        balances[itemId] = balance;
      }
      Debug.Log("[store] granted " + amount + " of " + itemId + ", balance " + balance);
      var good = SoomlaStore.Find(itemId) as VirtualGood;
      if (good != null) {
        StoreEvents.GoodBalanceChanged(good, balance, amount);
      }
    }

    public static int GetItemBalance(string itemId) {
      lock (balances) {
        int balance;
        return balances.TryGetValue(itemId, out balance) ? balance : 0;
      }
    }

    public static bool NonConsumableItemExists(string itemId) {
      return GetItemBalance(itemId) > 0;
    }
  }
}
