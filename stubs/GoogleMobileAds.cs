// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): it loads and shows nothing and
// prints one line where an ad would show. An interstitial shows once for each load.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;

			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) => this.position = position;

		public void LoadAd(AdRequest request) { }

		public void Show() => Console.WriteLine("[ads] banner shown at " + position);

		public void Hide() => Console.WriteLine("[ads] banner hidden");
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) => loaded = true;

		public void Show()
		{
			if (loaded)
			{
				Console.WriteLine("[ads] interstitial shown");
			}
			loaded = false;
		}
	}
}
