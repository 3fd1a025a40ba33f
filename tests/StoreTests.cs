using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

/// <summary>
/// Boots the game once, as the player does, up to the title, for the tests of one collection.
/// </summary>
public class StoreGameFixture : IDisposable
{
	public readonly string dataDirectory;
	
	public StoreGameFixture()
	{
		Engine.Reset();
		GoogleIAB.TestReset();
		dataDirectory = PlayerRun.NewSaveFolder();
		Player.Host.Start(dataDirectory);
		RunUntil(() => Work.title != null && Work.storeConnector != null && !Work.storeConnector.IsConnecting() && Graphic.Dump().Contains("button_menu"), 600);
	}
	
	/// <summary>
	/// Leaves no objects behind for the next test.
	/// </summary>
	public void Dispose()
	{
		Engine.Reset();
		try
		{
			Directory.Delete(dataDirectory, true);
		}
		catch (IOException)
		{
		}
	}
	
	/// <summary>
	/// Runs frames until the condition holds, at most maxFrames of them.
	/// </summary>
	public static void RunUntil(Func<bool> condition, int maxFrames)
	{
		for (int i = 0; i < maxFrames; i ++)
		{
			if (condition())
			{
				return;
			}
			EngineLoop.Step();
		}
		Assert.True(condition(), "not reached in " + maxFrames + " frames; the screen shows: " + string.Join(" | ", Graphic.Dump()));
	}
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<StoreGameFixture>
{
}

[Collection("Game")]
public class StoreTests
{
	public StoreTests(StoreGameFixture fixture)
	{
	}
	
	[Fact]
	public void ShopPurchaseEndsUnpaidWithTheGamesFailureMessage()
	{
		ShopItemInfo item = Data.GetShopItemInfoList().Find(
			c => c.shelfNo >= 0 && Work.GetShopItemCategory(c.no) == Define.SHOP_ITEM_CATEGORY_FUNCTION && !Work.playData.shopItemPurchaseds[c.no]);
		Assert.NotNull(item);
		string before = PlayDataSnapshot();
		
		// Opened the way a script opens it for one product: straight to the purchase dialog.
		Work.shop = Work.main.AddTask(typeof(Shop)) as Shop;
		Work.shop.SetShopItemType(item.no);
		StoreGameFixture.RunUntil(() => Work.shopItemPurchaseDialog != null && Work.shopItemPurchaseDialog.IsOpened(), 600);
		Tap("button_yes");
		StoreGameFixture.RunUntil(() => Work.okDialog != null && Work.okDialog.IsOpened(), 600);
		
		Assert.Contains(Data.GetText(2030), Graphic.Dump());
		Assert.False(Work.storeConnector.IsSuccess());
		Assert.False(Work.storeConnector.IsConnecting());
		Assert.Equal(before, PlayDataSnapshot());
		
		// The dialog's OK closes the shop, which was opened for this one product.
		Tap("button_ok");
		StoreGameFixture.RunUntil(() => Work.shop.IsExited(), 600);
		Work.shop = null;
		Assert.Equal(before, PlayDataSnapshot());
	}
	
	[Fact]
	public void RestoreWithAnEmptyInventoryRestoresNothing()
	{
		string before = PlayDataSnapshot();
		
		// The title menu's restore: the pending consumables first, then the inventory.
		Tap("button_menu");
		StoreGameFixture.RunUntil(() => Work.titleMenu != null && Graphic.Dump().Contains("button_restore"), 600);
		Tap("button_restore");
		StoreGameFixture.RunUntil(() => Work.yesNoDialog != null && Work.yesNoDialog.IsOpened(), 600);
		Tap("button_yes");
		StoreGameFixture.RunUntil(() => Work.okDialog != null && Work.okDialog.IsOpened(), 600);
		
		Assert.Contains(Data.GetText(1350), Graphic.Dump());
		Assert.True(Work.storeConnector.IsSuccess());
		Assert.Empty(Work.storeConnector.GetConsumeItemInfoList());
		Assert.Empty(Work.storeConnector.GetRestoreItemInfoList());
		Assert.Equal(before, PlayDataSnapshot());
		
		Tap("button_ok");
		StoreGameFixture.RunUntil(() => Work.okDialog == null && Graphic.Dump().Contains("button_close"), 600);
		Tap("button_close");
		StoreGameFixture.RunUntil(() => Work.titleMenu == null && Graphic.Dump().Contains("button_menu"), 600);
		Assert.Equal(before, PlayDataSnapshot());
	}
	
	/// <summary>
	/// Presses the button once it is shown and enabled.
	/// </summary>
	private static void Tap(string name)
	{
		StoreGameFixture.RunUntil(() => IsEnabled(name), 600);
		Assert.True(UICamera.Tap(name));
	}
	
	internal static bool IsEnabled(string name)
	{
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UIButton)))
		{
			UIButton button = (UIButton)o;
			if (button.gameObject.name == name && button.gameObject.activeInHierarchy && button.isEnabled)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// The purchases and pending consumes held in memory, and the saved file if there is one.
	/// </summary>
	private static string PlayDataSnapshot()
	{
		List<string> parts = new List<string>();
		for (int i = 0; i < Work.playData.shopItemPurchaseds.Length; i ++)
		{
			parts.Add(Work.playData.shopItemPurchaseds[i] ? "1" : "0");
		}
		parts.Add("consuming " + Work.playData.consumingShopItemFlag);
		parts.Add(File.Exists("play_data", File.DOCUMENT_DIRECTORY_NAME)
			? System.Convert.ToBase64String(File.Read("play_data", File.DOCUMENT_DIRECTORY_NAME)) : "no file");
		return string.Join(",", parts);
	}
}

}
