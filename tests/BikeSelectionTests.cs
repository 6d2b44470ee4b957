/*
 * Walks the bike screen through Host's words and checks the prices, coins and saved prefs. With
 * 500 coins the second bike costs 300, and buying it leaves 200.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BikeSelectionTests : Play {

	[Fact]
	public void BrowseAndBuyTheNextBikeWithCoins () {
		var screens = Screens ("BikeSelection", "Coins=500", "next", "buy", "yes", "play", "wait=2");
		Assert.Contains ("PlayerCash: 500", screens [0]);
		Assert.Contains ("CyclePriceTxt: Free", screens [0]);
		Assert.True (Shows (screens [0], "NextButton") && !Shows (screens [0], "LeftButton"));
		Assert.Contains ("CyclePriceTxt: 300", screens [1]);
		Assert.True (Shows (screens [1], "Bike2(Clone)") && Shows (screens [1], "LockImage") && Shows (screens [1], "BuyButton"));
		Assert.True (Shows (screens [2], "BuyPanel(Show)"));
		Assert.Contains ("PlayerCash: 200", screens [3]);
		Assert.True (Shows (screens [3], "NextButton") && !Shows (screens [3], "LockImage"));
		Assert.Equal (200, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("VehicleSelected"));
		Assert.True (Shows (screens [4], "Loading"));
		Assert.Contains ("[LevelSelection]", screens [5]);
	}

	[Fact]
	public void TooFewCoinsSayNoPanelRefusedAndTheLastBike () {
		// With 400 coins the panel is refused and nothing is spent. At 600, the third bike costs
		// more than the player has, so NotEnough replaces the buy button and buy then does
		// nothing. Two more nexts reach Bike5, where RightButton disappears.
		var screens = Screens ("BikeSelection", "Coins=400", "next", "buy", "no", "next", "buy", "next", "next");
		Assert.True (Shows (screens [3], "BuyButton") && !Shows (screens [3], "BuyPanel(Show)"));
		Assert.Equal (400, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Vehicle2"));
		Assert.True (Shows (screens [4], "NotEnough") && !Shows (screens [4], "BuyButton"));
		Assert.False (Shows (screens [5], "BuyPanel(Show)"));
		Assert.True (Shows (screens [6], "Bike4(Clone)") && Shows (screens [6], "RightButton"));
		Assert.False (Shows (screens [7], "RightButton"));
	}

	[Fact]
	public void EscapeGoesBackToTheMainMenuOnAndroidOnly () {
		// With no platform setting the platform stays LinuxPlayer, so escape leaves the scene
		// unchanged.
		Run ("BikeSelection", "escape", "wait=2");
		Assert.Equal ("BikeSelection", SceneManager.GetActiveScene ().name);
		Run ("BikeSelection", "platform=Android", "escape", "wait=2");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}
}
