// Stand-in for Google Mobile Ads (GoogleMobileAds.Api), which can't be had here. There is no ad network:
// any non-empty ad unit id gets a blank ad and an empty one fails to load, the answer coming on the engine's next frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request) {
			Engine.Later (null, 0, () => {
				loaded = !string.IsNullOrEmpty (adUnitId);
				if (loaded) OnAdLoaded?.Invoke (this, EventArgs.Empty);
				else OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs ());
			});
		}

		public bool IsLoaded () { return loaded; }

		// The ad opens and the player closes it; a shown ad is used up.
		public void Show () {
			if (!loaded) { Debug.Log ("Interstitial not loaded: nothing shown"); return; }
			loaded = false;
			OnAdOpening?.Invoke (this, EventArgs.Empty);
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}
