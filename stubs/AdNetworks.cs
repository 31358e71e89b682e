// Stand-in for the AppLovin, AdMob and Chartboost ad services, which can't be had here: just the calls
// allAds makes, each printing the ad it shows.
using System;

public static class AppLovin {
	public static void ShowInterstitial () => Console.WriteLine ("ad: AppLovin interstitial");
}

namespace GoogleMobileAds.Api {

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd () => loaded = true;
		public bool IsLoaded () => loaded;

		/// <summary>An interstitial shows once; another needs another load.</summary>
		public void Show () {
			Console.WriteLine ("ad: AdMob interstitial " + adUnitId);
			loaded = false;
		}
	}
}

namespace ChartboostSDK {

	public static class Chartboost {
		public static void showInterstitial (string location) => Console.WriteLine ("ad: Chartboost interstitial " + location);
	}
}
