// Stand-ins for the ad SDKs (Upsight, Heyzap, AppLovin): no network, each call prints what it would do.
// A Heyzap fetch makes its placement available and a show uses it up.
using System;
using System.Collections.Generic;

public static class Upsight
{
	public static void init(string appToken, string appSecret, object pushProjectNumber)
	{
		Console.WriteLine("Upsight.init " + appToken);
	}

	public static void requestAppOpen()
	{
		Console.WriteLine("Upsight.requestAppOpen");
	}

	public static void sendContentRequest(string placement, bool showOverlay, bool animate, object options)
	{
		Console.WriteLine("Upsight.sendContentRequest " + placement);
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int flags)
	{
		Console.WriteLine("HeyzapAds.start " + publisherId);
	}
}

public class HZAd<T>
{
	static HashSet<string> fetched = new HashSet<string>();

	public static void fetch(string tag)
	{
		fetched.Add(tag);
		Console.WriteLine(typeof(T).Name + ".fetch " + tag);
	}

	public static bool isAvailable(string tag)
	{
		return fetched.Contains(tag);
	}

	public static void show(string tag)
	{
		if (fetched.Remove(tag))
			Console.WriteLine(typeof(T).Name + ".show " + tag);
	}
}

public class HZIncentivizedAd : HZAd<HZIncentivizedAd>
{
}

public class HZVideoAd : HZAd<HZVideoAd>
{
}

public static class AppLovin
{
	public static void InitializeSdk()
	{
		Console.WriteLine("AppLovin.InitializeSdk");
	}

	public static void LoadRewardedInterstitial()
	{
		Console.WriteLine("AppLovin.LoadRewardedInterstitial");
	}

	public static void ShowRewardedInterstitial()
	{
		Console.WriteLine("AppLovin.ShowRewardedInterstitial");
	}
}
