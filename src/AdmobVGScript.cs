/*
 * Keeps a single persistent AdmobVGScript reachable through Instance, and loads and shows an AdMob
 * interstitial through it. InitIntersetialAd must run before ShowAdmob, since it creates the ad
 * object that ShowAdmob uses. The loaded and failed handlers write
 * AdsHandler.Instance.admobadspreloaded, which other code can read to tell whether an ad is ready.
 * The close and failure handlers hide the "Loading" object.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;




public class AdmobVGScript : MonoBehaviour
{
    private static AdmobVGScript _instance;
    InterstitialAd interstitial;

    public static AdmobVGScript Instance{
        get{
            return _instance;
        }
    }

    private void Awake()
    {
        // The first instance to wake is kept and survives scene loads; any later copy, such as one
        // in a reloaded scene, destroys its own GameObject.
        if(_instance==null){
			DontDestroyOnLoad (this.gameObject);
            _instance = this;
        }
        else if(_instance!=this){
            Destroy(gameObject);
        }
    }
    // Use this for initialization
    void Start () {
	
	}
    public void InitIntersetialAd(){
		string adUnitId = _VGAdsIdScript._AdmobAndroidIntersetialID;
        interstitial = new InterstitialAd(adUnitId);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        interstitial.OnAdClosed += _interstitial_OnAdClosed;
        interstitial.OnAdFailedToLoad += _interstitial_OnAdFailedToLoad;
        interstitial.OnAdLeavingApplication += _interstitial_OnAdLeavingApplication;
        interstitial.OnAdLoaded += _interstitial_OnAdLoaded;
        interstitial.OnAdOpening += _interstitial_OnAdOpening;
        // This check runs right after the load request; if the ad is not loaded yet the flag is
        // left unchanged and OnAdLoaded sets it later.
        if(interstitial.IsLoaded()){
            AdsHandler.Instance.admobadspreloaded=true;
        }
    }
    public void ShowAdmob(){
        interstitial.Show ();
    }
    //AdmobEvent Listeners _AdmobInterstitialAd
    private void _interstitial_OnAdOpening(object sender, EventArgs e)
    {
		Debug.Log(this.GetType().ToString() + "- OnAdOpening() was fired ");
    }

    private void _interstitial_OnAdLoaded(object sender, EventArgs e)
	{
		Debug.Log(this.GetType().ToString() + "- OnAdLoaded() was fired ");
        AdsHandler.Instance.admobadspreloaded=true;
    }

    private void _interstitial_OnAdLeavingApplication(object sender, EventArgs e)
	{
		Debug.Log(this.GetType().ToString() + "- OnAdLeavingApplication() was fired ");
    }

    private void _interstitial_OnAdClosed(object sender, EventArgs e)
	{
		Debug.Log(this.GetType().ToString() + "- OnCloseAd() was fired ");
		GameObject.Find("Loading").SetActive(false);
    }

    private void _interstitial_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
		Debug.Log(this.GetType().ToString() + "- OnAdFailedToLoad() was fired ");
		// Clears the ready flag that OnAdLoaded or InitIntersetialAd may have set.
		AdsHandler.Instance.admobadspreloaded = false;
		GameObject.Find("Loading").SetActive(false);
    }
}
