using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// A local copy of what the store says is owned: each virtual good's balance by item id.
/// </summary>
public static class ItemLocalStoreInfo {
	public static IEnumerable<VirtualGood> VirtualGoods;
	public static Dictionary<string, int> GoodsBalances = new Dictionary<string, int>();

	/// <summary>
	/// Called once the store is ready.
	/// </summary>
	public static void Init() {
		VirtualGoods = StoreInfo.GetVirtualGoods();
		UpdateBalances();
	}

	/// <summary>
	/// Before Init there is no list of goods yet, and nothing is refreshed.
	/// </summary>
	public static void UpdateBalances() {
		if (VirtualGoods == null) {
			return;
		}
		foreach (VirtualGood good in VirtualGoods) {
			GoodsBalances[good.ItemId] = StoreInventory.GetItemBalance(good.ItemId);
		}
	}
}
