using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

/// <summary>
/// Issue 10: saving to a slot at the save point and loading from it on leaving the title.
/// </summary>
public class SaveLoadTests : IDisposable
{
	public void Dispose()
	{
		Engine.Reset();
	}
	
	private static PlayData ReadPlayData(string folder)
	{
		DataTests.LoadData();
		Application.SetPersistentDataPath(folder);
		PlayData playData = new GameObject("PlayData").AddComponent(typeof(PlayData)) as PlayData;
		Assert.True(playData.Load());
		return playData;
	}
	
	/// <summary>
	/// A save folder whose play_data holds one used slot (slot 2, on the first map).
	/// </summary>
	private static string FolderWithSavedSlot()
	{
		string folder = PlayerRun.NewSaveFolder();
		PlayData playData = ReadPlayData(folder);
		playData.keyTypeSelected = true;
		playData.slots[1].playTime = 600;
		playData.slots[1].saveTime = 1700000000;
		playData.slots[1].saveCount = 4;
		playData.slots[1].currentMapID = 201180;
		playData.slots[1].currentMapChipNo = 518;
		Assert.True(playData.Save(PlayData.SAVE_OPTION_ALL));
		Engine.Reset();
		return folder;
	}
	
	[Fact]
	public void LoadOpensTheSlotsAndGoesOnFromTheSlotsMap()
	{
		string folder = FolderWithSavedSlot();
		foreach (string f in System.IO.Directory.GetFiles(folder)) System.IO.File.Copy(f, "/tmp/job10-pre-" + Path.GetFileName(f), true);
		string output = PlayerRun.Run(folder, "wait 120\ntap button_start\nwait 60\ndump\ntap button_slot_2\nwait 30\ndump\ntap button_yes\nwait 200\ndump\nquit\n");
		Console.WriteLine(output);
		foreach (string f in System.IO.Directory.GetFiles(folder)) System.IO.File.Copy(f, "/tmp/job10-loadsave-" + Path.GetFileName(f), true);
	}
}

}
