/*
 * Plays one-shot sound effects through the AudioSource on the same object, which other scripts
 * reach through the static Instance set in Start.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager Instance;
	AudioSource audio;
	public AudioClip PopUp,PopDown,ButtonClick,WaterSplash,Star,Win,Loose;
	void Start () {
	
		Instance = this;
		// PlayOneShot lets clips overlap instead of cutting each other off.
		audio = GetComponent<AudioSource> ();
	}

	public void PopUpSound(){
	
		audio.PlayOneShot (PopUp);
	}

	public void PopDownSound(){

		audio.PlayOneShot (PopDown);
	}
	public void ButtonSound(){

		audio.PlayOneShot(ButtonClick);
	}

	public void WaterSplashSound(){
		audio.PlayOneShot(WaterSplash);
	}
	public void StarPickup(){
		audio.PlayOneShot(Star);
	}
	public void WinSound(){
	
		audio.PlayOneShot(Win);
	}
	public void LooseSound(){
	
		audio.PlayOneShot(Loose);
	}

}
