using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform operations for one full-screen ad.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        /// <param name="adUnitId">The ad unit id.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Initiates a network request to fetch an ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Checks if the interstitial ad has been received and is ready to be displayed.
        /// </summary>
        /// <returns><c>true</c> if the interstitial ad has been received, <c>false</c> otherwise.</returns>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial ad on the screen and fires
        /// OnAdOpening event performed by IOnInterstitialsEventsListener specified
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
