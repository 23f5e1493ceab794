// Stand-in for the ad service (banner, interstitial and video ads). Ads are not rebuilt: each call
// prints one line and shows nothing.
using System;

public static class AdsManager
{
	public static void ShowBanner()
	{
		Console.WriteLine("ad banner");
	}

	public static void ShowAdmobInterstitial()
	{
		Console.WriteLine("ad interstitial");
	}

	public static void ShowUnityAdmob()
	{
		Console.WriteLine("ad unity");
	}

	/// <summary>
	/// Whether a rewarded video was shown; with no ad network, never.
	/// </summary>
	public static bool ShowRewardedVideo()
	{
		Console.WriteLine("ad rewarded: no video");
		return false;
	}
}
