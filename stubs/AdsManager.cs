// A plain stand-in for the ad service: no ad is shown, each call prints one line.
using System;

public class AdsManager {
	public static AdsManager Instance = new AdsManager ();

	public void showBanner () {
		Console.WriteLine ("ads: showBanner");
	}

	public void hideBanner () {
		Console.WriteLine ("ads: hideBanner");
	}

	public void showNativeAds (string size) {
		Console.WriteLine ("ads: showNativeAds " + size);
	}

	public void hideLargeNativeAd () {
		Console.WriteLine ("ads: hideLargeNativeAd");
	}

	public void showHeyzapUnity () {
		Console.WriteLine ("ads: showHeyzapUnity");
	}
}
