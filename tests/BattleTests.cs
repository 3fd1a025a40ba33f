using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

/// <summary>
/// Battle, poison, game over and its exits, on the second map's poison zombie (敵 event 150012).
/// </summary>
public class BattleTests : IDisposable
{
	/// <summary>
	/// A new game, the first map's messages, its door down to the second map, the weapon rack on
	/// the left of the arrival chip (the hammer in bag tray 1, the shotgun with two rounds in tray
	/// 2, its rounds in tray 3, the antidote in tray 4), and a step down towards the zombie's rows.
	/// </summary>
	private const string NEW_GAME = "wait 120\ntap button_start\nwait 30\ntap button_yes\nwait 60\ntap button_1\nwait 60\ntap button_a\nwait 200\n"
		+ "key Z 2\nwait 60\nkey Z 2\nwait 60\nkey Z 2\nwait 60\nkey Z 2\nwait 60\n";
	private const string TO_ZOMBIE = "key DownArrow 40\nwait 200\nkey LeftArrow 5\nwait 60\nkey Z 2\nwait 60\nkey DownArrow 4\nwait 30\n";
	
	public void Dispose()
	{
		Engine.Reset();
	}
	
	private static string Do(string script)
	{
		StringWriter output = new StringWriter();
		foreach (string line in script.Split('\n'))
		{
			Player.Host.Execute(line, output);
		}
		return output.ToString();
	}
	
	/// <summary>
	/// A clean game in this process, as the player starts it, up to the weapon rack.
	/// </summary>
	private static void Start()
	{
		Engine.Reset();
		Player.Host.Start(PlayerRun.NewSaveFolder());
		Do(NEW_GAME + TO_ZOMBIE);
		Assert.NotNull(Zombie());
	}
	
	private static Enemy Zombie()
	{
		return Array.Find(Work.enemies, enemy => enemy != null);
	}
	
	/// <summary>
	/// Opens the status screen from the game menu (which hides while the player is struck) and
	/// takes the first command (装備する, 使う) on the item of a bag tray.
	/// </summary>
	private static string UseItem(int trayNo)
	{
		for (int i = 0; i < 20 && Work.statusView == null; i++)
		{
			Do("tap button_status\nwait 30");
		}
		return Do("wait 30\ntap button_tray_item_0" + trayNo + "\nwait 30\ntap button_tray_item_0" + trayNo + "\nwait 30\ntap button_1\nwait 60\ndump");
	}
	
	/// <summary>
	/// Once the zombie is next to the player: an arrow key towards it (which only turns the player)
	/// and the pad's A (Z), which strikes or shoots ahead; until its life changes. Gives the life
	/// lost.
	/// </summary>
	private static int StrikeZombie()
	{
		int life = Zombie().GetLifePoint();
		for (int i = 0; i < 100 && Zombie().GetLifePoint() == life; i++)
		{
			if (Work.player.IsAdjacentToTargetMapChip(Zombie().GetMapChipNoOnPosition()) && Work.player.IsWaitAndMove())
			{
				Do("key " + Work.player.GetDirectionTargetMapObject(Zombie()) + "Arrow 1\nkey Z 2");
			}
			Do("wait 20");
		}
		return life - Zombie().GetLifePoint();
	}
	
	[Fact]
	public void TheHammerAndTheGunStrikeByPowerTolerationAndWeaknessAndTheDeadZombiesScriptPlays()
	{
		Start();
		
		// The hammer: power 10 at 50% (no proficiency yet), halved as the zombie resists it.
		UseItem(1);
		Do("tap button_close\nwait 60");
		Assert.Equal(2, StrikeZombie());
		Assert.True(Work.playData.weaponProficiencies[(int)Weapon.Type.Hammer] > 0);
		
		// The shotgun: power 20 at 100%, doubled on the zombie's weak point, ends it.
		UseItem(2);
		Do("tap button_close\nwait 60");
		Assert.Equal(18, StrikeZombie());
		Assert.Equal(1, Work.belongingsInBag[2].count);
		Assert.Contains("ゾンビをたおした！", Do("wait 60\ndump"));
	}
	
	[Fact]
	public void AnEnemyThatNoEventPlacedGoesOnPastItsDeath()
	{
		Start();
		// As a spider's babies or a boss's other parts: an ID with no 敵 event row.
		Zombie().SetUniqueID(0);
		Zombie().SetLifePoint(1);
		UseItem(1);
		Do("tap button_close\nwait 60");
		Assert.Equal(1, StrikeZombie());
		Do("wait 120");
		Assert.Equal(0, Zombie().GetLifePoint());
	}
	
	[Fact]
	public void PoisonTakesALifePointAHalfSecondAndTheAntidoteCuresIt()
	{
		Start();
		for (int i = 0; i < 200 && !Work.player.IsPoisoned(); i++)
		{
			// Until one of the zombie's blows carries its poison, the life is kept up.
			Work.player.SetLifePoint(100);
			Do("wait 30");
		}
		Assert.True(Work.player.IsPoisoned());
		// The game waits for the blow's damage to be over, then ticks every 30 frames.
		Do("wait 40");
		int life = Work.player.GetLifePoint();
		Do("wait 60");
		Assert.InRange(life - Work.player.GetLifePoint(), 2, 2 + 20);
		
		Assert.Contains("毒が消えた。", UseItem(4));
		Do("key Z 2\nwait 30");
		Assert.False(Work.player.IsPoisoned());
	}
	
	/// <summary>
	/// Runs a script of player/ on a new save folder; gives the screens of its dumps and the folder.
	/// </summary>
	private static string[] RunScript(string name, out string folder)
	{
		folder = PlayerRun.NewSaveFolder();
		return PlayerRun.Screens(folder, PlayerRun.Script(name));
	}
	
	/// <summary>
	/// The first three screens of every game over: the message script 100300, the free continue
	/// (1440) and the continue menu with the count (1250, 1251, 2080).
	/// </summary>
	private static void AssertGameOverMenus(string[] screens)
	{
		Assert.Contains("やられてしまった…", screens[0]);
		Assert.Contains("コンティニューを1回プレゼント！", screens[1]);
		Assert.Contains("のこり1回 つづきから遊べます。", screens[2]);
		Assert.Contains("つづける", screens[2]);
		Assert.Contains("やめる", screens[2]);
	}
	
	[Fact]
	public void GameOverContinueGoesOnWhereThePlayerFellAndUsesUpTheContinue()
	{
		string folder;
		string[] screens = RunScript("gameover_continue", out folder);
		AssertGameOverMenus(screens);
		Assert.Contains("つづきから始めます。", screens[3]);
		Assert.Contains("button_status", screens[4]);
		PlayData playData = PlayerRun.LoadPlayData(folder);
		Assert.True(playData.continuePresented);
		Assert.Equal(0, playData.continueCount);
	}
	
	[Fact]
	public void GameOverRetryReloadsTheSavedSlotAndCountsTheDeath()
	{
		string folder;
		string[] screens = RunScript("gameover_retry", out folder);
		AssertGameOverMenus(screens);
		Assert.Contains("button_status", screens[3]);
		PlayData playData = PlayerRun.LoadPlayData(folder);
		Assert.Equal(SaveSlot.Slot1, playData.currentSaveSlot);
		Assert.Equal(1, playData.deadCounts[(int)SaveSlot.Slot1]);
		Assert.Equal(1, playData.continueCount);
	}
	
	[Fact]
	public void GameOverOnAnUnsavedGameGoesBackToTheTitle()
	{
		string folder;
		string[] screens = RunScript("gameover_title", out folder);
		AssertGameOverMenus(screens);
		Assert.Contains("button_start", screens[3]);
	}
}

}
