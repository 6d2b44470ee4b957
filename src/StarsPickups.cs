/*
 * Handles a star pickup: when the Player-tagged collider touches it, it hides itself, advances the
 * shared ring index and counter, and then activates the next star or the finish flag, retargeting
 * the arrow.
 */
using UnityEngine;

public class StarsPickups : MonoBehaviour {
	// Use this for initialization
	void Start () {

		// The first child is shown only in weather styles 2 and 3.
		if (WeatherHandler.Instance.WeatherStyle == 3 | WeatherHandler.Instance.WeatherStyle == 2) {
			this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
	}



	void OnTriggerEnter(Collider Player){
		if (Player.tag == "Player") {
			this.gameObject.SetActive(false);
			Rings.Instance.RingIndex++;
			SoundManager.Instance.StarPickup();
			GameManager.Instance.StarTxt.text = Rings.Instance.RingIndex+"/"+ Rings.Instance.TotalRings;

			// With 5 stars, the fifth pickup makes RingIndex 5, equal to TotalRings, so the flag
			// shows instead of indexing Stars.
			if(Rings.Instance.TotalRings == Rings.Instance.RingIndex){
				Rings.Instance.FinishFlag.SetActive(true);
				GameManager.Instance.ArrowTarget = Rings.Instance.FinishFlag.transform;
			}else{
				Rings.Instance.Stars[Rings.Instance.RingIndex].SetActive(true);
				GameManager.Instance.ArrowTarget = Rings.Instance.Stars[Rings.Instance.RingIndex].transform;
			}

	
		}

	}





}
