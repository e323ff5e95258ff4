/*
 * Declares the store catalog handed to SoomlaStore.Initialize: one coin currency, three
 * market-priced coin packs and four lifetime goods, returned through the IStoreAssets getters. The
 * ID strings are the shared keys of the purchase flow: purchase buttons pass their GameObject name
 * as the item ID, and IAPInitializer matches the purchased ItemId against the same literals to
 * decide which PlayerPrefs value to write.
 */
using Soomla;
using Soomla.Store;

namespace Soomla.Store.Example
{
	public class GameAssets : IStoreAssets {

	public const string REMOVE_AD_ID = "remove_ads_iap";

	public const string COIN_2X_ID = "coin_2x"; 

	public const string EVBERIX_CURRENCY_ITEM_ID = "currency_evberix";
		
	public const string COIN_BUNDLE_ONE_ID = "coin_bundle_one";

	public const string COIN_BUNDLE_TWO_ID = "coin_bundle_two";

	public const string COIN_BUNDLE_THREE_ID = "coin_bundle_three";

	public const string UNLOCK_FIREFIGHTER_ID = "unlock_firefighter";

	public const string UNLOCK_CHIEF_FIREFIGHTER_OFFICER_ID = "unlock_chief_firefighter_officer";

	/// <summary>
	/// Every coin pack credits this currency through EVBERIX_CURRENCY_ITEM_ID, so renaming that ID
	/// changes each pack's target.
	/// </summary>
	public static VirtualCurrency EVBERIX_CURRENCY = new VirtualCurrency(

		"Coin",
		string.Empty,
		EVBERIX_CURRENCY_ITEM_ID
		);

	/// <summary>
	/// The 5000 credited here to the currency is mirrored by IAPInitializer, which separately adds
	/// 5000 to the PlayerPrefs TotalCoin count when this pack's market purchase arrives, so
	/// changing one amount without the other makes them disagree.
	/// </summary>
	public static VirtualCurrencyPack COIN_BUNDLE_ONE = new VirtualCurrencyPack(
		"5000 Coins", 
		"Get a bundle of 5000 coins",
		COIN_BUNDLE_ONE_ID, 
		5000,
		EVBERIX_CURRENCY_ITEM_ID, 
		new PurchaseWithMarket(COIN_BUNDLE_ONE_ID, 0.99)
		);

	public static VirtualCurrencyPack COIN_BUNDLE_TWO = new VirtualCurrencyPack(
		"10000 Coins", 
		"Get a bundle of 10000 coins",
		COIN_BUNDLE_TWO_ID, 
		10000,
		EVBERIX_CURRENCY_ITEM_ID, 
		new PurchaseWithMarket(COIN_BUNDLE_TWO_ID, 1.99)
		);
	
	public static VirtualCurrencyPack COIN_BUNDLE_THREE = new VirtualCurrencyPack(
		"25000 Coins", 
		"Get a pouch of 25000 coins",
		COIN_BUNDLE_THREE_ID, 
		25000,
		EVBERIX_CURRENCY_ITEM_ID, 
		new PurchaseWithMarket(COIN_BUNDLE_THREE_ID, 3.99)
		);

	/// <summary>
	/// IAPInitializer records each of the four lifetime goods as a boolean PlayerPrefs flag whose
	/// key differs from the item ID, e.g. coin_2x sets coindouble.
	/// </summary>
	public static VirtualGood COIN_2X = new LifetimeVG(
		"Coin Doubler", 
		"This will double all coin collection.", 
		COIN_2X_ID, 
		new PurchaseWithMarket(COIN_2X_ID, 0.99f)
		);

	public static VirtualGood REMOVE_AD = new LifetimeVG(
		"Remove Ad", 
		"This will remove all ads from game.", 
		REMOVE_AD_ID, 
		new PurchaseWithMarket(REMOVE_AD_ID, 0.99f)
		);

	public static VirtualGood UNLOCK_FIREFIGHTER = new LifetimeVG(
		"Unlock Firefighter Mission", 
		"This will unlock all the stage of Firefighter Mission.", 
		UNLOCK_FIREFIGHTER_ID, 
		new PurchaseWithMarket(UNLOCK_FIREFIGHTER_ID, 1.49f)
	);

	 public static VirtualGood UNLOCK_CHIEF_FIREFIGHTER_OFFICER = new LifetimeVG(
		"Unlock Chief Firefighter Officer Mission", 
		"This will unlock all the stage of Chief Firefighter Officer Mission.", 
		UNLOCK_CHIEF_FIREFIGHTER_OFFICER_ID, 
		new PurchaseWithMarket(UNLOCK_CHIEF_FIREFIGHTER_OFFICER_ID, 2.49f)
	);

		/// <summary>
		/// The catalog version reported to the store is fixed at 0.
		/// </summary>
		public int GetVersion() {
			return 0;
		}

		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[] { EVBERIX_CURRENCY };
		}

		public VirtualGood[] GetGoods() {
			return new VirtualGood[] {
				REMOVE_AD,
				COIN_2X,
				UNLOCK_FIREFIGHTER,
				UNLOCK_CHIEF_FIREFIGHTER_OFFICER
			};
		}

		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[] {
			COIN_BUNDLE_ONE,
			COIN_BUNDLE_TWO,
			COIN_BUNDLE_THREE
			};
		}

		/// <summary>
		/// No categories are declared, so an empty array is returned rather than null.
		/// </summary>
		public  VirtualCategory[] GetCategories() {
			return new VirtualCategory[] {};
		}
	}
}
