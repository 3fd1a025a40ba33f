/*
 * Checks PlayData's round trip on disk: one object saves changed values into a new temporary
 * directory, and a second, fresh object loads and compares them. After one bit of the saved file
 * is flipped, Load on a third object must return false.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

public class PlayDataTests : IDisposable
{
	/// <summary>
	/// Leaves no loaded data or objects behind for the next test.
	/// </summary>
	public void Dispose()
	{
		Engine.Reset();
	}
	
	/// <summary>
	/// The persistent data path is set before the object is made and loaded, so each new PlayData
	/// uses this directory.
	/// </summary>
	private static PlayData NewPlayData(string directory)
	{
		Application.SetPersistentDataPath(directory);
		return new GameObject("PlayData").AddComponent(typeof(PlayData)) as PlayData;
	}
	
	private static string NewDirectory()
	{
		// A random name gives each run its own directory, so no earlier file is found.
		string directory = Path.Combine(Path.GetTempPath(), "play_data_" + Path.GetRandomFileName());
		Directory.CreateDirectory(directory);
		return directory;
	}
	
	[Fact]
	public void SavedDataLoadsBackAndADamagedFileIsRefused()
	{
		DataTests.LoadData();
		string directory = NewDirectory();
		
		PlayData written = NewPlayData(directory);
		Assert.True(written.Load());		// no file yet: a new one is written
		written.playCount = 3;
		written.keyTypeSelected = true;
		written.slots[2].playTime = 1234;
		written.slots[2].SetFlag(128);
		written.belongingsInPost[0].itemType = 14;
		written.belongingsInPost[0].count = 2;
		written.tempSlot.currentMapChipNo = 300;
		Assert.True(written.Save(PlayData.SAVE_OPTION_ALL));
		
		PlayData read = NewPlayData(directory);
		Assert.True(read.Load());
		Assert.Equal(3, read.playCount);
		Assert.True(read.keyTypeSelected);
		Assert.Equal(1234, read.slots[2].playTime);
		Assert.True(read.slots[2].IsFlagSet(128));
		Assert.Equal(14, read.belongingsInPost[0].itemType);
		Assert.Equal(2, read.belongingsInPost[0].count);
		Assert.Equal(300, read.tempSlot.currentMapChipNo);
		// Only slot 2 was given play time and a flag, so one saved slot is expected.
		Assert.Equal(1, read.CountSavedSlot());
		
		string path = Path.Combine(directory, "play_data");
		byte[] bytes = System.IO.File.ReadAllBytes(path);
		// Flips the lowest bit of the middle byte, which is byte 100 of a 200-byte file.
		bytes[bytes.Length / 2] ^= 0x01;
		System.IO.File.WriteAllBytes(path, bytes);
		Assert.False(NewPlayData(directory).Load());
		
		Directory.Delete(directory, true);
	}
}

}
