// Stand-ins for the Flurry analytics, AdMob and AppLovin ad plug-ins: no service is reached, each call prints one line.
using System;

public class NerdFlurry
{
	public void StartSession(string apiKey)
	{
		Console.WriteLine("NerdFlurry.StartSession " + apiKey);
	}

	public void LogEvent(string eventName, bool timed)
	{
		Console.WriteLine("NerdFlurry.LogEvent " + eventName);
	}

	public void EndSession()
	{
		Console.WriteLine("NerdFlurry.EndSession");
	}
}

public enum AdMobAndroidAd
{
	Banner
}

public enum AdMobAdPlacement
{
	BOTTOM_CENTER
}

public static class AdMobAndroid
{
	internal static bool interstitialReady;

	public static void requestInterstital(string adUnitId)
	{
		Console.WriteLine("AdMobAndroid.requestInterstital " + adUnitId);
		// Ready at once, whereas the real AdMob plug-in reports ready only after the ad has
		// loaded.
		interstitialReady = true;
	}

	public static bool isInterstitalReady()
	{
		return interstitialReady;
	}

	public static void displayInterstital()
	{
		Console.WriteLine("AdMobAndroid.displayInterstital");
		interstitialReady = false;
	}

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Console.WriteLine("AdMobAndroid.createBanner " + type + " " + placement);
	}

	public static void hideBanner(bool hide)
	{
		Console.WriteLine("AdMobAndroid.hideBanner " + hide);
	}
}

public static class AppLovin
{
	public static void ShowInterstitial()
	{
		Console.WriteLine("AppLovin.ShowInterstitial");
	}
}
