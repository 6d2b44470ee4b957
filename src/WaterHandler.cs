/*
 * Ends the game as a loss when the Player-tagged collider leaves this trigger, after stopping the
 * camera follow, playing the splash and logging the drowning.
 */
using UnityEngine;

public class WaterHandler : MonoBehaviour {



	void OnTriggerExit(Collider Player){
		if (Player.tag == "Player") {
			print("PlayerEnter");
			FindObjectOfType<camSwitcher>().cameraTarget = null;
			FindObjectOfType<camSwitcher>().enabled = false;
			SoundManager.Instance.WaterSplashSound();
			GameManager.Instance.GameComplete(false);
			GoogleAnalyticsV4.instance.LogScreen("GameOver Water Drown");
		}


	}
}
