/*
 * Plays the item scripts under player/ from a new game and checks the screen dumps they produce,
 * plus the saved play data for the item box. Run takes a script name and an optional save folder,
 * and makes a new folder when none is given. It returns one text per dump, so screens[i] is the
 * i-th dump of that script. The indexes here must therefore follow the order of dumps in each
 * script file. Dispose resets the engine after each test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

/// <summary>
/// The status screen's item commands, synthesis, the item box, the map view and
/// documents, each played from a new game on its script under player/.
/// </summary>
public class ItemTests : IDisposable
{
	public void Dispose()
	{
		Engine.Reset();
	}
	
	private static string[] Run(string name, string folder = null)
	{
		return PlayerRun.Screens(folder ?? PlayerRun.NewSaveFolder(), PlayerRun.Script(name));
	}
	
	[Fact]
	public void TheStatusScreenUsesEquipsChecksAndDiscardsItems()
	{
		string[] screens = Run("items");
		Assert.Contains("button_character_1", screens[0]);
		Assert.Contains("体力が満タンになった。", screens[1]);
		Assert.Contains("カギを回してみた。", screens[2]);
		Assert.Contains("古いカギだ。", screens[3]);
		Assert.Contains("装備する", screens[4]);
		Assert.Contains("捨てる", screens[5]);
		Assert.Contains("紙くずを捨てた。", screens[7]);
		Assert.Contains("はずす", screens[8]);
	}
	
	[Fact]
	public void SynthesisJoinsOnlyThePairsTheSheetLists()
	{
		string[] screens = Run("synthesis");
		Assert.Contains("赤い石と古いカギは合わせられない。", screens[1]);
		Assert.Contains("赤い石と青い石を合わせた。", screens[3]);
		Assert.Contains("紫の石を手に入れた。", screens[4]);
		Assert.Contains("紫の石", screens[5]);
	}
	
	[Fact]
	public void TheItemBoxKeepsWhatIsPutInAcrossASave()
	{
		string folder = PlayerRun.NewSaveFolder();
		// The folder is made here so the play data the script saved can be read back from it
		// afterwards.
		string[] screens = Run("itembox", folder);
		Assert.Contains("button_box_item_00", screens[0]);
		Assert.Contains("はじまりの部屋", screens[2]);
		
		PlayData playData = PlayerRun.LoadPlayData(folder);
		PlayData.Slot slot = playData.slots[0];
		// These values come from the saved file, not the live game, so they pass only if the save
		// wrote the box and bag of slots[0]: item type 14 in the first box tray and type 0 in the
		// second bag tray.
		Assert.Equal(14, slot.belongingsInBox[0].itemType);
		Assert.Equal(0, slot.belongingsInBag1[1].itemType);
	}
	
	[Fact]
	public void TheMapViewShowsTheHeldFloorsAndTheCurrentMap()
	{
		string[] screens = Run("mapview");
		Assert.DoesNotContain("button_map_00", screens[0]);
		Assert.Contains("はじまりの部屋の地図", screens[0]);
		Assert.Contains("button_map_00", screens[1]);
		Assert.DoesNotContain("はじまりの部屋の地図", screens[2]);
	}
	
	[Fact]
	public void DocumentsTurnTheirPagesFromTheScriptAndTheStatusScreen()
	{
		string[] screens = Run("documents");
		Assert.Contains("一ページ目。", screens[0]);
		Assert.Contains("二ページ目。", screens[1]);
		Assert.Contains("一ページ目。", screens[2]);
		Assert.Contains("メモ", screens[3]);
		Assert.Contains("一ページ目。", screens[4]);
		Assert.Contains("二ページ目。", screens[5]);
		Assert.DoesNotContain("ページ目", screens[6]);
	}
}

}
