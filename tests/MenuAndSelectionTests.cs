/*
 * Checks the opening menu on a first and a later visit, the store links and how the exit dialog
 * blocks them, and the selection scene's loading cover, page arrows and locks.
 */
using UnityEngine;
using Xunit;

public class MenuAndSelectionTests : Play
{
	[Fact]
	public void FirstVisitPlaysTheLogoThenTheMenuComesInAndAnimates()
	{
		Assert.True(GameManager.Instance.b_IsFirstTime);
		Assert.True(Find("BgSound").GetComponent<AudioSource>().isPlaying);
		// The menu starts off screen at y 10, is mid-slide after three seconds and rests at 0
		// after eight.
		Assert.Equal(10f, Pos("MainMenu").y);
		Run("wait 3");
		Assert.Equal(0f, Find("LogoObject").transform.localScale.x);
		Assert.InRange(Pos("MainMenu").y, 0.01f, 9.99f);
		Run("wait 5");
		Assert.Equal(0f, Pos("MainMenu").y);
		Assert.True(Playing("shine"));
		Assert.Equal(-2.35f, Find("item3").transform.localPosition.y, 3);
		Assert.NotEqual(0f, Find("Rate").transform.localScale.x);
	}

	[Fact]
	public void LaterVisitSnapsTheMenuIntoPlaceAndResetsTheRun()
	{
		GameObject music = Find("BgSound");
		GameManager.Instance.selBtn = 3;
		GameManager.Instance.kitPack = 2;
		s1_Lipstick.moldNumber.Add(4);
		s5_Nailpolish.bottleCheck = 2;
		// Reloading scene 0 must keep the same music object and clear the run state set just
		// above.
		Run("load 0\nwait 0.1");
		Assert.Same(music, Find("BgSound"));
		Assert.Equal(0f, Pos("MainMenu").y);
		Assert.Equal(0f, Find("LogoObject").transform.localScale.x);
		Assert.Equal(0, GameManager.Instance.selBtn);
		Assert.Equal(0, GameManager.Instance.kitPack);
		Assert.Empty(s1_Lipstick.moldNumber);
		Assert.Equal(0, s5_Nailpolish.bottleCheck);
	}

	[Fact]
	public void RateOpensTheStorePageAndPlayLoadsSelection()
	{
		// The wait lets the menu finish coming in before Rate is tapped.
		Run("wait 8\nclick Rate");
		Assert.Contains("[engine] open market://details?id=com.example.cosmeticsfactory", Output);
		Run("click Play");
		Assert.Equal(1, Engine.Scene);
	}

	[Fact]
	public void StoreLinksStayShutWhileTheExitDialogIsUp()
	{
		GameManager.Instance.b_ExitDialogEnable = true;
		Run("wait 8\nclick Rate");
		TsAdsManager.LoadMoreFun();
		Assert.DoesNotContain("[engine] open", Output);
	}

	[Fact]
	public void LoadingBarFillsThenHidesTheCover()
	{
		Run("load 1\nwait 3");
		Assert.NotNull(Find("cover"));
		Run("wait 1");
		Assert.Null(Find("cover"));
	}

	[Fact]
	public void NextAndBackSlideThePagesAndDimTheArrowsAtTheEnds()
	{
		Run("load 1\nwait 0.1");
		Assert.False(Enabled("BackBtn"));
		Assert.Equal(0.4f, Sprite("BackBtn").color.a);
		// A tap on an arrow while the pages slide is refused and logged, and each finished slide
		// moves Objs by 10.
		Run("click NextBtn\nclick BackBtn");
		Assert.Contains("BackBtn takes no tap now", Output);
		Assert.False(Enabled("NextBtn"));
		Run("wait 1");
		Assert.Equal(-10f, Pos("Objs").x, 3);
		Assert.True(Enabled("BackBtn") && Enabled("NextBtn"));
		Run("click NextBtn\nwait 1\nclick NextBtn\nwait 1");
		Assert.Equal(-30f, Pos("Objs").x, 3);
		Assert.False(Enabled("NextBtn"));
		Assert.Equal(0.4f, Sprite("NextBtn").color.a);
		// Starting from -30: Back, a refused Next, then two more Backs give -20, -10 and 0.
		Run("click BackBtn\nclick NextBtn\nwait 1\nclick BackBtn\nwait 1\nclick BackBtn\nwait 1");
		Assert.Contains("NextBtn takes no tap now", Output);
		Assert.Equal(0f, Pos("Objs").x, 3);
		Assert.False(Enabled("BackBtn"));
		Assert.True(Enabled("NextBtn"));
	}

	[Fact]
	public void LocksFollowTheSavedFlagsAndOnlyAnOpenProductLoadsMixing()
	{
		// With only level 3's flag saved as 1, lock3 is hidden while lock2 stays shown, and the
		// Blushon tap loads nothing.
		PlayerPrefs.SetInt("LEVEL_3_LOCKED", 1);
		Run("load 1\nwait 0.1\nclick Blushon");
		Assert.Equal(1, Engine.Scene);
		Assert.Equal(1f, Sprite("lock2").color.a);
		Assert.Equal(0f, Sprite("lock3").color.a);
		Run("click Eyeshadows");
		Assert.Equal(3, GameManager.Instance.selBtn);
		Assert.Equal(2, Engine.Scene);
	}
}
