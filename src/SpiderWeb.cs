/*
 * A web obstacle that does nothing on update and takes damage only while the flamethrower is
 * equipped. On death it sets the flag for define 170900. It also makes chips (7,12) and (8,12) of
 * the floor-and-wall layer movable in every direction before leaving existence checks.
 */
using UnityEngine;

namespace Evlelia
{
/// <summary>
/// クモの糸
/// </summary>
public class SpiderWeb : Enemy
{
	public SpiderWeb()
	{
	}
	
	public override void OnAwake()
	{	
		base.OnAwake();
		
		// 名前をセット
		SetName("SpiderWeb");
		
		// タイプをセット
		SetType(Enemy.Type.SpiderWeb);

		SetShadowAlpha(0);
		
		f_damageEffectType = MapChipEffect.Type.None;
		f_deadEffectType = MapChipEffect.Type.None;
		
		f_knockBackEnabled = false;
	}

	// 挙動更新
	protected override void OnBehaviorUpdate()
	{
	}

	/// <summary>
	/// 死亡開始
	/// </summary>
	protected override void OnDeadStart()
	{
		base.OnDeadStart();

		FlagInfo flagInfo = Data.GetFlagInfoByDefine(170900);
		Work.playData.SetFlag(flagInfo.no);
		int x, y;
		TiledMap tiledMap;
		tiledMap = Work.stage.GetTiledMap(Stage.Layer.FloorAndWall);
		x = 7;
		y = 12;
		// Chips are stored row by row, so the index is y times the map width plus x.
		MapChip mapChip = tiledMap.GetMapChip(y*tiledMap.GetMapSize().w + x);
		mapChip.movableDirection = MapChip.MovableDirection.All;
		x = 8;
		y = 12;
		mapChip = tiledMap.GetMapChip(y*tiledMap.GetMapSize().w + x);
		mapChip.movableDirection = MapChip.MovableDirection.All;
		DisableExists();
	}

	/// <summary>
	/// ダメージ処理
	/// </summary>
	public override bool DamageFrom(MapObject attackerMapObject, MapObject.DamageMode damageMode = MapObject.DamageMode.OnSite, int damagePoint = 0, int damageTime = 30)
	{
		if (f_noDamageTime > 0) {
			return false;
		}
		
		// A non-null attacker must be waiting or attacking; a null attacker passes this check.
		if (attackerMapObject != null && (!attackerMapObject.IsWaitAndMove() && !attackerMapObject.IsAttack())) {
			return false;
		}

		if (Work.game.GetEquippedItemType() != Define.ITEM_TYPE_WEAPON_FLAMETHROWER) {
			return false;
		}
			
		f_attackerMapObject = attackerMapObject;
		f_damageMode = damageMode;
		f_damagePoint = damagePoint;
		SetPhase(PHASE_DAMAGE);
		return true;
	}
}

} // namespace Evlelia
