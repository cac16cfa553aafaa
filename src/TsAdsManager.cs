/*
 * Sets up and shows ads from three networks and opens store pages. The first Start in a run copies
 * the inspector settings into static fields. It then initialises the AdMob banner and
 * interstitial, Unity Ads and a cached Chartboost interstitial. The static show, hide and store
 * methods work from those fields, so they expect that Start to have run.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class TsAdsManager : MonoBehaviour {

	[Header ("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space(8)]
	public string PSInterstitialID = string.Empty;
	[Space(8)]
	public string PSUnityID = string.Empty;
	[Space(20)]
	public string GooglePackage = string.Empty;

	[Header ("Apple Ad Id's")]
	[Space(8)]
	public string APBannerID = string.Empty;
	[Space(8)]
	public string APInterstitialID = string.Empty;
	[Space(8)]
	public string APUnityID = string.Empty;
	[Space(8)]
	public string AppleURL = string.Empty;
	
	[Space(20)]
	public AMPosition BannerPosition;
	[Space(20)]
	public AccountName GameAccount;
	public bool IOSBannerTest;

	static string AMInterstitialLoc;
	static string AMBannerLoc = null;
	static string AndroidUnityIDLoc;
	static string IOSUnityIDLoc;
	static string AppleUrlLoc;
	static string BannerPosLoc;
	static string GooglePackageLoc;
	static string AccountNameLoc;
	static bool BannerTestLoc;
	/// <summary>
	/// The flag is static, so it stays true for later instances, and their inspector values are
	/// ignored.
	/// </summary>
	public static bool FirstTimeFlag = false;

	public static BannerView banner;
	public static InterstitialAd interstitial;

	void Start ()
	{
		if (FirstTimeFlag == false)
		{
			FirstTimeFlag = true;
			BannerPosLoc = BannerPosition.ToString ();
			AccountNameLoc = GameAccount.ToString ();
			AMBannerLoc = PSBannerID;
			AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
			
			GooglePackageLoc = GooglePackage;
			InitializeAdmobBanner ();
			InitializeAdmobInterstitial ();
			InitializeUnityAds ();
			
			InitializeChartboost ();
		}
	}

	#region Admob
	static void InitializeAdmobBanner ()
	{
		// The banner goes to the top only when BannerPosition's name is exactly "Top"; any other
		// value places it at the bottom.
		if (BannerPosLoc.Equals ("Top"))
		{
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		} else
		{
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
		}
		AdRequest request = createAdRequest ();

		banner.LoadAd (request);
		// The banner is shown as soon as it starts loading, and HideAdmob and VisibleAdmob toggle
		// it later.
		banner.Show ();
	}

	public static void InitializeAdmobInterstitial ()
	{
		interstitial = new InterstitialAd (AMInterstitialLoc);
		AdRequest request = createAdRequest ();
		interstitial.LoadAd (request);
	}

	public static void ShowAdmobInterstitial ()
	{
		interstitial.Show ();
		// An interstitial shows once, so the next one is requested as soon as this one is shown.
		InitializeAdmobInterstitial ();
	}

	private static AdRequest createAdRequest ()
	{
		// Every request is tagged for child-directed treatment.
		return new AdRequest.Builder ().TagForChildDirectedTreatment (true).Build ();
	}

	public static void VisibleAdmob ()
	{
		banner.Show ();
	}

	public static void HideAdmob ()
	{
		banner.Hide ();
	}
	#endregion

	#region Unity
	
	public void InitializeUnityAds ()
	{
		if (Advertisement.isSupported)
		{
			Advertisement.Initialize (AndroidUnityIDLoc);
		}
	}

	public static void ShowUnityAd ()
	{
		// If no Unity ad is ready, this falls back to the AdMob interstitial.
		if (Advertisement.IsReady ())
		{
			Advertisement.Show ();
		} else
		{
			ShowAdmobInterstitial ();
		}
	}
	#endregion

	#region ChartBoost

	
	void InitializeChartboost ()
	{
		// This caches an interstitial at the default location so ShowChartboost can display it
		// from that same location.
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
	
	public static void ShowChartboost ()
	{
		Chartboost.showInterstitial (CBLocation.Default);
	}
	#endregion


	public static void RateUs ()
	{
		// The store page is not opened while the exit dialog flag is set.
		if (!GameManager.Instance.b_ExitDialogEnable)
		{
			Application.OpenURL("market://details?id=" + GooglePackageLoc);
		}
	}

	public static void LoadMoreFun ()
	{
		if (!GameManager.Instance.b_ExitDialogEnable)
		{
		// Each known account name maps to one store publisher search, and a name matching none
		// opens nothing.
		if (AccountNameLoc.Equals ("KidsFunStudio"))
		{
			Application.OpenURL("market://search?q=pub:Alpha Apps");
		} else if (AccountNameLoc.Equals ("DorralorStudio"))
		{
			Application.OpenURL("market://search?q=pub:Beta Apps");
		} else if (AccountNameLoc.Equals ("DoctorsFunStudio"))
		{
			Application.OpenURL("market://search?q=pub:Gamma Apps");
		} else if (AccountNameLoc.Equals ("LittleChampStudio"))
		{
			Application.OpenURL("market://search?q=pub:Delta Apps");
		} else if(AccountNameLoc.Equals ("Top3DGamers"))
		{
			Application.OpenURL("market://search?q=pub:Epsilon Apps");
		}
		else if(AccountNameLoc.Equals ("ExtremeLogics"))
		{
			Application.OpenURL("market://search?q=pub:Zeta Apps");
		}
		else if(AccountNameLoc.Equals ("RenbeBex"))
		{
			Application.OpenURL("market://search?q=pub:Eta Apps");
		}
		}
	}
}
