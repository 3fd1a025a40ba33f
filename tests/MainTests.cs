using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

public class MainTests
{
	[Fact]
	public void MainRunsItsPhasesFromBootOnThroughTheFrameLoop()
	{
		Engine.Reset();
		Player.Host.Start(PlayerRun.NewSaveFolder());
		EngineLoop.Step();
		Assert.NotNull(Work.main);
		int phase = Work.main.GetPhase();
		EngineLoop.Run(3);
		Assert.True(Work.main.GetPhase() > phase);
	}
	
	/// <summary>
	/// Device music mutes the game and a suspend mutes it for 30 frames; either way round, once
	/// the music stops the game's volume is back.
	/// </summary>
	[Fact]
	public void TheSoundComesBackAfterASuspendAndDeviceMusicOverlap()
	{
		Engine.Reset();
		Player.Host.Start(PlayerRun.NewSaveFolder());
		Sound sound = Sound.GetInstance();
		try
		{
			// A suspend while device music plays.
			UtilityPlugin.musicPlaying = true;
			EngineLoop.Run(2);
			EngineLoop.ApplicationPause(true);
			EngineLoop.ApplicationPause(false);
			EngineLoop.Run(40);
			Assert.Equal(0f, sound.stream.GetSystemVolume());
			UtilityPlugin.musicPlaying = false;
			EngineLoop.Run(2);
			Assert.Equal(1f, sound.stream.GetSystemVolume());
			
			// Device music that starts within the mute after a suspend.
			EngineLoop.ApplicationPause(true);
			EngineLoop.ApplicationPause(false);
			EngineLoop.Run(5);
			UtilityPlugin.musicPlaying = true;
			EngineLoop.Run(40);
			Assert.Equal(0f, sound.effect.GetSystemVolume());
			UtilityPlugin.musicPlaying = false;
			EngineLoop.Run(2);
			Assert.Equal(1f, sound.effect.GetSystemVolume());
		}
		finally
		{
			UtilityPlugin.musicPlaying = false;
		}
	}
}

}
