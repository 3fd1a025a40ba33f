using System;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

/// <summary>
/// Saving to a slot at the save point, and loading from a slot on leaving the title, run through
/// the player as a player does.
/// </summary>
public class SaveLoadTests : IDisposable
{
	/// <summary>
	/// A new game to the first map, then one step right and a press against the save point.
	/// </summary>
	private const string TO_SAVE_POINT = "wait 120\ntap button_start\nwait 60\ntap button_yes\nwait 60\ntap button_1\nwait 60\ntap button_a\nwait 120\n"
		+ "touch 320 568 2\nwait 30\ntouch 320 568 2\nwait 120\nkey RightArrow 20\nwait 20\nkey RightArrow 5\nwait 20\nkey RightArrow 5\nwait 60\n";
	private const string FIRST_SAVE_TUTORIAL = "タイプライターで　いまの　きろくを　のこせるよ。";
	private const string SAVE_TO_SLOT_1 = TO_SAVE_POINT + "dump\nkey Z 2\nwait 30\ntap button_slot_1\nwait 30\ndump\ntap button_yes\nwait 40\ndump\nwait 120\n";
	
	public void Dispose()
	{
		Engine.Reset();
	}
	
	[Fact]
	public void TheSavePointWritesTheSlotAndUsesTheInkRibbon()
	{
		string folder = PlayerRun.NewSaveFolder();
		string[] screens = PlayerRun.Run(folder, SAVE_TO_SLOT_1 + "quit\n").Split("--\n");
		Assert.Contains(FIRST_SAVE_TUTORIAL, screens[0]);
		Assert.DoesNotContain(FIRST_SAVE_TUTORIAL, screens[1]);
		Assert.Contains("１にセーブしますか？", screens[1]);
		Assert.Contains("はじまりの部屋", screens[2]);
		Assert.Contains("／００１", screens[2]);
		
		PlayData playData = PlayerRun.LoadPlayData(folder);
		PlayData.Slot slot = playData.slots[0];
		Assert.Equal(SaveSlot.Slot1, playData.currentSaveSlot);
		Assert.Equal(1, slot.saveCount);
		Assert.Equal(201180, slot.currentMapID);
		Assert.NotEqual(0L, slot.saveTime);
		Assert.True(slot.playTime > 0);
		Assert.DoesNotContain(slot.belongingsInBag1, b => b.itemType == 46 && b.count > 0);
	}
	
	[Fact]
	public void WithoutARibbonTheSaveIsRefused()
	{
		// The start bag's one ribbon goes on the first save; the second try is refused.
		string folder = PlayerRun.NewSaveFolder();
		string[] screens = PlayerRun.Run(folder, SAVE_TO_SLOT_1 + "key RightArrow 5\nwait 60\ntap button_slot_2\nwait 30\ndump\ntap button_ok\nwait 30\nquit\n").Split("--\n");
		Assert.Contains("ここではセーブできません。", screens[3]);
		// the typewriter's tutorial played on the first save only
		Assert.DoesNotContain(FIRST_SAVE_TUTORIAL, screens[3]);
		Assert.Equal(0L, PlayerRun.LoadPlayData(folder).slots[1].saveTime);
	}
	
	[Fact]
	public void LoadGoesOnFromTheChosenSlotsMap()
	{
		string folder = PlayerRun.NewSaveFolder();
		PlayData saved = PlayerRun.LoadPlayData(folder);
		saved.keyTypeSelected = true;
		saved.slots[1].playTime = 600;
		saved.slots[1].saveTime = 1700000000;
		saved.slots[1].saveCount = 4;
		saved.slots[1].currentMapID = 201190;
		saved.slots[1].currentMapChipNo = 11;
		saved.slots[1].grenadeGunItemType = 10;
		Assert.True(saved.Save(PlayData.SAVE_OPTION_ALL));
		Engine.Reset();
		
		string[] screens = PlayerRun.Run(folder, "wait 120\ntap button_start\nwait 60\ndump\nkey X 2\nwait 120\ndump\n"
			+ "tap button_start\nwait 60\ntap button_new\nwait 30\ndump\ntap button_no\nwait 30\n"
			+ "tap button_slot_2\nwait 30\ndump\ntap button_yes\nwait 200\nquit\n").Split("--\n");
		Assert.Contains("／００４", screens[0]);
		Assert.Contains("button_new", screens[0]);
		Assert.Contains("button_start", screens[1]);
		Assert.Contains("はじめから始めますか？", screens[2]);
		Assert.Contains("２から始めますか？", screens[3]);
		
		PlayData loaded = PlayerRun.LoadPlayData(folder);
		Assert.Equal(SaveSlot.Slot2, loaded.currentSaveSlot);
		Assert.Equal(201190, loaded.currentMapID);
		Assert.Equal(4, loaded.saveCount);
		Assert.Equal(10, loaded.grenadeGunItemType);
	}
}

}
