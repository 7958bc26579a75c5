/*
 * Stand-in for the ad SDKs' wrapper (AdMob, Chartboost, Unity Ads), which is not part of this
 * project: each call prints which ad it stands for, and the two links are the ones kept in
 * PlayerPrefs under StaticVariables.MoreAppsLink and StaticVariables.RateUsLink.
 */
using UnityEngine;

public static class AdNetwork
{
	static void Show(string ad) { Debug.Log("Ad: " + ad); }

	public static void loadAdNetwork() { Show("ad networks loaded"); }
	public static void showAdMob() { Show("AdMob banner shown"); }
	public static void stopAdMob() { Show("AdMob banner hidden"); }
	public static void LoadInterstitail() { Show("AdMob interstitial loaded"); }
	public static void showAdMobInterstitial() { Show("AdMob interstitial shown"); }
	public static void showChartboost() { Show("Chartboost interstitial shown"); }
	public static void ShowUnityAdd() { Show("Unity Ads video shown"); }
	public static string moreAppsLink() { return PlayerPrefs.GetString(StaticVariables.MoreAppsLink); }
	public static string rateUsLink() { return PlayerPrefs.GetString(StaticVariables.RateUsLink); }
}
