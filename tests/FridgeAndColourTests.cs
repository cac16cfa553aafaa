/*
 * Plays the fridge scene and the colouring scene for lipstick and nail polish, and checks where
 * moulds and bottles land, which colours they take and which scene loads next.
 */
using UnityEngine;
using Xunit;

public class FridgeAndColourTests : Play
{
	/// <summary>
	/// {0} is the mould object, which goes to col1, col2 and col3 in that order, with waits
	/// between.
	/// </summary>
	const string ThreeMoulds = "click lid\nwait 3\ndrag {0} col1\nwait 2\ndrag {0} col2\nwait 2\ndrag {0} col3\nwait 1";

	[Fact]
	public void FridgeTakesEachMouldIntoItsSlotThenFreezesAndAsksForAnAd()
	{
		LoadWith(3, 1, 1, 5, 9);
		Run(string.Format(ThreeMoulds, "actualMold"));
		Assert.Equal(3, Find("fridge").transform.childCount);
		// The third slot shows the last mould number given to LoadWith, 9.
		Assert.Equal("mold9", Sprite("mold3").sprite.name);
		Run("click lid\nwait 5");
		Assert.True(Sprite("Ice").color.a >= 1f);
		Assert.Contains("[ads] unity video shown", Output);
		Run("click next\nwait 0.1");
		Assert.Equal(4, Engine.Scene);
	}

	[Fact]
	public void AMouldDroppedOnASlotNotInPlayGoesBack()
	{
		LoadWith(3, 1, 1, 5, 9);
		Run("click lid\nwait 3\ndrag actualMold col2");
		// A drop on col2 before col1 is refused: the mould returns to x -0.09 and moldInFridge
		// stays 1.
		Assert.Equal(-0.09f, Pos("actualMold").x, 3);
		Assert.Equal(1, GameManager.Instance.moldInFridge);
		Assert.Equal(0, Find("fridge").transform.childCount);
	}

	[Fact]
	public void NailPolishBottlesGoIntoTheFridgeWithTheirShapesFill()
	{
		LoadWith(3, 4, 3, 1, 2);
		Run(string.Format(ThreeMoulds, "actualMold1"));
		Assert.Equal(3, Find("fridge").transform.childCount);
		Assert.Equal(0.09f, Find("mold1").transform.GetChild(0).localPosition.x, 3);
		Assert.Equal(-0.01f, Find("mold2").transform.GetChild(0).localPosition.x, 3);
	}

	[Fact]
	public void EachKitMouldTakesTheTappedColourAndTheKitIsPackedOut()
	{
		LoadWith(4, 1, 1, 5, 9);
		Run("wait 2\nclick Button2");
		// Button4 cannot be tapped right after Button2, and the long waits below give each mould
		// time before the next tap.
		Assert.False(Enabled("Button4"));
		Run("wait 18\nclick Button4\nwait 19\nclick Button6\nwait 18");
		Assert.Equal(new Color(1f, 0.3f, 0.7f, 1f), Sprite("shape1").color);
		Assert.Equal(new Color(1f, 0.1f, 0.1f, 1f), Sprite("shape2").color);
		Assert.Equal(new Color(0.9f, 0.9f, 0.3f, 1f), Sprite("shape3").color);
		Run("click Btn\nwait 5\nclick next\nwait 0.1");
		Assert.Equal(5, Engine.Scene);
	}

	[Fact]
	public void NailPolishColoursThreeBottlesThenGoesToTheBottles()
	{
		LoadWith(4, 4, 1, 2, 3);
		Run("wait 2\nclick Button1\nwait 7\nclick Button3\nwait 7\nclick Button5\nwait 7\nclick next\nwait 0.1");
		// colorSel holds the three colours in tap order, and nail polish moves on to scene 6, not
		// to scene 5 as lipstick does.
		Assert.Equal(new[] { new Color(1f, 0.7f, 0.4f, 1f), new Color(1f, 0.2f, 0.9f, 1f), new Color(0.2f, 0.3f, 0.9f, 1f) }, s2_MoldColors.colorSel);
		Assert.Equal(6, Engine.Scene);
	}
}
