/*
 * Runs the mixing scene for lipstick, blush and nail polish, from dragging ingredients to the bowl
 * point, through the valves and the belt, and checks the mould order that is kept and the scene
 * that follows.
 */
using UnityEngine;
using Xunit;

public class MixingTests : Play
{
	const string Ingredients = "wait 2\ndrag item1 -4.47 0.2\nwait 9\ndrag item2 -4.47 0.2\nwait 9\ndrag item3 -4.47 0.2\nwait 7";
	/// <summary>
	/// Moulds 1, 5 and 9 go onto the belt in that order, and then valve4 is tapped three times,
	/// nine seconds apart.
	/// </summary>
	const string MouldsAndFills = "click valve1\nwait 6\nclick valve2\nwait 1\nclick valve3\nwait 3\n"
		+ "drag mold1 beltCol\ndrag mold5 beltCol\ndrag mold9 beltCol\nwait 8\n"
		+ "click valve4\nwait 9\nclick valve4\nwait 9\nclick valve4\nwait 9\nclick next\nwait 0.1";

	[Fact]
	public void LipstickIsPouredMixedHeatedAndFilledIntoThreeMoulds()
	{
		LoadWith(2, 1);
		Assert.Contains("[ads] interstitial shown", Output);
		Run(Ingredients);
		Assert.True(Enabled("Start"));
		Run("click Start\nwait 5");
		Assert.True(Sprite("finalmixture").color.a >= 1f);
		Assert.True(Enabled("valve1"));
		Run(MouldsAndFills);
		// LoadWith was given no moulds, so this list comes only from the belt drags.
		Assert.Equal(new[] { 1, 5, 9 }, s1_Lipstick.moldNumber);
		Assert.Equal(3, Engine.Scene);
	}

	[Fact]
	public void BlushWeldsFourCracksAndFitsFourPipePartsBeforeValveOneOpens()
	{
		LoadWith(2, 2);
		Run(Ingredients + "\nclick Start\nwait 7");
		Assert.False(Enabled("valve1"));
		// The same drag held for 1 instead of 3, as in the last test, leaves the crack only
		// part-faded.
		Run("drag weldmachine crack1 3\ndrag weldmachine crack2 3\ndrag weldmachine crack3 3\ndrag weldmachine crack4 3\nwait 3");
		Assert.Equal(4, Find("cracks").transform.childCount);
		Run("drag part1 part1a\ndrag part2 part2a\ndrag part3 part3a\ndrag part4 part4a\nwait 3");
		Assert.Equal(4, Find("parts").transform.childCount);
		Assert.True(Enabled("valve1"));
	}

	[Fact]
	public void NailPolishPoursItsThirdIngredientFromTheDropperAndFillsBottles()
	{
		LoadWith(2, 4);
		// Nail polish takes its third ingredient from item3front, and the other steps stay the
		// same.
		Run(Ingredients.Replace("drag item3 ", "drag item3front "));
		Assert.True(Sprite("oilinbowl").size.y > 0.15f);
		Assert.True(Enabled("Start"));
		Run("click Start\nwait 5\n" + MouldsAndFills);
		Assert.Equal(new[] { 1, 5, 9 }, s1_Lipstick.moldNumber);
		Assert.Equal(3, Engine.Scene);
	}

	[Fact]
	public void APieceDroppedOutsideItsPlaceGoesBack()
	{
		LoadWith(2, 1);
		Run("wait 2");
		Vector3 start = Pos("item1");
		Run("drag item1 0 2");
		Assert.Equal(start, Pos("item1"));
		Assert.True(Playing("p1"));
		// The piece keeps its drag script, so it can be dragged again.
		Assert.NotNull(Find("item1").GetComponent<s1_drag>());
	}

	[Fact]
	public void ACrackLeftBeforeItFadesStaysAndTheFlareStops()
	{
		LoadWith(2, 2);
		Run(Ingredients + "\nclick Start\nwait 7\ndrag weldmachine crack1 1");
		Assert.InRange(Sprite("crack1").color.a, 0.01f, 0.99f);
		Assert.Equal(0, Find("cracks").transform.childCount);
		Assert.False(Playing("flare"));
	}
}
