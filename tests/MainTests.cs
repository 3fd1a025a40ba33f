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
		// Read after one frame, so the three further frames must advance it.
		int phase = Work.main.GetPhase();
		EngineLoop.Run(3);
		Assert.True(Work.main.GetPhase() > phase);
	}
}

}
