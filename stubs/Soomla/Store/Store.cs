// Stand-in for the in-app store SDK, not the SDK: there is no market here, so the store answers
// unpaid. Only a test's own call may set a balance.
using System;
using System.Collections.Generic;

namespace Soomla.Store {
	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class VirtualGood {
		public readonly string ItemId;

		public VirtualGood(string itemId) {
			ItemId = itemId;
		}
	}

	/// <summary>
	/// A good that is bought once and kept.
	/// </summary>
	public class LifetimeVG : VirtualGood {
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(itemId) {
		}
	}

	public class PurchaseWithMarket {
		public PurchaseWithMarket(string productId, double price) {
		}
	}

	public class VirtualCurrency {
	}

	public class VirtualCurrencyPack {
	}

	public class VirtualCategory {
	}

	public static class StoreEvents {
		public static Action OnSoomlaStoreInitialized = delegate { };
	}

	public static class SoomlaStore {
		public static bool Initialized;
		public static IStoreAssets Assets;

		public static void Initialize(IStoreAssets assets) {
			Assets = assets;
			Initialized = true;
			Console.WriteLine("[store] initialized");
			StoreEvents.OnSoomlaStoreInitialized();
		}
	}

	public static class StoreInventory {
		/// <summary>
		/// Item id to balance; the market never adds to it, only a test may.
		/// </summary>
		public static readonly Dictionary<string, int> Balances = new Dictionary<string, int>();

		public static int GetItemBalance(string itemId) {
			int balance;
			return Balances.TryGetValue(itemId, out balance) ? balance : 0;
		}

		public static void BuyItem(string itemId) {
			Console.WriteLine("[store] the market purchase of " + itemId + " did not complete: there is no market here");
		}
	}
}
