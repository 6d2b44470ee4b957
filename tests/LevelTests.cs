/*
 * Plays the Level scene through the shared Play helpers and checks what the screens print: stars
 * taken in a fixed order before the finish flag, the sky, light, effects and sound each weather
 * style sets, steering that ramps and snaps back, and the two ways to lose. Screens are read by
 * index: screen 0 is the scene as it starts and screen i follows the i-th word, while a seed word
 * only picks the layout and makes no screen of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : Play {

	[Fact]
	public void StarsAreTakenInOrderThenTheFinishFlagShows () {
		// With seed 1 the stars come as Star1, Star2 and Star3, and each star word takes the
		// current one, so screen 3 follows the third star and the arrow turns to the flag.
		var screens = Screens ("Level", "seed=1", "star", "star", "star");
		Assert.Contains ("StarTxt: 0/3", screens [0]);
		Assert.Contains ("arrow -> Star1 (0.4, 0.0, 0.9)", screens [0]);
		Assert.Contains ("sound: Star", screens [1]);
		Assert.Contains ("StarTxt: 1/3", screens [1]);
		Assert.True (Shows (screens [1], "Star2") && !Shows (screens [1], "Star1"));
		Assert.Contains ("arrow -> Star2 (-0.2, 0.0, 1.0)", screens [1]);
		Assert.Contains ("StarTxt: 3/3", screens [3]);
		Assert.True (Shows (screens [3], "FinishFlag") && !Shows (screens [3], "Star3"));
		Assert.Contains ("arrow -> FinishFlag (0.0, 0.0, 1.0)", screens [3]);
	}

	[Fact]
	public void EachWeatherSetsItsSkyLightEffectsAndSound () {
		var seen = new HashSet<int> ();
		// Between them, twenty seeds must hit four distinct styles: styles 2 and 3 rain, 2 adds
		// the night sky and lightning, 3 adds fog and dimmer light, and 4 blows leaves.
		for (int seed = 1; seed <= 20; seed++) {
			var printed = Run ("Level", "seed=" + seed, "wait=11");
			// Only the last screen, after the eleven-second wait, is checked, while the lightning
			// check searches the whole printout.
			var screen = printed.Substring (printed.LastIndexOf ("\n> "));
			int style = WeatherHandler.Instance.WeatherStyle;
			bool rain = style == 2 || style == 3;
			seen.Add (style);
			Assert.Equal (rain, Shows (screen, "Rains") && Shows (screen, "StarEffect1"));
			Assert.Equal (style == 4, Shows (screen, "Leafs"));
			Assert.Contains ("sound " + (rain ? "RainingSound" : "BirdsChirping") + " (looping)", screen);
			Assert.Equal (style == 2, printed.Contains ("particles: Lightning\nsound: LightningSound"));
			Assert.Contains (style switch {
				1 => "sky DaySky, fog off, light 1 RGBA(1.000, 1.000, 1.000, 1.000)",
				2 => "sky NightSky, fog off, light 0.15 RGBA(1.000, 1.000, 1.000, 1.000)",
				3 => "sky DaySky, fog on, light 1 RGBA(0.500, 0.500, 0.500, 1.000)",
				_ => "sky DaySky, fog on, light 1 RGBA(1.000, 1.000, 1.000, 1.000)",
			}, screen);
		}
		Assert.Equal (4, seen.Count);
	}

	[Fact]
	public void SteeringRampsToEachSideAndBackToNone () {
		var screens = Screens ("Level", "right", "right", "wait=2", "up", "left", "wait=2", "up");
		// Each side word adds 0.05, holding through two seconds reaches full lock, and up drops
		// straight to 0.00; entry i is checked on screen i+1 because screen 0 is the start.
		string[] steering = { "0.05", "0.10", "1.00", "0.00", "-0.05", "-1.00", "0.00" };
		for (int i = 0; i < steering.Length; i++) {
			Assert.Contains ("steering " + steering [i] + ",", screens [i + 1]);
		}
	}

	[Fact]
	public void FallingIntoTheWaterLosesTheGameOnce () {
		var screens = Screens ("Level", "water", "wait=61");
		Assert.Contains ("sound: WaterSplash\nsound: Loose\nanalytics: GameOver Water Drown", screens [1]);
		Assert.Contains ("camera -> none", screens [1]);
		Assert.False (Object.FindObjectOfType<camSwitcher> ().enabled);
		Assert.True (Shows (screens [1], "LoosePanel") && !Shows (screens [1], "WinPanel"));
		// The 61-second wait runs past the time limit, so the missing second Loose sound shows
		// that the loss fires once.
		Assert.DoesNotContain ("sound: Loose", screens [2]);
	}

	[Fact]
	public void TheTimeLimitLosesTheGame () {
		// The limit lies between 59 and 61 seconds: there is no loss panel at 59 and there is one
		// by 61.
		var screens = Screens ("Level", "wait=59", "wait=2");
		Assert.False (Shows (screens [1], "LoosePanel"));
		Assert.Contains ("sound: Loose", screens [2]);
		Assert.True (Shows (screens [2], "LoosePanel"));
	}
}
