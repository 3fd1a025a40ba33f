using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

/// <summary>
/// From a new install to the first map: boot, a broken save, the title, a new game's questions,
/// the first map and the resume, each run through Main as the player joins it.
/// </summary>
public class NewGameTests : IDisposable
{
	private const string BOOT = "wait 120\ndump\n";
	private const string TO_WARNING = BOOT + "tap button_start\nwait 60\ndump\n";
	private const string TO_MAP = TO_WARNING + "tap button_yes\nwait 60\ntap button_1\nwait 60\ntap button_a\nwait 120\ndump\n";
	
	/// <summary>
	/// Leaves no loaded data or objects behind for the next test.
	/// </summary>
	public void Dispose()
	{
		Engine.Reset();
	}
	
	[Fact]
	public void BootReachesTheTitleAndABrokenSaveIsInitialised()
	{
		string folder = PlayerRun.NewSaveFolder();
		string[] screens = PlayerRun.Screens(folder, BOOT);
		Assert.Contains("button_start", screens[0]);
		string path = Path.Combine(folder, "play_data");
		Assert.True(System.IO.File.Exists(path));
		
		byte[] bytes = System.IO.File.ReadAllBytes(path);
		bytes[bytes.Length / 2] ^= 0x01;
		System.IO.File.WriteAllBytes(path, bytes);
		screens = PlayerRun.Screens(folder, BOOT + "tap button_ok\nwait 250\ndump\n");
		Assert.Contains("セーブデータがこわれています", screens[0]);
		Assert.Contains("button_start", screens[1]);
		PlayerRun.LoadPlayData(folder);
		
		// Refused, the storage permission is asked for on a new folder, and closing quits.
		string output = PlayerRun.Run(PlayerRun.NewSaveFolder(), BOOT + "tap button_ok\nwait 60\ndump\n", "--refuse-permission");
		Assert.Contains("ストレージの権限を", output);
		Assert.Single(output.Split("--\n"), s => s.Length > 0);
	}
	
	[Fact]
	public void TheTitleShowsItsVersionAndButtonsAndThePadsALeavesIt()
	{
		DataTests.LoadData();
		string[] screens = PlayerRun.Screens(PlayerRun.NewSaveFolder(), BOOT + "key Z 2\nwait 60\ndump\n");
		Assert.Contains("Ver.1.5.0\n", screens[0]);
		Assert.Contains("button_menu\n", screens[0]);
		Assert.DoesNotContain("button_start", screens[1]);
		Assert.Contains(Data.GetText(1360).Split("\n")[0], screens[1]);
	}
	
	[Fact]
	public void ANewGameAsksItsQuestionsAndStoresTheAnswers()
	{
		DataTests.LoadData();
		string folder = PlayerRun.NewSaveFolder();
		// No on the warning returns to the title; on a first play the tutorial is not asked.
		string[] screens = PlayerRun.Screens(folder, TO_WARNING + "tap button_no\nwait 150\ndump\n"
			+ "tap button_start\nwait 60\ntap button_yes\nwait 60\ndump\ntap button_2\nwait 60\ndump\ntap button_c-r\nwait 120\n");
		Assert.Contains(Data.GetText(1361), screens[1]);
		Assert.Contains(Data.GetText(1362), screens[1]);
		Assert.Contains("button_start", screens[2]);
		Assert.Contains(Data.GetText(1400), screens[3]);
		Assert.Contains(Data.GetText(1402), screens[3]);
		Assert.Contains("button_c-r", screens[4]);
		PlayData playData = PlayerRun.LoadPlayData(folder);
		Assert.Equal(TextResolution.High, playData.textResolution);
		Assert.Equal(DirectionKeyType.Fixed_R, playData.directionKeyType);
		Assert.Equal(5, playData.moveStartDistance);
		Assert.Equal(5, playData.turnStartDistance);
		Assert.True(playData.keyTypeSelected);
		
		// Again on that folder, with no saved slot: the tutorial is asked, and No skips it.
		screens = PlayerRun.Screens(folder, TO_WARNING + "tap button_yes\nwait 60\ndump\n"
			+ "tap button_no\nwait 60\ntap button_1\nwait 60\ntap button_a\nwait 120\nkey Z 2\nwait 30\nkey Z 2\nwait 60\n");
		Assert.Contains(Data.GetText(1370), screens[2]);
		playData = PlayerRun.LoadPlayData(folder);
		Assert.Equal(TextResolution.Low, playData.textResolution);
		Assert.Equal(DirectionKeyType.Follow, playData.directionKeyType);
		Assert.True(playData.IsFlagSet(Define.FLAG_TUTORIAL_START) && playData.IsFlagSet(Define.FLAG_TUTORIAL_END));
	}
	
	[Fact]
	public void TheFirstMapsScriptSpeaksAndTheArrowKeysMoveThePlayer()
	{
		string folder = PlayerRun.NewSaveFolder();
		PlayerRun.Run(folder, "wait 10\n");
		Engine.Reset();
		// A new install has cleared nothing; an earlier test in this process may have.
		Work.gameClearedAtFastTime = false;
		Player.Host.Start(folder);
		StringWriter output = new StringWriter();
		foreach (string line in (TO_MAP + "touch 320 568 2\nwait 30\ndump\ntouch 320 568 2\nwait 60\n").Split('\n'))
		{
			Player.Host.Execute(line, output);
		}
		string[] screens = output.ToString().Split("--\n");
		Assert.Contains("ここはどこだろう？", screens[2]);
		Assert.Contains("あるいてみよう。", screens[3]);
		// The script made the stage of the map, and the party stands on the start chip.
		Assert.True(Work.stage != null && Work.playData.currentMapID == 201180);
		Assert.Equal(518, Work.player.GetMapChipNoOnPosition(Direction.Neutral));
		
		Player.Host.Execute("key UpArrow 6", output);
		Player.Host.Execute("wait 20", output);
		Player.Host.Execute("key LeftArrow 6", output);
		Player.Host.Execute("wait 20", output);
		Assert.Equal(201180, Work.playData.currentMapID);
		Assert.Equal(518 - 24 - 1, Work.playData.currentMapChipNo);
		Assert.Equal(Direction.Left, Work.playData.playerDirection);
	}
	
	[Fact]
	public void WithASavedSlotTheGameOffersToResumeWherePlayStopped()
	{
		DataTests.LoadData();
		string folder = PlayerRun.NewSaveFolder();
		PlayerRun.Run(folder, TO_MAP + "touch 320 568 2\nwait 30\ntouch 320 568 2\nwait 60\nkey UpArrow 6\nwait 20\n");
		// A slot saved before, as the save point leaves one.
		PlayData playData = PlayerRun.LoadPlayData(folder);
		Assert.True(playData.tempSlotSaveDataEnabled);
		playData.CopyTempToSlot(SaveSlot.Slot1);
		playData.slots[0].playTime = 60;
		Assert.True(playData.Save(PlayData.SAVE_OPTION_ALL));
		string copy = PlayerRun.NewSaveFolder();
		System.IO.File.Copy(Path.Combine(folder, "play_data"), Path.Combine(copy, "play_data"));
		
		string[] screens = PlayerRun.Screens(folder, TO_WARNING + "tap button_yes\nwait 120\ndump\n");
		Assert.Contains(Data.GetText(1390), screens[1]);
		Assert.Contains("button_status", screens[2]);
		Assert.DoesNotContain("ここはどこだろう？", screens[2]);
		playData = PlayerRun.LoadPlayData(folder);
		Assert.Equal(201180, playData.currentMapID);
		Assert.Equal(518, playData.currentMapChipNo);
		Assert.Equal(2, playData.playCount);
		
		screens = PlayerRun.Screens(copy, TO_WARNING + "tap button_no\nwait 120\ndump\n");
		Assert.Contains("button_new", screens[2]);
		Assert.Contains("button_slot_1", screens[2]);
	}
}

}
