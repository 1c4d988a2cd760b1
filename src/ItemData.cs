/*
 * Declares the store catalog for the Soomla store: one non-consumable item bought through the
 * market, and empty lists of currencies, goods, packs and categories.
 */
using Soomla;
using Soomla.Store;


public class ItemData : IStoreAssets {
  public static NonConsumableItem TWICE_OFUDA = new NonConsumableItem(
    "twicefire", // name
    "Desc", // desc...
    "zenrotro_exorcismr_twicefire", // item id
    new PurchaseWithMarket(new MarketItem("zenrotro_exorcismr_twicefire", MarketItem.Consumable.CONSUMABLE, 4)) );

  public const string _TWICE_OFUDA_ITEM_ID = "zenrotro_exorcismr_twicefire";

  public int GetVersion() {
    // The catalog version is fixed at 0.
    return 0; 
  }

  /** Virtual Currencies **/
  public VirtualCurrency[] GetCurrencies() {
    return new VirtualCurrency[]{};
  }
  
  /** Virtual Goods **/
  public VirtualGood[] GetGoods() {
    return new VirtualGood[]{};
  }
  
  /** Virtual Currency Packs **/
  public VirtualCurrencyPack[] GetCurrencyPacks() {
    return new VirtualCurrencyPack[]{};
  }

  /** Virtual Categories **/
  public VirtualCategory[] GetCategories() {
    return new VirtualCategory[]{};
  }

  /* Non-Consumable Items */
  public NonConsumableItem[] GetNonConsumableItems() {
    return new NonConsumableItem[]{ TWICE_OFUDA };
  }
}
