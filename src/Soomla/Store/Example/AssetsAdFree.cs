/*
 * Describes the store catalogue: a single lifetime no-ads good bought through market product
 * NO_ADS_LIFETIME_PRODUCT_ID at 0.79, with no currencies, currency packs or categories.
 */
namespace Soomla.Store.Example {
	public class AssetsAdFree : IStoreAssets {
		private static string NO_ADS_LIFETIME_PRODUCT_ID = "no_ads_tomato_jetpack";
		/// <summary>
		/// The item id no_ads is separate from the market product id used for the purchase.
		/// </summary>
		public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
			"No Ads",                                                        // name
			"No More Ads!",                               // description
			"no_ads",                         								// item id
			new PurchaseWithMarket(NO_ADS_LIFETIME_PRODUCT_ID, .79));  // the product for no ads.
		
		/** IStoreAssets implentation **/
		
		public int GetVersion() {
			return 2;
		}
		
		public VirtualCurrency[] GetCurrencies() {
			// Unused parts of the catalogue return empty arrays rather than null.
			return new VirtualCurrency[]{};
		}
		
		public VirtualGood[] GetGoods() {
			// Every call returns the same static NO_ADS_LTVG instance inside a new array.
			return new VirtualGood[]{NO_ADS_LTVG};
		}
		
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[]{};
		}
		
		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{};
		}
	}
}
