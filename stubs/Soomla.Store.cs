// Stand-in for the in-app store's billing service (Soomla.Store): not the store, a plain stand-in that holds
// the game's assets and asks a market that answers unpaid; only a test's own call sets MarketPays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store
{
    public class VirtualItem
    {
        public string ItemId;
        public VirtualItem(string name, string description, string itemId) => ItemId = itemId;
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class PurchaseWithMarket
    {
        public string ProductId;
        public PurchaseWithMarket(string productId, double price) => ProductId = productId;
    }

    public class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseWithMarket PurchaseType;
        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId) => PurchaseType = purchaseType;
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        /// <summary>
        /// amount and currencyItemId are dropped here; Soomla's pack keeps them and adds that
        /// amount of the currency when bought.
        /// </summary>
        public VirtualCurrencyPack(string name, string description, string itemId, int amount, string currencyItemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualCategory { }

    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized;
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
    }

    public static class SoomlaStore
    {
        public static bool MarketPays;
        internal static Dictionary<string, VirtualItem> items;

        public static void Initialize(IStoreAssets assets)
        {
            items = assets.GetCurrencies().Concat<VirtualItem>(assets.GetGoods()).Concat(assets.GetCurrencyPacks()).ToDictionary(i => i.ItemId);
            StoreEvents.OnSoomlaStoreInitialized?.Invoke();
        }

        public static void Reset()
        {
            items = null;
            MarketPays = false;
            StoreEvents.OnSoomlaStoreInitialized = null;
            StoreEvents.OnMarketPurchase = null;
        }
    }

    public static class StoreInventory
    {
        public static void BuyItem(string itemId)
        {
            if (SoomlaStore.items == null) throw new InvalidOperationException("Store not initialized, can't buy " + itemId);
            // An unknown ID throws ArgumentException here, where Soomla throws its
            // VirtualItemNotFoundException.
            if (!(SoomlaStore.items.GetValueOrDefault(itemId) is PurchasableVirtualItem item))
                throw new ArgumentException("No purchasable item with ID " + itemId);
            // No billing flow opens here: a paid purchase raises OnMarketPurchase at once with an
            // empty payload, while Soomla raises it only after the market answers.
            if (SoomlaStore.MarketPays) StoreEvents.OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
            else Console.WriteLine("Market: purchase of " + item.PurchaseType.ProductId + " not paid");
        }
    }
}
