/*
 * Defines the in-game economy for the store library: one coin currency, four real-money packs that
 * add coins, and three goods bought with coins. The getters hand these static definitions to the
 * store. ScriptGameManager looks the currency up by COIN_CURRENCY_ITEM_ID to read the balance.
 */
using UnityEngine;
using Soomla.Store;

public class TellaRelAssets : IStoreAssets {
	/// <summary>
	/// Every pack and good refers to the currency by this id, and ScriptGameManager casts the item
	/// found under it to VirtualCurrency.
	/// </summary>
	public const string COIN_CURRENCY_ITEM_ID = "coins";
	public static VirtualCurrency COIN_CURRENCY = new VirtualCurrency(
			"Monedas",
			"Monedas",
			COIN_CURRENCY_ITEM_ID);
	
	public static VirtualCurrencyPack BIG_SMALL_COINS_PACK = new VirtualCurrencyPack(
			"5000 Monedas",
			"Un pack muy pequeño de monedas.",
			"big_small_pack",
			5000,
			COIN_CURRENCY_ITEM_ID,
			new PurchaseWithMarket("com.fentaria.plashman.big_small_pack", 0.99));
	public static VirtualCurrencyPack SMALL_COINS_PACK = new VirtualCurrencyPack(
			"500 Monedas",
			"Un pack pequeño de monedas.",
			"small_pack",
			500,
			COIN_CURRENCY_ITEM_ID,
			new PurchaseWithMarket("com.fentaria.plashman.small_pack", 1.99));
	public static VirtualCurrencyPack MEDIUM_COINS_PACK = new VirtualCurrencyPack(
			"1000 Monedas",
			"Un pack mediano de monedas.",
			"medium_pack",
			1000,
			COIN_CURRENCY_ITEM_ID,
			new PurchaseWithMarket("com.fentaria.plashman.medium_pack", 4.99));
	public static VirtualCurrencyPack BIG_COINS_PACK = new VirtualCurrencyPack(
			"10000 Monedas",
			"Un pack grande de monedas.",
			"big_pack",
			10000,
			COIN_CURRENCY_ITEM_ID,
			new PurchaseWithMarket("com.fentaria.plashman.big_pack", 9.99));

	/// <summary>
	/// A lifetime good, kept once bought; its price is zero coins.
	/// </summary>
	public static VirtualGood NO_ADS = new LifetimeVG(
			"Sin publicida",
			"Elimina la publicidad.",
			"no_ads",
			new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, 0));

	/// <summary>
	/// Single-use, so each throw is a separate 400-coin purchase, the amount ScriptGameManager
	/// checks before a throw.
	/// </summary>
	public static VirtualGood THROW_STUFF = new SingleUseVG(
			"Tirar",
			"Tira cosas al personaje.",
			"throw",
			new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, 400));

	public static VirtualGood CHANGE_BACKGROUND = new SingleUseVG(
			"Cambiar fondo",
			"Cambiar el fondo del juego.",
			"background",
			new PurchaseWithVirtualItem(COIN_CURRENCY_ITEM_ID, 1500));

	public int GetVersion() { 
		return 0;
	}
	
	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{COIN_CURRENCY};
	}
	
	public VirtualGood[] GetGoods() {
		return new VirtualGood[]{NO_ADS, THROW_STUFF,CHANGE_BACKGROUND};
	}
	
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[]{BIG_SMALL_COINS_PACK,SMALL_COINS_PACK, MEDIUM_COINS_PACK,BIG_COINS_PACK};
	}
	
	public VirtualCategory[] GetCategories() {
		// No categories, returned as an empty array rather than null.
		return new VirtualCategory[]{};
	}	
}
