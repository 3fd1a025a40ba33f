using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

/// <summary>
/// Playing the map (movement, doors, events and their scripts, the minigames, the
/// tutorial), each played on its script under player/.
/// </summary>
public class MapTests : IDisposable
{
	/// <summary>
	/// What a dump showed, with where the play data had the player then.
	/// </summary>
	private class Screen
	{
		public string text;
		public int mapID;
		public int chipNo;
		public Direction direction;
		public bool tutorialCursors;
	}
	
	public void Dispose()
	{
		Engine.Reset();
	}
	
	/// <summary>
	/// Plays the script in this process on a clean game, as the player does, and keeps a screen
	/// at every dump.
	/// </summary>
	private static List<Screen> Play(string name)
	{
		string folder = PlayerRun.NewSaveFolder();
		Engine.Reset();
		Player.Host.Start(folder);
		List<Screen> screens = new List<Screen>();
		foreach (string line in PlayerRun.Script(name).Split('\n'))
		{
			StringWriter writer = new StringWriter();
			if (!Player.Host.Execute(line, writer))
			{
				break;
			}
			if (line == "dump")
			{
				screens.Add(new Screen {
					text = writer.ToString(),
					mapID = Work.playData.currentMapID,
					chipNo = Work.playData.currentMapChipNo,
					direction = Work.player.GetDirection(),
					tutorialCursors = Shown("arrow") && Shown("target") && Shown("finger"),
				});
			}
		}
		return screens;
	}
	
	private static bool Shown(string partName)
	{
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			GameObject part = ((Transform)o).gameObject;
			if (part.name == partName && part.activeInHierarchy)
			{
				return true;
			}
		}
		return false;
	}
	
	private static int FlagNo(int define)
	{
		return Data.GetFlagInfoByDefine(define).no;
	}
	
	[Fact]
	public void ArrowKeysAndTouchesMoveThePlayerAndWallsStopIt()
	{
		List<Screen> screens = Play("map_walk");
		Assert.Equal(201180, screens[0].mapID);
		Assert.Equal(542, screens[0].chipNo);
		// The right wall stops the walk on the last free chip of the row.
		Assert.Equal(547, screens[1].chipNo);
		// A touch on a free chip two up and two left: the route search walks there round the corner.
		Assert.Equal(546, screens[2].chipNo);
		Assert.Equal(497, screens[3].chipNo);
		// A touch on the player turns it.
		Assert.Equal(Direction.Up, screens[3].direction);
		Assert.Equal(Direction.Right, screens[4].direction);
		Assert.Equal(497, Work.player.GetMapChipNoOnPosition(Direction.Neutral));
	}
	
	[Fact]
	public void ATilePutOnAnEmptyLayerGetsASprite()
	{
		Engine.Reset();
		Player.Host.Start(PlayerRun.NewSaveFolder());
		foreach (string line in "wait 120\ntap button_start\nwait 60\ntap button_yes\nwait 60\ntap button_1\nwait 60\ntap button_a\nwait 120\ntouch 320 568 2\nwait 30\ntouch 320 568 2\nwait 120".Split('\n'))
		{
			Player.Host.Execute(line, new StringWriter());
		}
		// The first map's ceiling has no tile, so its layer starts with no sprite; a tile set later,
		// as a script's map chip command does, is drawn all the same.
		TiledMap ceiling = Work.stage.GetTiledMap(Stage.Layer.Ceiling);
		Assert.Equal(0, ceiling.GetNumSprite());
		ceiling.SetMapChipImage(Work.playData.currentMapChipNo, 0);
		Player.Host.Execute("wait 2", new StringWriter());
		Assert.Equal(1, ceiling.GetNumSprite());
	}
	
	[Fact]
	public void TheDoorLeadsToTheRoomAndBackAndTheLockedDoorOpensOnlyOnceAhonaAgreed()
	{
		List<Screen> screens = Play("map_doors");
		// Locked: the press against door 569 leaves the player where it was.
		Assert.Equal(201180, screens[0].mapID);
		Assert.Equal(545, screens[0].chipNo);
		// Door 120010: the demo, then the room, one step in from its door, facing down.
		Assert.Equal(201190, screens[1].mapID);
		Assert.Equal(19, screens[1].chipNo);
		Assert.Equal(Direction.Down, screens[1].direction);
		Assert.True(Work.playData.IsFlagSet(66));
		// Back through it, one step in from door 566, facing up.
		Assert.Equal(201180, screens[2].mapID);
		Assert.Equal(542, screens[2].chipNo);
		Assert.Equal(Direction.Up, screens[2].direction);
		// Ahona's "あけて" sets the flag the locked door waits for; then it opens.
		Assert.Contains("あけておいたよ。", screens[3].text);
		Assert.True(Work.playData.IsFlagSet(FlagNo(160110)));
		Assert.Equal(201190, screens[4].mapID);
		Assert.Equal(21, screens[4].chipNo);
	}
	
	[Fact]
	public void MessageCharacterItemAndGimmickEventsPlayTheirScripts()
	{
		List<Screen> screens = Play("map_events");
		// The wall note, with the face window's speaker.
		Assert.Contains("かべに　はりがみが　ある。", screens[0].text);
		Assert.Contains("バカボン", screens[0].text);
		// Seen once, the note offers the skip button; the skip ends it before its second page.
		Assert.Contains("button_skip", screens[1].text);
		Assert.DoesNotContain("かべに", screens[2].text);
		Assert.DoesNotContain("button_skip", screens[2].text);
		// Ahona's choice in the select window, and the branch for "いらない".
		Assert.Contains("あけて\nいらない\n", screens[3].text);
		Assert.Contains("そう……　じゃあ　またね。", screens[4].text);
		// The note on the floor: the item-get dialog, the item into the bag, its flag set.
		Assert.Contains("きずぐすりを手に入れた。", screens[5].text);
		Assert.DoesNotContain("きずぐすり", screens[6].text);
		Assert.True(Work.game.HaveItemInBag(Data.GetItemInfo(400014).serialNo));
		Assert.True(Work.playData.IsFlagSet(FlagNo(130110)));
		Assert.True(Work.playData.IsFlagSet(FlagNo(140110)));
		Assert.False(Work.playData.IsFlagSet(FlagNo(160110)));
		// The floor switch starts the time limit (system param 9020), shown by the limit timer.
		Assert.Contains("カチッ！", screens[7].text);
		Assert.Contains("00’1", screens[8].text);
		// Time out: the timer is gone and the switch plays again.
		Assert.DoesNotContain("00’", screens[10].text);
		Assert.Contains("カチッ！", screens[11].text);
	}
	
	[Fact]
	public void AnEventDoesNotPlayWhileItsSheetConditionFails()
	{
		List<Screen> screens = Play("map_events");
		// Walking over the switch while its flag (条件フラグ(なし)) is set plays nothing.
		Assert.Equal(537, screens[9].chipNo);
		Assert.DoesNotContain("カチッ！", screens[9].text);
		Assert.Contains("00’1", screens[9].text);
	}
	
	[Fact]
	public void TheSafeOpensTheThreeMinigamesAndBranchesOnTheirResults()
	{
		List<Screen> screens = Play("map_minigames");
		Assert.Contains("\n---\n", "\n" + screens[0].text);
		Assert.Contains("button_number_9", screens[0].text);
		Assert.Contains("あかない……", screens[1].text);
		Assert.Contains("314\n", screens[2].text);
		Assert.Contains("\n----\n", "\n" + screens[3].text);
		Assert.Contains("button_letter_z", screens[3].text);
		Assert.Contains("CAKE\n", screens[4].text);
		Assert.Contains("parts_pork", screens[5].text);
		Assert.Contains("きんこが　あいた！", screens[6].text);
	}
	
	[Fact]
	public void TheTutorialPlaysOnceWithItsArrowTargetAndFinger()
	{
		List<Screen> screens = Play("map_tutorial");
		Assert.Contains("いきたい　ばしょを　タッチしても", screens[0].text);
		Assert.True(screens[0].tutorialCursors);
		Assert.DoesNotContain("いきたい", screens[1].text);
		Assert.False(screens[1].tutorialCursors);
		// On the chip again: nothing, its flag being set.
		Assert.Equal(442, screens[2].chipNo);
		Assert.DoesNotContain("いきたい", screens[2].text);
		Assert.True(Work.playData.IsFlagSet(FlagNo(180110)));
	}
}

}