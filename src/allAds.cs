using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;

/// <summary>
/// The ads of the menu and the shop. The callers check whether ads are off.
/// </summary>
public static class allAds {

	/// <summary>Saved int: nonzero turns ads off.</summary>
	public const string Army_REMOVE_ADS = "Army_REMOVE_ADS";
	public const string PACKAGE_NAME = "YOUR_PACKAGE_NAME";
	public const string MORE_APPS_URL = "market://search?q=pub:YOUR_PUBLISHER_NAME";
	const string ADMOB_INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";

	static InterstitialAd interstitial;

	public static void LoadAdsInterstitial () {
		interstitial = new InterstitialAd (ADMOB_INTERSTITIAL_ID);
		interstitial.LoadAd ();
	}

	public static void adMobIntWithUnity () {
		if (interstitial.IsLoaded ())
			interstitial.Show ();
		else
			unityAds ();
	}

	public static void unityAds () {
		if (Advertisement.isReady ("video"))
			Advertisement.Show ("video");
	}

	public static void appLovinAd () {
		AppLovin.ShowInterstitial ();
	}

	public static void chartboostAdsInter () {
		Chartboost.showInterstitial ("Default");
	}
}
