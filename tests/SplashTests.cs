/*
 * Checks that Splash hands over to MainMenu between one and three seconds, and that the host
 * refuses unknown scenes, unknown words and non-numeric seeds.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class SplashTests : Play {

	[Fact]
	public void SplashLoadsTheMainMenuAfterTwoSeconds () {
		Run ("Splash", "wait=1");
		Assert.Equal ("Splash", SceneManager.GetActiveScene ().name);
		Assert.Contains ("[MainMenu]", Run ("Splash", "wait=3"));
	}

	[Fact]
	public void AnUnknownSceneOrWordIsRefused () {
		Assert.False (Host.Run ("Nowhere"));
		Assert.False (Host.Run ("Splash", "jump"));
		Assert.False (Host.Run ("Level", "seed=x"));
	}
}
