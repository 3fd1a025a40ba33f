/*
 * Loads the game's workbooks the way the game boots and checks that a sample row from many of its
 * tables reads back with the expected fields. LoadData resets the engine, starts Data loading,
 * then steps the engine loop until loading ends, so each lookup in the test runs against fully
 * loaded tables. Dispose resets the engine again, so no other test sees this data.
 */
using System;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

public class DataTests : IDisposable
{
	/// <summary>
	/// Leaves no loaded data or objects behind for the next test.
	/// </summary>
	public void Dispose()
	{
		Engine.Reset();
	}
	
	/// <summary>
	/// Loads the workbooks into a new Data, as Main does on boot.
	/// </summary>
	internal static void LoadData()
	{
		Engine.Reset();
		Data.CreateInstance().Load();
		// Loading is spread over engine frames; ten steps is only a cap, and if loading still runs
		// after them the assertion below fails the test instead of letting it wait forever.
		for (int i = 0; i < 10 && Data.IsLoading(); i++)
		{
			EngineLoop.Step();
		}
		Assert.False(Data.IsLoading());
	}
	
	[Fact]
	public void LoadFillsEveryTableFromTheWorkbooks()
	{
		LoadData();
		
		MoveEventInfo move = Data.GetMoveEventInfo(120010);
		Assert.Equal(MoveEventInfo.Type.Door, move.type);
		Assert.Equal(201180, move.mapIDs[0]);
		Assert.Equal(Direction.Up, move.directions[0]);
		Assert.Equal(110001, move.flagList[0].define);
		// The door's flag define 110001 is itself a story event ID, and that event is on 201180,
		// the same map the door leads to.
		Assert.Equal(201180, Data.GetStoryEventInfo(110001).mapID);
		Assert.Equal(400014, Data.GetItemEventInfo(130001).itemID);
		Assert.Equal(300002, Data.GetCharacterEventInfo(160001).characterID);
		Assert.Equal(500001, Data.GetEnemyEventInfo(150001).enemyID);
		Assert.True(Data.GetMessageEventInfo(140001).IsPlayableDirection(Direction.Up));
		Assert.Equal(600001, Data.GetGimmickEventInfo(170001).gimmickID);
		Assert.Equal(550, Data.GetTutorialEventInfo(180001).flagNo);
		
		Assert.Equal(MapView.Map.Mansion_1F, Data.GetMapInfo(201180).map);
		Assert.Equal("洋館", Data.GetAreaInfoBySerialNo(0).name);
		Assert.Equal(Character.Type.Bakabon, Data.GetCharacterInfoByName("バカボン").type);
		Assert.Equal(30, Data.GetEnemyInfo(500001).lifePoint);
		Assert.Equal(Item.Category.Medicine, Data.GetItemInfo(400014).category);
		Assert.Equal(10, Data.GetWeaponInfo(400001).power);
		Assert.Equal(30, Data.GetMedicineInfo(400014).recoveryLifePoint);
		Assert.Equal(400014, Data.GetItemSynthesisInfo(400014, 400014).synthesizedItemIDs[0]);
		Assert.Equal(24, Data.GetGimmickInfo(600001).w);
		Assert.Equal("0", Data.GetShopItemInfo(1).productID);
		// The BGM row's serial number must match what ToSoundNo derives from its ID, so lookups by
		// ID and by serial number agree.
		Assert.Equal(Data.ToSoundNo(900000), Data.GetBgmInfo(900000).serialNo);
		Assert.NotEmpty(Data.GetSeInfoList());
		Assert.Equal(190001, Data.GetEventPictureInfoBySerialNo(1).ID);
		// A flag's define (110001) gives its number (128); MapTests reads flags this way through
		// its FlagNo helper.
		Assert.Equal(128, Data.GetFlagInfoByDefine(110001).no);
		Assert.Equal("はい", Data.GetText(1910));
		Assert.Equal(60, Data.GetSystemParam(1020));
	}
}

}
