/*
 * Drives the Ads scene through Host's words and checks the printed screens. An interstitial loads
 * during a one-second wait, and showing it fires the open and close events and hides Loading. An
 * empty ad unit fails to load, and the isAdsoff pref keeps every ad event out of the output. The
 * last test builds AdMobEventHandler by hand on the engine, with no Host scene.
 */
using UnityEngine;
using Xunit;

public class AdsTests : Play {

	[Fact]
	public void TheInterstitialLoadsThenShowsAndClosesTheLoadingScreen () {
		var screens = Screens ("Ads", "wait=1", "show");
		Assert.Contains ("admobadspreloaded: False", screens [0]);
		Assert.Contains ("OnAdLoaded() was fired", screens [1]);
		Assert.Contains ("admobadspreloaded: True", screens [1]);
		Assert.True (Shows (screens [1], "Loading"));
		Assert.Contains ("OnAdOpening() was fired", screens [2]);
		Assert.Contains ("OnCloseAd() was fired", screens [2]);
		Assert.False (Shows (screens [2], "Loading"));
	}

	[Fact]
	public void AFailedLoadHidesLoadingAndShowsNothing () {
		// Nothing follows the '=', so the ad unit id is empty and the stubbed load fails.
		var screens = Screens ("Ads", "adunit=", "wait=1", "show");
		Assert.Contains ("OnAdFailedToLoad() was fired", screens [1]);
		Assert.Contains ("admobadspreloaded: False", screens [1]);
		Assert.False (Shows (screens [1], "Loading"));
		Assert.StartsWith ("show\n  [Ads]", screens [2]);
	}

	[Fact]
	public void NoAdIsLoadedOrShownWhenAdsAreOff () {
		var printed = Run ("Ads", "isAdsoff=1", "wait=1", "show");
		Assert.DoesNotContain ("OnAd", printed);
		Assert.True (Shows (printed.Substring (printed.LastIndexOf ("\n> ")), "Loading"));
	}

	[Fact]
	public void TheEventHandlersAdLoadsThenShowsAndClosesTheLoadingScreen () {
		Engine.Reset (typeof (AdMobEventHandler).Assembly);
		var handler = new GameObject ("AdMobEventHandler").AddComponent<AdMobEventHandler> ();
		var loading = new GameObject ("Loading");
		Engine.Step (1f / 30);
		Engine.Step (1f / 30);
		handler.ShowAdmob ();
		Assert.False (loading.activeSelf);
	}
}
