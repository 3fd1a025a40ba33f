using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

/// <summary>
/// The rules that rest on names mended to the ones the project holds: shop item and category
/// numbers (Define.SHOP_ITEM_*), and flag numbers (Define.FLAG_*).
/// </summary>
[Collection("Game")]
public class NameTests
{
	public NameTests(StoreGameFixture fixture)
	{
	}
	
	[Fact]
	public void ABoughtSetSendsItsItemsToThePost()
	{
		// The beginner set, given the medicine (three of item 14) besides what it holds.
		ShopItemInfo set = Data.GetShopItemInfo(Define.SHOP_ITEM_TYPE_BIGINNER_SET);
		ShopItemInfo member = Data.GetShopItemInfo(Define.SHOP_ITEM_TYPE_MEDICINE);
		Assert.NotNull(set);
		Assert.NotNull(member);
		Assert.Equal(Define.SHOP_ITEM_CATEGORY_SET, Work.GetShopItemCategory(set.no));
		Assert.Equal(Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM, Work.GetShopItemCategory(member.no));
		int itemType = Data.GetItemInfo(member.itemID).serialNo;
		set.setItemList.Add(member.no);
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = set.productID;
		purchase.purchaseToken = "names";
		GoogleIAB.TestAddPurchase(purchase);
		int inPost = CountInPost(itemType);
		PlayDataState before = new PlayDataState();
		
		try
		{
			Work.shop = Work.main.AddTask(typeof(Shop)) as Shop;
			Work.shop.SetShopItemType(set.no);
			StoreGameFixture.RunUntil(() => Work.shopItemPurchaseDialog != null && Work.shopItemPurchaseDialog.IsOpened() && Graphic.Dump().Contains("button_yes"), 600);
			Assert.True(UICamera.Tap("button_yes"), string.Join("|", Graphic.Dump()));
			// A set asks once more before it is bought.
			StoreGameFixture.RunUntil(() => Work.yesNoDialog != null && Work.yesNoDialog.IsOpened() && Graphic.Dump().Contains("button_yes"), 600);
			Assert.Contains(Data.GetText(2100), Graphic.Dump());
			Assert.True(UICamera.Tap("button_yes"));
			// The store answers within the frame; the set and each item in it are bought, and
			// the items are delivered to the post.
			StoreGameFixture.RunUntil(() => Work.playData.shopItemPurchaseds[set.no], 600);
			Assert.True(Work.playData.shopItemPurchaseds[member.no]);
			Assert.Equal(inPost + member.itemNum, CountInPost(itemType));
		}
		finally
		{
			// The shop is left before its completion message, which needs a game behind it.
			Work.shop.Exit();
			Work.shop = null;
			Work.yesNoDialog = null;
			set.setItemList.Remove(member.no);
			before.Restore();
			Work.playData.Save();
			GoogleIAB.TestReset();
		}
	}
	
	/// <summary>
	/// The purchases, pending consumes, function flags and post that a purchase changes, kept so
	/// that the game's other tests find them as they were.
	/// </summary>
	internal class PlayDataState
	{
		private bool[]	purchaseds	= new bool[Work.playData.shopItemPurchaseds.Length];
		private int		consuming	= Work.playData.consumingShopItemFlag;
		private bool[]	flags		= new bool[Define.FLAG_GOOD_END_CLEARED + 1];
		private int[]	postTypes	= new int[Work.playData.belongingsInPost.Length];
		private int[]	postCounts	= new int[Work.playData.belongingsInPost.Length];
		private bool[]	postMoveds	= new bool[Work.playData.belongingsInPost.Length];
		
		public PlayDataState()
		{
			for (int i = 0; i < purchaseds.Length; i++)
			{
				purchaseds[i] = Work.playData.shopItemPurchaseds[i];
			}
			for (int i = 0; i < flags.Length; i++)
			{
				flags[i] = Work.playData.IsFlagSet(i);
			}
			for (int i = 0; i < postTypes.Length; i++)
			{
				postTypes[i] = Work.playData.belongingsInPost[i].itemType;
				postCounts[i] = Work.playData.belongingsInPost[i].count;
				postMoveds[i] = Work.playData.belongingsInPost[i].moved;
			}
		}
		
		public void Restore()
		{
			for (int i = 0; i < purchaseds.Length; i++)
			{
				Work.playData.shopItemPurchaseds[i] = purchaseds[i];
			}
			Work.playData.consumingShopItemFlag = consuming;
			for (int i = 0; i < flags.Length; i++)
			{
				if (flags[i])
				{
					Work.playData.SetFlag(i);
				}
				else
				{
					Work.playData.ResetFlag(i);
				}
			}
			for (int i = 0; i < postTypes.Length; i++)
			{
				Work.playData.belongingsInPost[i].itemType = postTypes[i];
				Work.playData.belongingsInPost[i].count = postCounts[i];
				Work.playData.belongingsInPost[i].moved = postMoveds[i];
			}
		}
	}
	
	private static int CountInPost(int itemType)
	{
		int count = 0;
		foreach (Belonging belonging in Work.playData.belongingsInPost)
		{
			if (belonging.itemType == itemType && !belonging.moved)
			{
				count += belonging.count;
			}
		}
		return count;
	}
}

/// <summary>
/// The hammer's power-up flag (Define.FLAG_HAMMER_POWER_UP_ENABLED) doubles its blow and knocks back.
/// </summary>
public class NameHammerTests
{
	/// <summary>
	/// A zombie that keeps the blows it is dealt instead of taking them.
	/// </summary>
	public class Target : Zombie
	{
		public int			damagePoint	= -1;
		public DamageMode	damageMode	= DamageMode.None;
		
		public override bool DamageFrom(MapObject attackerMapObject, DamageMode damageMode, int damagePoint, int damageTime, bool forced)
		{
			this.damagePoint = damagePoint;
			this.damageMode = damageMode;
			return true;
		}
	}
	
	/// <summary>
	/// A stage with one zombie on it, and a hammer swung onto it from the chip beside it.
	/// </summary>
	public class BlowHost : Task
	{
		public Stage	stage;
		public Target	zombie;
		public Weapon	hammer;
		
		public override void OnAwake()
		{
			stage = AddTask(typeof(Stage), new object[0]) as Stage;
			stage.LoadMap(201180);
		}
		
		public void AddZombie(int mapChipNo)
		{
			zombie = AddTask(typeof(Target), new object[0]) as Target;
			zombie.SetTargetStage(stage);
			zombie.SetType(Enemy.Type.Zombie1);
			zombie.SetPositionByMapChipNo(mapChipNo);
			stage.AddMapObjectToList(zombie);
		}
		
		public void Swing(int fromMapChipNo, int toMapChipNo)
		{
			hammer = AddTask(typeof(Hammer), new object[0]) as Weapon;
			hammer.SetTargetStage(stage);
			hammer.SetPosition(0, 0, 3800);
			hammer.Shot(fromMapChipNo, toMapChipNo);
		}
	}
	
	private static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			EngineLoop.Step();
		}
	}
	
	/// <summary>
	/// An enemy reads these two tutorial flags when it wakes; the workbook has rows only for the
	/// flags its jobs use, so the test gives them rows of their own.
	/// </summary>
	private static void AddEnemyFlags()
	{
		System.Reflection.BindingFlags bindingFlags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
		Data data = typeof(Data).GetField("f_instance", bindingFlags).GetValue(null) as Data;
		System.Collections.Generic.Dictionary<int, FlagInfo> flagInfos = typeof(Data).GetField("f_flagInfoDictionary", bindingFlags).GetValue(data) as System.Collections.Generic.Dictionary<int, FlagInfo>;
		int[] defines = { 180050, 110090 };
		for (int i = 0; i < defines.Length; i++)
		{
			if (!flagInfos.ContainsKey(defines[i]))
			{
				FlagInfo flagInfo = new FlagInfo();
				flagInfo.no = 4000 + i;
				flagInfo.define = defines[i];
				flagInfos.Add(defines[i], flagInfo);
			}
		}
	}
	
	private static MapObject.DamageMode Blow(bool powerUp, out int damagePoint)
	{
		Engine.Reset();
		new GameObject("SystemConfig").AddComponent<SystemConfig>();
		Data.CreateInstance().Load();
		for (int i = 0; i < 600 && Data.IsLoading(); i++)
		{
			EngineLoop.Step();
		}
		AddEnemyFlags();
		Application.SetPersistentDataPath(PlayerRun.NewSaveFolder());
		Work.playData = new GameObject("PlayData").AddComponent<PlayData>();
		Work.playData.InitTempSlot();
		// A practised hand: the hammer strikes with its whole power.
		Work.playData.weaponProficiencies[(int)Weapon.Type.Hammer] = Define.WEAPON_PROFICIENCY_MAX;
		if (powerUp)
		{
			Work.playData.SetFlag(Define.FLAG_HAMMER_POWER_UP_ENABLED);
		}
		BlowHost host = new GameObject("Host").AddComponent<BlowHost>();
		for (int i = 0; i < 600 && host.stage.IsMapLoading(); i++)
		{
			EngineLoop.Step();
		}
		Work.stage = host.stage;
		int mapChipNo = host.stage.GetMapSize(Stage.Layer.FloorAndWall).w * 5 + 5;
		host.AddZombie(mapChipNo);
		Run(5);
		host.Swing(mapChipNo - 1, mapChipNo);
		Run(30);
		damagePoint = host.zombie.damagePoint;
		return host.zombie.damageMode;
	}
	
	[Fact]
	public void ThePowerUpFlagDoublesTheHammersBlow()
	{
		int blow, poweredUpBlow;
		Assert.Equal(MapObject.DamageMode.OnSite, Blow(false, out blow));
		Assert.Equal(Data.GetWeaponInfoBySerialNo(Define.ITEM_TYPE_WEAPON_HAMMER).power, blow);
		Assert.Equal(MapObject.DamageMode.KnockBack, Blow(true, out poweredUpBlow));
		Assert.Equal(blow * 2, poweredUpBlow);
	}
}

}
