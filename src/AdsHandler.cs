/*
 * Keeps a static handle on itself from Awake. At Start it asks AdmobVGScript for an interstitial
 * unless the isAdsoff pref is 1. It shows the ad only while admobadspreloaded is set, which this
 * class never sets itself.
 */
using UnityEngine;

public class AdsHandler : MonoBehaviour {

	public static AdsHandler Instance;
	public bool admobadspreloaded;

	void Awake () {
		Instance = this;
	}

	void Start () {
		if (PlayerPrefs.GetInt ("isAdsoff") != 1) {
			AdmobVGScript.Instance.InitIntersetialAd ();
		}
	}

	public void ShowIntersetialAd () {
		if (admobadspreloaded && PlayerPrefs.GetInt ("isAdsoff") != 1) {
			AdmobVGScript.Instance.ShowAdmob ();
		}
	}
}
