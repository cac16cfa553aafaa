/*
 * Covers the packing scenes: boxing three packs, capping and packing bottles, collecting shop
 * items and the final item, and the unlock flag and scene that follow each. Shared lists are
 * filled before LoadWith wherever the scene must find them when it loads.
 */
using UnityEngine;
using Xunit;

public class PackingTests : Play
{
	const string ThreePacks = "wait 2\ndrag pack1 boxCol\nwait 2\ndrag pack2 boxCol\nwait 2\ndrag pack3 boxCol\nwait 1";

	[Fact]
	public void PackingBoxesThreePacksAndNextSavesTheUnlockFlag()
	{
		LoadWith(5, 1, 1, 5, 9);
		// colorSel is given a value here so the test can see it emptied by next.
		s2_MoldColors.colorSel.Add(Color.white);
		Run(ThreePacks);
		Assert.Equal(3, Find("kits").transform.childCount);
		Run("click box1\nwait 1\nclick next\nwait 0.1");
		Assert.Empty(s1_Lipstick.moldNumber);
		Assert.Empty(s2_MoldColors.colorSel);
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_2_LOCKED"));
		Assert.Equal(1, Engine.Scene);
	}

	[Theory]
	[InlineData(1, "LEVEL_3_LOCKED")]
	[InlineData(2, "LEVEL_4_LOCKED")]
	[InlineData(3, null)]
	public void TheFinishedKitCountNamesTheFlagThatIsSaved(int kitsBefore, string flag)
	{
		// selUnlockCount is the number of kits finished before this one: 1 saves LEVEL_3_LOCKED, 2
		// saves LEVEL_4_LOCKED and 3 saves none, and every other flag reads 0.
		LoadWith(5, 2);
		GameManager.Instance.selUnlockCount = kitsBefore;
		Run(ThreePacks + "\nclick box2\nwait 1\nclick next\nwait 0.1");
		foreach (string level in new[] { "LEVEL_2_LOCKED", "LEVEL_3_LOCKED", "LEVEL_4_LOCKED" })
		{
			Assert.Equal(level == flag ? 1 : 0, PlayerPrefs.GetInt(level));
		}
	}

	[Fact]
	public void TheBoxRefusesAPackThatIsNotInPlay()
	{
		LoadWith(5, 1);
		Run("wait 2");
		// pack2 is not in play for this product, so the test adds the drag script itself to make
		// it draggable, and the box must still refuse it.
		Find("pack2").AddComponent<s3_drag>();
		Run("drag pack2 boxCol");
		Assert.Equal(-11f, Pos("pack2").x, 3);
		Assert.Equal(1, GameManager.Instance.kitPack);
		Assert.Equal(0, Find("kits").transform.childCount);
	}

	[Fact]
	public void EachBottleIsCappedAndPackedThenTheCoverCloses()
	{
		Color[] colours = { new Color(1f, 0.7f, 0.4f, 1f), new Color(1f, 0.2f, 0.9f, 1f), new Color(0.2f, 0.3f, 0.9f, 1f) };
		// The list is filled before LoadWith, so it is in place when scene 6 loads.
		s2_MoldColors.colorSel.AddRange(colours);
		LoadWith(6, 4, 3, 1, 2);
		for (int k = 1; k <= 3; k++)
		{
			// Cap k goes onto its own cap{k}a, which is then fully shown, before pack k is boxed.
			Run("wait 4\ndrag cap" + k + " cap" + k + "a\nwait 2");
			Assert.Equal(1f, Sprite("cap" + k + "a").color.a);
			Run("drag pack" + k + " boxCol");
		}
		Run("wait 3");
		Assert.Equal(3, Find("Packs").transform.childCount);
		Assert.Equal(colours[1], Sprite("colorMold2").color);
		Assert.Equal(-1.14f, Pos("cover").y, 3);
		Run("click next\nwait 0.1");
		Assert.Equal(7, Engine.Scene);
	}

	[Fact]
	public void ACapDroppedOnAnotherBottleGoesBack()
	{
		s2_MoldColors.colorSel.AddRange(new[] { Color.white, Color.white, Color.white });
		LoadWith(6, 4, 1, 2, 3);
		Run("wait 4\ndrag cap1 cap2a");
		Assert.Equal(0.72f, Pos("cap1").y, 3);
		Assert.Equal(0f, Sprite("cap2a").color.a);
		Assert.NotNull(Find("cap1").GetComponent<s5_drag>());
	}

	[Fact]
	public void ShopItemsDroppedOnTheShelfAreCollectedAndOthersGoBack()
	{
		LoadWith(7, 4);
		Vector3 start = Pos("item15");
		Run("drag item12 col\ndrag item15 4 -2.8\nwait 1");
		Assert.Equal(new[] { 12 }, s6_Shop.itemNmbr);
		Assert.Equal("shopItems", Find("item12").transform.parent.name);
		Assert.Equal(start, Pos("item15"));
	}

	[Fact]
	public void TheFinalItemGoesInOncePerShopItemThenTheEndEffectPlays()
	{
		// Two shop items are listed, so the final item is sent back after the first drop and the
		// end effect plays only after the second.
		s6_Shop.itemNmbr.AddRange(new[] { 11, 14 });
		Run("load 8\nwait 0.1");
		Vector3 start = Pos("item");
		Run("drag item col\nwait 1");
		Assert.Equal(9, Find("free-tag").transform.GetChild(1).GetComponent<tk2dTextMesh>().SortingOrder);
		Assert.Equal(start, Pos("item"));
		Assert.NotNull(Find("item").GetComponent<s7_drag>());
		Assert.False(Playing("endtask"));
		Run("drag item col\nwait 1");
		Assert.True(Playing("endtask"));
	}
}
