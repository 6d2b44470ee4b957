// The ad unit ids the ad scripts read: Google's published test interstitial for Android.
public class _VGAdsIdScript {

	public static string _AdmobAndroidIntersetialID = "ca-app-pub-3940256099942544/1033173712";
}
