/*
 * Runs the game through the shared Play harness and checks its ad calls, the publisher page each
 * account opens, how SoundManager shares its effect and loop sources, and the motion of arrows and
 * pulses. Ad and engine calls are checked by the lines they leave in Output, in the order they
 * were made. Motion is checked by sampling a position or scale once per frame with Frames.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsSoundAndEffectTests : Play
{
	[Fact]
	public void AdsAreSetUpOnceARunAndTheirCallsReachTheSdks()
	{
		// The constructor has already started scene 0, so one banner line across both loads shows
		// the setup is not repeated.
		Run("load 0\nwait 0.1");
		Assert.Single(Regex.Matches(Output, @"\[ads\] banner shown"));
		TsAdsManager.HideAdmob();
		TsAdsManager.VisibleAdmob();
		TsAdsManager.ShowChartboost();
		TsAdsManager.ShowUnityAd();
		Assert.EndsWith("[ads] banner hidden\n[ads] banner shown at Bottom\n[ads] chartboost interstitial shown\n[ads] unity video shown\n", Output);
	}

	[Fact]
	public void ShowUnityAdFallsBackToTheInterstitialWhenNoVideoIsReady()
	{
		// With no video ready, each ShowUnityAd call falls back, so two calls give two
		// interstitial lines.
		Engine.Reset();
		TsAdsManager.InitializeAdmobInterstitial();
		TsAdsManager.ShowUnityAd();
		TsAdsManager.ShowUnityAd();
		Assert.EndsWith("[ads] interstitial shown\n[ads] interstitial shown\n", Output);
	}

	[Theory]
	[InlineData(AccountName.KidsFunStudio, "Alpha Apps")]
	[InlineData(AccountName.DorralorStudio, "Beta Apps")]
	[InlineData(AccountName.DoctorsFunStudio, "Gamma Apps")]
	[InlineData(AccountName.LittleChampStudio, "Delta Apps")]
	[InlineData(AccountName.Top3DGamers, "Epsilon Apps")]
	[InlineData(AccountName.ExtremeLogics, "Zeta Apps")]
	[InlineData(AccountName.RenbeBex, "Eta Apps")]
	public void LoadMoreFunOpensThePublisherSearchOfTheAccount(AccountName account, string publisher)
	{
		TsAdsManager.FirstTimeFlag = false;
		Run("load 0");
		// The account is set on the reloaded manager before the wait runs any frame.
		Find("TsAdsManager").GetComponent<TsAdsManager>().GameAccount = account;
		Run("wait 0.1");
		TsAdsManager.LoadMoreFun();
		Assert.EndsWith("[engine] open market://search?q=pub:" + publisher + "\n", Output);
	}

	[Fact]
	public void EffectsOverlapOnOneSourceAndALoopReplacesTheLoopPlaying()
	{
		LoadWith(7, 1);
		SoundManager sound = SoundManager.instance;
		Assert.Same(Find("SoundManager").GetComponent<SoundManager>(), sound);
		sound.effectSource.clip = sound.LetsPlay;
		sound.effectSource.Play();
		// PlayEffect must leave the clip already on effectSource in place and still playing.
		sound.PlayEffect(sound.whistle);
		Assert.Same(sound.LetsPlay, sound.effectSource.clip);
		Assert.True(sound.effectSource.isPlaying);
		sound.PlayLoop(sound.beltSound);
		sound.PlayLoop(sound.robotSound);
		Assert.Same(sound.robotSound, sound.loopSource.clip);
		Assert.True(sound.loopSource.isPlaying);
		sound.StopLoop();
		Assert.Null(sound.loopSource.clip);
		Assert.False(sound.loopSource.isPlaying);
	}

	[Fact]
	public void ArrowsBobAndTheDraggablePulsePausesWhileHeld()
	{
		LoadWith(5, 1);
		float[] arrow = Frames(60, () => Pos("pointer_2").y);
		Assert.Equal(0.6f, arrow.Min(), 2);
		Assert.Equal(0.8f, arrow.Max(), 2);
		Assert.Single(Frames(30, () => Pos("next").x).Distinct());
		Find("next").GetComponent<LeftArrowEffect>().enabled = true;
		Assert.Equal(5.8f, Frames(60, () => Pos("next").x).Min(), 2);

		Run("wait 2");
		Assert.True(Frames(30, () => Find("pack1").transform.localScale.x).Distinct().Count() > 10);
		Engine.Press(Find("pack1"));
		Engine.Frame();
		Assert.Single(Frames(30, () => Find("pack1").transform.localScale.x).Distinct());
		Engine.Release();
		Assert.True(Frames(30, () => Find("pack1").transform.localScale.x).Distinct().Count() > 10);
		Run("drag pack1 boxCol");
		Assert.Single(Frames(30, () => Find("pack1").transform.localScale.x).Distinct());

		// A mould sent again after its pulse was stopped pulses from full size, as the first did.
		LoadWith(3, 1, 1, 5, 9);
		Run("click lid\nwait 3");
		// Frames are stepped until the pulse has shrunk below 0.91, so the mould is sent while
		// smaller than full size. iTween.Advance takes its start from the current scale on its
		// first frame, so the range checked below would start from the shrunk size unless the
		// scale were restored first.
		for (int i = 0; i < 60 && Find("actualMold").transform.localScale.x > 0.91f; i++)
		{
			Engine.Frame();
		}
		Run("drag actualMold col1\nwait 6");
		float[] mould = Frames(60, () => Find("actualMold").transform.localScale.x);
		Assert.InRange(mould.Min(), 0.8f, 0.9f);
		Assert.InRange(mould.Max(), 1f, 1.1f);
	}

	/// <summary>
	/// Steps one frame before each sample, so the first value already shows a frame of motion.
	/// </summary>
	static float[] Frames(int count, System.Func<float> sample) =>
		Enumerable.Range(0, count).Select(_ =>
		{
			Engine.Frame();
			return sample();
		}).ToArray();
}
