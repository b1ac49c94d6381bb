// Stand-in for the ad and in-app service, not a rebuild: each show call prints what it was asked to show.
// No video ad is ready unless a test's own call sets one of the three ready flags.
using UnityEngine;

public class AdsInappManager : MonoBehaviour {
	public bool chartboostVideoReady, leadboltVideoReady, unityAdsVideoReady;

	public bool _isChartboostHasRewardedVideo () {
		return chartboostVideoReady;
	}

	public bool isLeadboltVideoAvailable () {
		return leadboltVideoReady;
	}

	public bool isUnityAdsVideoAvailable () {
		return unityAdsVideoReady;
	}

	public void showInterstitialAd () {
		Debug.Log ("Ads: interstitial ad");
	}

	public void showVideoAd () {
		Debug.Log ("Ads: video ad");
	}

	public void showMoreApps () {
		Debug.Log ("Ads: more apps");
	}

	public void showRateUs () {
		Debug.Log ("Ads: rate us page");
	}
}
