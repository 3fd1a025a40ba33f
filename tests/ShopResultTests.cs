/*
 * Drives the shop and the result screen two ways: ShopResultTests works inside the shared Game
 * collection, adding a Shop or Result task to Work.main and stepping frames with
 * StoreGameFixture.RunUntil until a dialog or button shows. ShopResultPlayerTests instead plays
 * named player scripts against a fresh save folder and reads back the saved PlayData. The
 * in-collection tests take a NameTests.PlayDataState before changing anything and restore it in
 * finally, because every test in the collection shares one running game.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

/// <summary>
/// A function item bought through the shop, and the result screen's medal and exits.
/// </summary>
[Collection("Game")]
public class ShopResultTests
{
	/// <summary>
	/// The test sets each of these and, for the not-all-alive case, clears only the last one, at
	/// index 7.
	/// </summary>
	private static readonly int[] AliveFlagDefines = { 111870, 111800, 111911, 111912, 111890, 111910, 111900, 111080 };
	
	/// <summary>
	/// The fixture is taken only so the collection boots the game to the title once; nothing of it
	/// is used here.
	/// </summary>
	public ShopResultTests(StoreGameFixture fixture)
	{
	}
	
	[Fact]
	public void ABoughtFunctionItemSetsItsFlagAndIsSaved()
	{
		// The life gauge (item 4) turns on flag 11.
		ShopItemInfo item = Data.GetShopItemInfo(4);
		Assert.Equal(Define.SHOP_ITEM_CATEGORY_FUNCTION, Work.GetShopItemCategory(item.no));
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = item.productID;
		purchase.purchaseToken = "function";
		// The product is registered with the test store under the item's id, so here the purchase
		// is expected to complete as bought.
		GoogleIAB.TestAddPurchase(purchase);
		NameTests.PlayDataState before = new NameTests.PlayDataState();
		
		try
		{
			Assert.False(Work.playData.IsFlagSet(11));
			Work.shop = Work.main.AddTask(typeof(Shop)) as Shop;
			Work.shop.SetShopItemType(item.no);
			// The dump must show button_yes as well, before the name check and the tap.
			StoreGameFixture.RunUntil(() => Work.shopItemPurchaseDialog != null && Work.shopItemPurchaseDialog.IsOpened() && Graphic.Dump().Contains("button_yes"), 600);
			Assert.Contains(item.name, Graphic.Dump());
			Assert.True(UICamera.Tap("button_yes"));
			StoreGameFixture.RunUntil(() => Work.playData.shopItemPurchaseds[item.no], 600);
			Assert.True(Work.playData.IsFlagSet(11));
			
			// The purchase is in the saved file.
			PlayData saved = new GameObject("Saved").AddComponent<PlayData>();
			Assert.True(saved.Load());
			Assert.True(saved.shopItemPurchaseds[item.no]);
		}
		finally
		{
			// The shop is exited and memory restored before the save, so the file is rewritten
			// from the restored state; then the test store's purchases are cleared.
			Work.shop.Exit();
			Work.shop = null;
			before.Restore();
			Work.playData.Save();
			GoogleIAB.TestReset();
		}
	}
	
	[Theory]
	[InlineData(true, true, "button_newgame", Result.EXIT_CODE_NEW_GAME)]
	[InlineData(false, true, "button_title", Result.EXIT_CODE_TITLE)]
	[InlineData(false, false, "button_title", Result.EXIT_CODE_TYPE_WRITER)]
	public void TheResultShowsTheMedalAndLeavesByItsButtons(bool allAlive, bool cleared, string button, int exitCode)
	{
		NameTests.PlayDataState before = new NameTests.PlayDataState();
		try
		{
			foreach (int define in AliveFlagDefines)
			{
				Work.playData.SetFlag(Data.GetFlagInfoByDefine(define).no);
			}
			// With allAlive false, the flag for define 111080 is cleared, so flag 16 must stay
			// unset.
			if (!allAlive)
			{
				Work.playData.ResetFlag(Data.GetFlagInfoByDefine(AliveFlagDefines[7]).no);
			}
			if (cleared)
			{
				Work.playData.SetFlag(2);
			}
			// Flag 16 starts unset, so its value after the run comes only from the result screen.
			Work.playData.ResetFlag(16);
			
			Work.result = Work.main.AddTask(typeof(Result)) as Result;
			// Waits until this case's button is shown and enabled, using the same check StoreTests
			// taps with.
			StoreGameFixture.RunUntil(() => StoreTests.IsEnabled(button), 600);
			Assert.Contains(Data.GetText(8020), Graphic.Dump());
			// The good medal (flag 16) only when all eight survived.
			Assert.Equal(allAlive, Work.playData.IsFlagSet(16));
			Assert.Equal(cleared, Graphic.Dump().Contains("button_newgame"));
			Assert.True(UICamera.Tap(button));
			StoreGameFixture.RunUntil(() => Work.result.IsExited(), 600);
			Assert.Equal(exitCode, Work.result.GetExitCode());
		}
		finally
		{
			// Clears what the result run leaves on Work and the alive flags, then puts the
			// snapshot back.
			Work.result = null;
			Work.gameCleared = false;
			foreach (int define in AliveFlagDefines)
			{
				Work.playData.ResetFlag(Data.GetFlagInfoByDefine(define).no);
			}
			before.Restore();
		}
	}

}

/// <summary>
/// From the player: the shop from the status screen, and the ending through the credits,
/// the result screen and its game-cleared save to a new game.
/// </summary>
public class ShopResultPlayerTests : IDisposable
{
	public void Dispose()
	{
		Engine.Reset();
	}
	
	private static string[] Run(string name, string folder)
	{
		// Returns the script's dumped screens in the order it dumps them.
		return PlayerRun.Screens(folder, PlayerRun.Script(name));
	}
	
	[Fact]
	public void AnUnpaidPurchaseFromTheStatusScreenShowsTheFailureAndGrantsNothing()
	{
		string folder = PlayerRun.NewSaveFolder();
		string[] screens = Run("shop", folder);
		Assert.Contains("button_shop", screens[1]);
		Assert.Contains("button_product_00", screens[3]);
		Assert.Contains("コンティニューが手に入る。", screens[4]);
		Assert.Contains("購入できませんでした。", screens[5]);
		PlayData saved = PlayerRun.LoadPlayData(folder, PlayData.SAVE_OPTION_ALL);
		Assert.False(saved.shopItemPurchaseds[1]);
		Assert.Equal(0, saved.continueCount);
	}
	
	[Fact]
	public void TheEndingRollsTheCreditsAndItsResultLeadsThroughTheClearedSaveToANewGame()
	{
		string folder = PlayerRun.NewSaveFolder();
		string[] screens = Run("ending", folder);
		Assert.Contains("ありがとう", screens[1]);
		Assert.Contains("クリアおめでとう！", screens[2]);
		Assert.DoesNotContain("ありがとう", screens[2]);
		Assert.DoesNotContain("button_newgame", screens[2]);
		// Twitter shared the screenshot saved in the folder.
		Assert.True(System.IO.File.Exists(Path.Combine(folder, "image.png")));
		Assert.Contains("button_start", screens[3]);
		
		// The cleared slot keeps flag 2; a weapon proficiency in it goes on into the new game.
		PlayerRun.LoadPlayData(folder, PlayData.SAVE_OPTION_ALL, data => {
			Assert.True(data.slots[0].IsFlagSet(2));
			data.slots[0].weaponProficiencies[0] = 7;
		});
		screens = Run("cleared", folder);
		Assert.Contains("button_newgame", screens[0]);
		Assert.Contains("おまけつきで始めます。", screens[1]);
		Assert.Equal(7, PlayerRun.LoadPlayData(folder, PlayData.SAVE_OPTION_ALL).weaponProficiencies[0]);
	}
}

}
