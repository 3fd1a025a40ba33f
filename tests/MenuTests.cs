/*
 * Drives the game's menus inside this process through Player.Host, feeding input script lines one
 * at a time and checking the printed screen dumps, the play data written to a temporary save
 * folder, and the game's globals. Each test begins with Start or a prepared save, and Dispose
 * resets the engine afterwards, so no objects or play data pass between tests. SaveWithSlot writes
 * a save through the game's own load and save before the game starts. Some tests run the player as
 * a separate process through PlayerRun.Run instead. Dumps end with a "--\n" line, so tests split
 * the output on it to get one screen per dump.
 */
using System;
using System.IO;
using Prime31;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

/// <summary>
/// Settings, the title menu, collections, web pages, review, quit, notifications, the
/// reward movie and the header, each played on its script under player/.
/// </summary>
public class MenuTests : IDisposable
{
	/// <summary>
	/// Leaves no objects and no changed play data behind for the next test.
	/// </summary>
	public void Dispose()
	{
		// xUnit makes a new instance for every test and disposes it afterwards, so this reset runs
		// even when an assertion failed.
		Engine.Reset();
	}
	
	/// <summary>
	/// Starts a clean game in this process on the save folder, as the player does (with a new
	/// play data object, as a new process has).
	/// </summary>
	private static void Start(string folder)
	{
		// Resetting first removes whatever an earlier test or an earlier Play left behind before
		// Host.Start reads the folder.
		Engine.Reset();
		Player.Host.Start(folder);
	}
	
	/// <summary>
	/// Gathers the output of every executed line in one writer, so dumps from the whole script come
	/// back as a single string.
	/// </summary>
	private static string Play(string script)
	{
		StringWriter writer = new StringWriter();
		// A script ending in a newline also yields a final empty line, and that line is passed to
		// Execute as well.
		foreach (string line in script.Split('\n'))
		{
			// Stops at the first line that Execute rejects, so no later line runs.
			if (!Player.Host.Execute(line, writer))
			{
				break;
			}
		}
		return writer.ToString();
	}
	
	/// <summary>
	/// A save with one played slot, as the load screen needs.
	/// </summary>
	private static string SaveWithSlot(Action<PlayData> change)
	{
		// LoadPlayData loads the new folder, runs the lambda and then saves with SAVE_OPTION_ALL,
		// so the slot is written by the game's own code.
		string folder = PlayerRun.NewSaveFolder();
		PlayerRun.LoadPlayData(folder, PlayData.SAVE_OPTION_ALL, data => {
			data.InitTempSlot();
			data.playTime = 60;
			// The caller's change is applied before the copy, so any change to the temp slot also
			// ends up in Slot1.
			change(data);
			data.CopyTempToSlot(SaveSlot.Slot1);
		});
		return folder;
	}
	
	/// <summary>
	/// Returns the current sprite name of the first live tk2dBaseSprite whose GameObject has this
	/// name, or null when none does. A null then fails an Assert.Equal on a sprite name instead of
	/// throwing.
	/// </summary>
	private static string SpriteOf(string partName)
	{
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(tk2dBaseSprite)))
		{
			tk2dBaseSprite sprite = (tk2dBaseSprite)o;
			if (sprite.gameObject.name == partName)
			{
				return sprite.CurrentSprite.name;
			}
		}
		return null;
	}
	
	[Fact]
	public void Step1_SettingsAreSavedOnCloseAndReadBack()
	{
		string folder = PlayerRun.NewSaveFolder();
		Start(folder);
		string output = Play(PlayerRun.Script("settings"));
		
		Assert.Contains(Data.GetText(1410), output);
		Assert.DoesNotContain("slide: no shown slider", output);
		Assert.NotNull(Work.title);
		// The data is reloaded from disk into a new object, so these checks see what closing the
		// settings wrote, not the state in memory.
		PlayData saved = PlayerRun.LoadPlayData(folder, PlayData.SAVE_OPTION_ALL);
		Assert.Equal(MessageSpeed.Fastest, saved.messageSpeed);
		Assert.Equal(TextResolution.High, saved.textResolution);
		Assert.Equal(DirectionKeyType.Fixed, saved.directionKeyType);
		Assert.Equal(50, saved.soundVolumes[0]);
		Assert.Equal(3, saved.moveStartDistance);
		// the unpaid function stays locked
		Assert.False(saved.shopItemPurchaseds[2]);
		Assert.False(saved.IsFlagSet(13));
	}
	
	[Fact]
	public void Step2_TitleMenuSwitchPagesLinksRestoreAndCloudSave()
	{
		string folder = PlayerRun.NewSaveFolder();
		Start(folder);
		string output = Play(PlayerRun.Script("titlemenu"));
		
		Assert.Contains(Data.GetText(1300), output);
		Assert.Contains("http://manual.example/webview/manual/index.html", output);
		Assert.Contains("http://credits.example/webview/credit/index.html", output);
		Assert.Contains("http://app-site.example/webview/information/index.html", output);
		Assert.Contains("http://app-site.example/webview/contact/index.html", output);
		Assert.Contains("http://terms.example/webview/terms/index.html", output);
		// This link is looked for among the URLs opened through Application, not in the printed
		// output.
		Assert.Contains("http://www.developer.example/apps/", Application.openedURLs);
		Assert.Contains("http://www.evlelia.example", output);
		Assert.Contains(Data.GetText(1350), output);
		Assert.False(PlayerRun.LoadPlayData(folder, PlayData.SAVE_OPTION_ALL).notificationEnabled);
	}
	
	[Fact]
	public void Step2_CloudSaveSendsThePlayDataOnlyWhenSignedIn()
	{
		string folder = PlayerRun.NewSaveFolder();
		Start(folder);
		const string CLOUD_SAVE = "tap button_cloud\nwait 30\ntap button_yes\nwait 60\ndump\ntap button_ok\nwait 30\ndump\n";
		// The first dump comes while the dialog is open and the second after OK, giving screens[0]
		// and screens[1].
		string[] screens = Play("wait 120\ntap button_menu\nwait 40\n" + CLOUD_SAVE).Split("--\n");
		Assert.Contains(Data.GetText(1351), screens[0]);
		Assert.DoesNotContain(Data.GetText(1351), screens[1]);
		Assert.Empty(PlayGameServices.snapshots);
		
		// signed in as a player would be on the device; the menu is back, so its button answers
		PlayGameServices.TestSignIn();
		// The finally block signs out and clears the snapshots even when an assertion fails.
		// PlayGameServices is not among the types that Engine.Reset restores, so nothing else
		// would undo them.
		try
		{
			// No reset happens between the two Play calls, so the menu is still open and
			// CLOUD_SAVE alone is enough.
			Assert.Contains(Data.GetText(1330), Play(CLOUD_SAVE));
			// The upload must match the saved play_data file byte for byte.
			Assert.Equal(System.IO.File.ReadAllBytes(Path.Combine(folder, "play_data")), PlayGameServices.snapshots["play_data"]);
		}
		finally
		{
			PlayGameServices.signOut();
			PlayGameServices.snapshots.Clear();
		}
	}
	
	[Fact]
	public void Step2_APageThatFailsToLoadShowsTheErrorAndCloses()
	{
		Start(PlayerRun.NewSaveFolder());
		Play("wait 120\ntap button_menu\nwait 40\ntap button_manual\nwait 40");
		// The address changes between the two Play calls while the manual page is open. The second
		// Play then expects the error text and, after OK, no manual page view.
		Work.webView.SetURL("");
		string output = Play("wait 30\ndump\ntap button_ok\nwait 60");
		
		Assert.Contains(Data.GetText(9130), output);
		Assert.Null(Work.manualPageView);
	}
	
	[Fact]
	public void Step3_CollectionsShowWhatWasSeen()
	{
		string folder = SaveWithSlot(data => { data.SetFlag(1930); data.SetFlag(1931); data.SetFlag(1932); });
		// SaveWithSlot's LoadPlayData has already loaded the workbooks in this process, which lets
		// the Data lookups below run.
		string output = PlayerRun.Run(folder, PlayerRun.Script("collection"));
		
		// Counts collection numbers from 1 until a lookup returns null. For example, if numbers 1
		// to 12 resolve and 13 does not, events is 12 and "1 / 12" is expected.
		int events = 0;
		while (Data.GetStoryEventInfoByCollectionNo(events + 1) != null)
		{
			events ++;
		}
		Assert.Contains("1 / " + events, output);
		Assert.Contains("2 / 2", output);
		Assert.Contains(Data.GetStoryEventInfo(110901).collectionName, output);
		Assert.Contains("01 " + Data.GetEventPictureInfoByCollectionNo(1).name, output);
		Assert.Contains("02 " + Data.GetEventPictureInfoByCollectionNo(2).name, output);
	}
	
	[Fact]
	public void Step4_ReviewIsAskedOnTheFifthPlayOnly()
	{
		string folder = SaveWithSlot(data => data.playCount = 5);
		Start(folder);
		string output = Play(PlayerRun.Script("review"));
		
		Assert.Contains(Data.GetText(1700), output);
		Assert.Contains(Data.GetText(1730), output);
		// Only the most recently opened URL is checked.
		Assert.StartsWith("mailto:" + Data.GetText(1720), Application.openedURLs[Application.openedURLs.Count - 1]);
		Assert.True(PlayerRun.LoadPlayData(folder, PlayData.SAVE_OPTION_ALL).reviewAnswered);
		// A second run on the same folder must not show the review prompt again, because the saved
		// reviewAnswered is read back.
		Assert.DoesNotContain(Data.GetText(1700), PlayerRun.Run(folder, PlayerRun.Script("review")));
	}
	
	[Fact]
	public void Step5_TheBackKeyAsksAndYesQuits()
	{
		string output = PlayerRun.Run(PlayerRun.NewSaveFolder(), PlayerRun.Script("quit"));
		
		string[] dumps = output.Split("--\n", StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(2, dumps.Length);		// the last dump never runs: yes quit the program
		Assert.Contains(Data.GetText(8300), dumps[0]);
		Assert.Contains(Data.GetText(8300), dumps[1]);
	}
	
	[Fact]
	public void Step6_SuspendSchedulesTheReminderAndResumeCancelsIt()
	{
		Start(PlayerRun.NewSaveFolder());
		string[] lines = PlayerRun.Script("notification").Split('\n');
		// Plays the script up to and including its "suspend" line. For lines "wait 120",
		// "suspend", "resume", IndexOf gives 1 and the count 2 takes the first two.
		Play(string.Join("\n", lines, 0, Array.IndexOf(lines, "suspend") + 1));
		Notification.Call call = Notification.calls[Notification.calls.Count - 1];
		Assert.Equal("Play", call.name);
		Assert.Equal(Data.GetText(8200), call.message);
		Assert.Equal((long)Data.GetSystemParam(2010), call.delay);
		
		Play("resume");
		Assert.Equal("Cancel", Notification.calls[Notification.calls.Count - 1].name);
	}
	
	[Fact]
	public void Step7_TheRewardMoviePutsTheChosenItemInTheBag()
	{
		Start(PlayerRun.NewSaveFolder());
		string output = Play(PlayerRun.Script("rewardmovie"));
		
		Assert.Contains(Data.GetText(1750), output);
		Assert.Contains(Data.GetItemInfoBySerialNo(120).name, output);
		Assert.True(Work.game.HaveItemInBag(120));
		// InRange includes both ends, so 1 and the system parameter itself both pass.
		Assert.InRange(Work.playData.movieAdsDisableTime, 1, Data.GetSystemParam(2020));
	}
	
	[Fact]
	public void Step8_HeaderTypesChangeOnlyOnceItem25IsBought()
	{
		Start(PlayerRun.NewSaveFolder());
		string output = Play(PlayerRun.Script("header"));
		
		Assert.Contains("tap: no shown button button_watch", output);
		Assert.Equal(Header.BannerType.Default, Work.playData.bannerType);
		Assert.Equal("watch_empty", SpriteOf("h_10"));
		Assert.Equal("battery_empty", SpriteOf("battery"));
		
		// what the shop does after buying item 25
		Work.playData.PurchaseShopItem(25);
		// The banner is updated by hand after the purchase, since no shop runs here.
		Work.header.UpdateBanner();
		Play("tap button_banner\nwait 2\ntap button_watch\nwait 2");
		Assert.Equal(Header.BannerType.AD, Work.playData.bannerType);
		Assert.Equal(Header.WatchType.A, Work.playData.watchType);
		// Integer division gives the tens digit of the hour: at 14 o'clock, 14 / 10 is 1, giving
		// "watch_type1_num_1".
		Assert.Equal("watch_type1_num_" + (DateTime.Now.Hour / 10), SpriteOf("h_10"));
		Assert.StartsWith("battery_type1_", SpriteOf("battery"));
	}
}

}
