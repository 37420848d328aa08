/*
 * A lazily created singleton that owns one banner and one interstitial from the mobile ads
 * library. The constructor picks ad unit ids for Android or any other platform, creates both ads,
 * hooks their events and preloads the interstitial. Closing an interstitial loads the next one.
 * Ads are requested only when both DataService.isAdFree and hasAdFree are false.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleAdMob  {
	private string adUnitId = string.Empty;
	private string interstitialAdId = string.Empty;
	/// <summary>
	/// Starts true, which suppresses both ad types until something sets it false, as NPC_menu does.
	/// </summary>
	public bool hasAdFree = true;
	
	private static GoogleAdMob instance = null;
	
	private bool bannerLoaded=false;
	private InterstitialAd fullScreenAd;
	private BannerView bannerView;
	private int  fullscreenAdCounter = 4;
	private AdRequest request;
	
	private GoogleAdMob() {
		
		if (Application.platform == RuntimePlatform.Android) {
			adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID"; //live
			interstitialAdId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
		}else{
			adUnitId = "YOUR_IOS_BANNER_AD_UNIT_ID";
			interstitialAdId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
		}
		bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		fullScreenAd = new InterstitialAd (interstitialAdId);
		
		bannerView.AdLoaded += bannerAdLoaded;
		fullScreenAd.AdLoaded += fullScreenAdLoaded;
		fullScreenAd.AdClosed += fullScreenAdClosed;
		
		fullScreenAd.LoadAd (new AdRequest.Builder ().Build ());
	}
	
	public static GoogleAdMob getInstance() {
		if (instance == null) {
			instance = new GoogleAdMob();
		}
		return instance;
	}
	
	public void bannerAdLoaded(object sender, System.EventArgs args)
	{
		bannerLoaded = true;
	}
	
	public void fullScreenAdLoaded(object sender, System.EventArgs args)
	{
	}
	
	public void fullScreenAdClosed(object sender, System.EventArgs args)
	{
		fullScreenAd.LoadAd (new AdRequest.Builder ().Build ());
	}
	
	public void ShowAd() {
		if(!DataService.isAdFree){
			if(!bannerLoaded && !hasAdFree) {
				bannerView.LoadAd (new AdRequest.Builder ().Build ());
			}
		}
	}
	
	public void showFullScreenAd() {
		// The counter starts at 4, so the fifth call reaches 8. A shown ad resets it to 1, and
		// seven more calls reach 8 again. If the ad isn't loaded, the counter stays at 8 and the
		// next call retries.
		if(fullscreenAdCounter % 8 == 0 && !DataService.isAdFree && !hasAdFree) {
			if(fullScreenAd.IsLoaded()) {
			   fullscreenAdCounter=1;
			   fullScreenAd.Show();
			}
			Debug.Log ("showing full screen ad");
		} else {
			Debug.Log ("shows no full screen ad");
			fullscreenAdCounter++;
		}
	}
}
