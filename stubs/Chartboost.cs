// Stand-in for the Chartboost SDK (ChartboostSDK): it caches and shows nothing and prints one line
// where an interstitial would show.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) { }

		public static void showInterstitial(CBLocation location) => Console.WriteLine("[ads] chartboost interstitial shown");
	}
}
