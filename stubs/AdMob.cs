// Stand-in for the ad plugin and the ad service behind it (not the plugin's code): no ad is fetched
// or shown; each call prints what it does.
using UnityEngine;

public static class AdMob
{
	static bool loaded;

	/// <summary>
	/// Loads one interstitial.
	/// </summary>
	public static void requestInterstital(string androidPublisherId, string iPhonePublisherId)
	{
		loaded = true;
		Debug.Log("ad interstitial requested");
	}

	public static bool isInterstitalReady()
	{
		return loaded;
	}

	/// <summary>
	/// Shows the loaded interstitial and uses it up.
	/// </summary>
	public static void displayInterstital()
	{
		loaded = false;
		Debug.Log("ad interstitial shown");
	}
}

public static class AdBinding
{
	public static void destroyAdBanner()
	{
		Debug.Log("ad banner destroyed");
	}

	public static void showInterstitial()
	{
		Debug.Log("ad interstitial shown");
	}
}
