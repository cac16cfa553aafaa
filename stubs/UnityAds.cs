// Stand-in for Unity Ads (UnityEngine.Advertisements): supported, ready only once Initialize was
// called; it shows nothing and prints one line where a video would show.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool initialized;

		public static bool isSupported => true;

		public static void Initialize(string gameId) => initialized = true;

		public static bool IsReady() => initialized;

		public static void Show() => Console.WriteLine("[ads] unity video shown");
	}
}
