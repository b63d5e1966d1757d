// Stand-in for the Soomla store and its billing, which can't run here: only the members the game
// calls. Balances stay in storage for the whole run (Initialize does not clear them); an item
// bought with a virtual item takes its price from that balance, one bought with market goes to
// billing, which answers unpaid unless a test's own call sets MarketPaid.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store {

	public interface IStoreAssets {
		int GetVersion ();
		VirtualCurrency[] GetCurrencies ();
		VirtualGood[] GetGoods ();
		VirtualCurrencyPack[] GetCurrencyPacks ();
		VirtualCategory[] GetCategories ();
	}

	public class VirtualCategory {}

	public class PurchaseType {}

	public class PurchaseWithMarket : PurchaseType {
		/// <summary>
		/// Both arguments are dropped here; Soomla's PurchaseWithMarket keeps the product id and
		/// price for billing.
		/// </summary>
		public PurchaseWithMarket (string productId, double price) {}
	}

	public class PurchaseWithVirtualItem : PurchaseType {
		public string TargetItemId;
		public int Amount;

		public PurchaseWithVirtualItem (string targetItemId, int amount) {
			TargetItemId = targetItemId;
			Amount = amount;
		}
	}

	public class VirtualItem {
		public string ItemId;
		public PurchaseType PurchaseType;

		/// <summary>
		/// Name and description are dropped here; Soomla's VirtualItem keeps them.
		/// </summary>
		public VirtualItem (string name, string description, string itemId, PurchaseType purchaseType) {
			ItemId = itemId;
			PurchaseType = purchaseType;
		}

		public int GetBalance () {
			int balance;
			StoreInventory.Balances.TryGetValue(ItemId, out balance);
			return balance;
		}

		internal virtual void give () {
			StoreInventory.Give(ItemId, 1);
		}
	}

	public class VirtualCurrency : VirtualItem {
		public VirtualCurrency (string name, string description, string itemId) : base(name, description, itemId, null) {}
	}

	public class VirtualCurrencyPack : VirtualItem {
		int amount;
		string currencyItemId;

		public VirtualCurrencyPack (string name, string description, string itemId, int amount, string currencyItemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
			this.amount = amount;
			this.currencyItemId = currencyItemId;
		}

		internal override void give () {
			StoreInventory.Give(currencyItemId, amount);
		}
	}

	public class VirtualGood : VirtualItem {
		public VirtualGood (string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {}
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG (string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {}
	}

	public class SingleUseVG : VirtualGood {
		public SingleUseVG (string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {}
	}

	public static class SoomlaStore {
		public static bool MarketPaid;

		public static void Initialize (IStoreAssets storeAssets) {
			StoreInfo.items.Clear();
			List<VirtualItem> items = new List<VirtualItem>(storeAssets.GetCurrencies());
			items.AddRange(storeAssets.GetGoods());
			items.AddRange(storeAssets.GetCurrencyPacks());
			foreach (VirtualItem item in items) StoreInfo.items[item.ItemId] = item;
		}
	}

	public static class StoreInfo {
		internal static Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();

		public static VirtualItem GetItemByItemId (string itemId) {
			VirtualItem item;
			items.TryGetValue(itemId, out item);
			return item;
		}
	}

	public static class StoreInventory {
		public static Dictionary<string, int> Balances = new Dictionary<string, int>();

		public static void BuyItem (string itemId) {
			VirtualItem item = StoreInfo.GetItemByItemId(itemId);
			PurchaseWithVirtualItem price = item.PurchaseType as PurchaseWithVirtualItem;
			if (price == null ? !SoomlaStore.MarketPaid : StoreInfo.GetItemByItemId(price.TargetItemId).GetBalance() < price.Amount) {
				Engine.Log("Soomla purchase refused " + itemId);
				return;
			}
			if (price != null) Give(price.TargetItemId, -price.Amount);
			item.give();
		}

		internal static void Give (string itemId, int amount) {
			int balance;
			Balances.TryGetValue(itemId, out balance);
			Balances[itemId] = balance + amount;
			Engine.Log("Soomla balance " + itemId + " " + Balances[itemId]);
		}
	}
}
