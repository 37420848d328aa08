// Stand-in for the ad SDK, not the SDK: there is no network, so an ad "loads" at once and a shown
// full-screen ad is closed at once, as by a player who closes it. Each writes a line.
using System;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		readonly string adUnitId;
		public event EventHandler<EventArgs> AdLoaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			Console.WriteLine("[ads] banner " + adUnitId + " loaded");
			AdLoaded(this, EventArgs.Empty);
		}
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
			Console.WriteLine("[ads] full-screen ad " + adUnitId + " loaded");
			AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			loaded = false;
			Console.WriteLine("[ads] full-screen ad " + adUnitId + " shows, and the player closes it");
			AdClosed(this, EventArgs.Empty);
		}
	}
}
