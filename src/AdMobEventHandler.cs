/*
 * Creates an AdMob interstitial when the component is enabled, requests an ad for it once in
 * Start, and shows it when ShowAdmob is called. Handlers are attached in OnEnable and detached in
 * OnDisable. Unity runs OnEnable before Start, so the field already holds an ad object when LoadAd
 * is called. The close and load-failure handlers hide the scene object named "Loading", and every
 * handler logs only when debug is set.
 */
using UnityEngine;
using GoogleMobileAds.Api;



public class AdMobEventHandler : MonoBehaviour
{
    public bool debug;
    public InterstitialAd _AdmobInterstitialAd;
    void OnEnable()
    {
        // A new ad object is built on each enable, so after a disable and re-enable the field and
        // its handlers refer to the new object.
        _AdmobInterstitialAd = new InterstitialAd(_VGAdsIdScript._AdmobAndroidIntersetialID);
        _AdmobInterstitialAd.OnAdClosed += _AdmobInterstitialAd_OnAdClosed;
        _AdmobInterstitialAd.OnAdFailedToLoad += _AdmobInterstitialAd_OnAdFailedToLoad;
        _AdmobInterstitialAd.OnAdLeavingApplication += _AdmobInterstitialAd_OnAdLeavingApplication;
        _AdmobInterstitialAd.OnAdLoaded += _AdmobInterstitialAd_OnAdLoaded;
        _AdmobInterstitialAd.OnAdOpening += _AdmobInterstitialAd_OnAdOpening;
    }
    void OnDisable()
    {
        _AdmobInterstitialAd.OnAdClosed -= _AdmobInterstitialAd_OnAdClosed;
        _AdmobInterstitialAd.OnAdFailedToLoad -= _AdmobInterstitialAd_OnAdFailedToLoad;
        _AdmobInterstitialAd.OnAdLeavingApplication -= _AdmobInterstitialAd_OnAdLeavingApplication;
        _AdmobInterstitialAd.OnAdLoaded -= _AdmobInterstitialAd_OnAdLoaded;
        _AdmobInterstitialAd.OnAdOpening -= _AdmobInterstitialAd_OnAdOpening;
    }
    // Use this for initialization
    void Start()
    {
        // Keeps this object, and with it the ad and its handlers, alive across scene loads.
        DontDestroyOnLoad(gameObject);
        //Admob
        _AdmobInterstitialAd.LoadAd(new AdRequest.Builder().Build());
    }
    public void ShowAdmob()
    {
        // Show is called without checking IsLoaded, so the caller decides when an ad is ready.
        _AdmobInterstitialAd.Show();
        print("Ab Chal gya ha");
    }
    //AdmobEvent Listeners _AdmobInterstitialAd
    private void _AdmobInterstitialAd_OnAdOpening(object sender, System.EventArgs e)
    {
        if (debug)
        {
            Debug.Log(this.GetType().ToString() + "- OnAdOpening() was fired ");
        }
    }

    private void _AdmobInterstitialAd_OnAdLoaded(object sender, System.EventArgs e)
    {
        if (debug)
        {
            Debug.Log(this.GetType().ToString() + "- OnAdLoaded() was fired ");
        }

    }

    private void _AdmobInterstitialAd_OnAdLeavingApplication(object sender, System.EventArgs e)
    {
        if (debug)
        {
            Debug.Log(this.GetType().ToString() + "- OnAdLeavingApplication() was fired ");
        }
    }

    private void _AdmobInterstitialAd_OnAdClosed(object sender, System.EventArgs e)
    {

     

        if (debug)
        {
            Debug.Log(this.GetType().ToString() + "- OnCloseAd() was fired ");
        }
        // GameObject.Find returns only active objects, so "Loading" must still be active when the
        // ad closes or this line throws.
        GameObject.Find("Loading").SetActive(false);

        Debug.Log("Admob Closed");
       
    }
    private void _AdmobInterstitialAd_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        if (debug)
        {
            Debug.Log(this.GetType().ToString() + "- OnAdFailedToLoad() was fired ");
        }
        // Hides "Loading" on failure too, so it is hidden whether or not the ad loads.
        GameObject.Find("Loading").SetActive(false);
    }
}
