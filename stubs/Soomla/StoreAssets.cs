// Stand-in for the Soomla store plug-in: the store item types and the IStoreAssets interface,
// only as far as the game's ItemData and event handlers use them.
namespace Soomla.Store {

  public interface IStoreAssets {
    int GetVersion();
    VirtualCurrency[] GetCurrencies();
    VirtualGood[] GetGoods();
    VirtualCurrencyPack[] GetCurrencyPacks();
    VirtualCategory[] GetCategories();
    NonConsumableItem[] GetNonConsumableItems();
  }

  public abstract class PurchasableVirtualItem {
    public readonly string ItemId;

    protected PurchasableVirtualItem(string itemId) {
      ItemId = itemId;
    }
  }

  public class NonConsumableItem : PurchasableVirtualItem {
    /// <summary>
    /// Only the id is kept; Soomla's item also keeps name, description and purchase type.
    /// </summary>
    public NonConsumableItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
      : base(itemId) {
    }
  }

  public abstract class VirtualGood : PurchasableVirtualItem {
    protected VirtualGood(string itemId) : base(itemId) {
    }
  }

  public abstract class EquippableVG : VirtualGood {
    protected EquippableVG(string itemId) : base(itemId) {
    }
  }

  public abstract class UpgradeVG : VirtualGood {
    protected UpgradeVG(string itemId) : base(itemId) {
    }
  }

  public class VirtualCurrency {
  }

  public class VirtualCurrencyPack {
  }

  public class VirtualCategory {
  }

  public class PurchaseWithMarket {
    public PurchaseWithMarket(MarketItem marketItem) {
    }
  }

  public class MarketItem {
    public enum Consumable {
      CONSUMABLE
    }

    /// <summary>
    /// Product id and price are dropped here, unlike Soomla.
    /// </summary>
    public MarketItem(string productId, Consumable consumable, double price) {
    }
  }
}
