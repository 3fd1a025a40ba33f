/*
 * A spider enemy. If the flag for define 112010 is set it starts on the ground; otherwise it hangs
 * hidden and unhittable until the player comes within 72 units, then drops from 72 units with
 * rising speed. Each time it is centred on a chip it cancels its move and decides again by
 * behaviour. Its options are to roam, rush at the target with a bite or web, back off, spin,
 * wander, writhe or pause after spitting. Low life with a hammer or water gun equipped puts it
 * into a dying state. If it dropped in this session, its death spawns 10 babies for certain weapon
 * types.
 */
using UnityEngine;
using Random = Evlelia.Random;

namespace Evlelia
{
/// <summary>
/// クモ
/// </summary>
public class Spider : EnemyEx
{
	private const float RUSH_DISTANCE = 48.0f;			// 追撃距離
	private const float FALL_DISTANCE = 72.0f;			// 落下開始距離
	private const float FALL_HEIGHT = 72.0f;			// 落下開始高度
	private const int TURN_TIME = 5;					// 方向回転時間
	private const float DIRECT_ATTACK_DISTANCE = 64.0f;	// 直接攻撃する距離
	private const int BABY_NUM = 10;					// 赤ちゃん数
	private const float START_GRAVITY = 2.0f;
	private const float ADD_GRAVITY = 1.0f;

	private const int DYING_RATE = 30;					// 悶え移行確率
	private const int WEB_RATE = 30;					// クモの糸発射確率

	private int f_waitCount;							// ウエイトカウント
	private int f_turnCount;							// 回転回数
	private float f_height;								// 現在の高さ
	private float f_gravity;							// 重力（下降速度）
	private bool f_fallen;								// 落下して着地した
	private bool f_baby;								// 赤ちゃんクモが出現する
	private Weapon.Type f_weaponType;					// 攻撃武器タイプ
	private int f_defaultMapChipNo;						// 初期位置（まっすぐ吊り下げるために使用する）

	public Spider()
	{
	}

	// 初期化（１回のみ）
	public override void OnAwake()
	{
		base.OnAwake();
		
		// 名前をセット
		SetName("Spider");
		
		// タイプをセット
		SetType(Type.Spider);

		FlagInfo flagInfo = Data.GetFlagInfoByDefine(112010);
		if (Work.playData.IsFlagSet(flagInfo.no)) {
			f_height = 0;
			f_fallen = true;
		} else {
			// Starts 2000 units up and unhittable; Fall later restarts the drop from FALL_HEIGHT.
			f_height = 2000.0f;
			DisableHit();
		}

		SetShadowSize(ShadowSize.Large);
		SetPositionOffset(0, f_height, 0);

		f_damageEffectType = MapChipEffect.Type.DamageSpider_1;
		f_damageEffectTime = 30;
		f_deadEffectType = MapChipEffect.Type.DamageSpider_1;
		f_deadEffectTime = 30;

		// 影を上に移動する
		SetPositionOffset(0, 8, 0, MapObject.Parts.Shadow);
	}

	public override void OnStart() 
	{
		// スタートは本体非表示
		if (!f_fallen) {
			Hide(MapObject.Parts.Body);
		}

		// デフォルト位置
		f_defaultMapChipNo = GetMapChipNoOnPosition(Direction.Neutral);
	}

	/// <summary>
	/// Three-argument helper that always moves the body part and shows the body only when y is
	/// exactly 0. Landing clamps the height to 0 before calling it.
	/// </summary>
	public void SetPositionOffset(float x, float y, float z)
	{
		SetPositionOffset(x, y, z, MapObject.Parts.Body);

		// 地面に着地したら表示
		if (y == 0) {
			Show(MapObject.Parts.Body);
		}
	}

	// 挙動更新
	protected override void OnBehaviorUpdate()
	{
		Behavior behavior = GetBehavior();

		// The shadow offset is re-applied on every update.
		SetPositionOffset(0, 8, 0, MapObject.Parts.Shadow);
		
		if (behavior == Behavior.Fall) {
			f_baby = true;
			// Height falls by a speed that starts at 2 and grows by 1: 72, 70, 67, 63, 58 and so
			// on, reaching 7 and then clamping to 0 on the 11th update.
			f_height -= f_gravity;
			f_gravity += ADD_GRAVITY;
			if (f_height <= 0) {
				f_height = 0;
				PlaySound(Define.SE_FELL, 1.0f, Sound.Effect.Channel.Error);
				EnableHit();
			}
			SetPositionOffset(0, f_height, 0);
		}
		
		if (IsInJustCenterOfMapChip()) {
			
			float distancePlayer;
			
			// When a target is picked here, distance is still measured to the player, not to the
			// new target.
			if (f_target == null) {
				DecideTarget();
				distancePlayer = GetDistanceBetweenPlayer();
			} else {
				distancePlayer = GetDistanceBetweenCharacter(f_target);
			}
			
			// 移動をキャンセル
			CancelMovePosition();
			
			switch (behavior) {
			case Behavior.Fall:
				// After landing, f_behaviorCounter holds off the first rush action for BABY_NUM chip-centre
				// frames.
				if (f_height <= 0) {
					f_behaviorCounter = BABY_NUM;
					Rush();
				}
				break;
			case Behavior.Wait:
				// Dropping takes priority when it has not fallen yet; otherwise the player within
				// 48 units triggers a rush.
				if (distancePlayer <= FALL_DISTANCE && !f_fallen) {
					Fall();
				} else if (distancePlayer <= RUSH_DISTANCE) {
					f_noticed = true;
					Rush();
				} else {
					// Once noticed it roams anywhere within 4 chips; before that it stays around
					// its starting chip.
					if (f_noticed) {
						int to_mapChipNo = GetMovableMapChipNoAtRandom(4);
						if (to_mapChipNo != -1) {
							MovePositionByRouteSearch(to_mapChipNo, true);
						}
					} else {
						int to_mapChipNo = GetMovableMapChipNoAtRandomFromDefault(f_defaultMapChipNo, 4);
						if (to_mapChipNo != -1) {
							MovePositionByRouteSearch(to_mapChipNo, true);
						}
					}
				}
				break;
			
			case Behavior.Rush:
				if (f_behaviorCounter > 0) {
					--f_behaviorCounter;
				} else {
					// Direction.Num means the target is not adjacent. It then approaches, and
					// wanders if no move toward the target can be made.
					Direction attackDirection = GetAdjacentDirectionToCharacter(f_target);
					if (attackDirection != Direction.Num) {
						SetDirection(attackDirection);
						// 30 in 100 adjacent attacks shoot a web instead of a direct attack.
						if (Random.NextInt(100) < WEB_RATE)  {
							ShotWeb(attackDirection);
						} else {
							AttackTo(f_target);
						}
					} else {
						if (!MovePositionToCharacter(f_target, Direction.Neutral)) {
							Wander();
						}
					}
				}
				break;
			
			case Behavior.Interval:
				if (!IsPositionMoving()) {
					int rnd = Random.NextInt(100);
					if (rnd < 50) {
						Wander();
					} else {
						Rotate();
					}
				}
				break;
			
			case Behavior.Rotate:
				if (!IsPositionMoving()) {
					// Turns every 5 stopped updates, stepping through the first four Direction
					// values. After 8 turns, twice round that cycle, it rushes.
					if (--f_waitCount <= 0) {
						f_waitCount = TURN_TIME;
						++f_turnCount;
						int direction = (int)GetDirection();
						direction = (direction + 1) % 4;
						SetDirection((Direction)direction);
						if (f_turnCount >= 8) {
							Rush();
						}
					}
				}
				break;
			
			case Behavior.Wander:
				if (!IsPositionMoving()) {
					int toMapChipNo = GetMovableMapChipNoAtRandom(4);
					if (toMapChipNo != -1) {
						// 移動
						MovePositionByRouteSearch(toMapChipNo, true);
					}
					// Wander sets f_waitCount to 0, 1 or 2, decremented only while stopped; from 0
					// it rushes right after choosing a move.
					if (--f_waitCount <= 0) {
						Rush();
					}
				}
				break;
			
			case Behavior.Dying:
				SetAction(Action.Special_1);
				break;
			
			case Behavior.Vomit:
				// f_behaviorCounter is set to 60 by ShotWeb, so it pauses about 61 frames before going back
				// to Wait.
				if (f_behaviorCounter-- <= 0) {
					Wait();
				}
				break;
			}
		}
	}

	/// <summary>
	/// ダメージ開始
	/// </summary>
	protected override void OnDamageStart(MapObject attackerMapObject, MapObject.DamageMode damageMode, int damagePoint)
	{
		base.OnDamageStart(attackerMapObject, damageMode, damagePoint);
		
		// A hit while dying plays Special_2 and switches to dead type 1.
		if (GetBehavior() == Behavior.Dying) {
			SetAction(Action.Special_2);
			f_deadType = 1;
		}
		// The last attacker's weapon type is kept for OnDeadEnd; non-weapon attackers count as
		// None.
		f_weaponType = Weapon.Type.None;
		if (attackerMapObject != null && attackerMapObject is Weapon) {
			f_weaponType = ((Weapon)attackerMapObject).GetType();
		}
	}

	/// <summary>
	/// 死亡開始
	/// </summary>
	protected override void OnDeadStart()
	{
		base.OnDeadStart();

		// アクションを変更する
		if (GetBehavior() == Behavior.Dying) {
			f_deadType = 1;
			// A dying spider dies using Special_5 in place of Dead_2.
			ReplaceAction(Action.Dead_2, Action.Special_5);
			SetAction(Action.Dead_2, true);
		}
	}

	/// <summary>
	/// ダメージ終了
	/// </summary>
	protected override void OnDamageEnd()
	{
		base.OnDamageEnd();
		
		int lp = GetLifePoint();
		int lpMax = GetLifePointMax();

		// 体力が30％未満
		if (lp < lpMax * 30/100) {
			if (GetBehavior() != Behavior.Dying) {
				switch (Work.game.GetEquippedItemType()) {
				case Define.ITEM_TYPE_WEAPON_HAMMER:
				case Define.ITEM_TYPE_WEAPON_WATER_GUN:
					Dying();
					break;
				}
			}
		} else {
			Interval();
		}
	}

	// 攻撃終了
	protected override void OnAttackEnd()
	{
		base.OnAttackEnd();

		Wander();
	}

	/// <summary>
	/// 死亡終了
	/// </summary>
	protected override void OnDeadEnd()
	{
		base.OnDeadEnd();

		// f_baby is set only during the Fall behaviour, so a spider that started on the ground
		// never spawns babies. Clearing the flag limits spawning to once.
		if (f_baby) {
			switch (f_weaponType) {
			case Weapon.Type.None:
			case Weapon.Type.Hammer:
			case Weapon.Type.WaterGun:
			case Weapon.Type.ShotGun:
			case Weapon.Type.GrenadeGun_1:
			case Weapon.Type.MagnumGun:
				AddBabySpider(BABY_NUM);
				f_baby = false;
				break;
			}
		}
	}

	private void Fall()
	{
		base.Fall();

		f_fallen = true;
		Show(MapObject.Parts.Body);
		f_gravity = START_GRAVITY;
		f_height = FALL_HEIGHT;
		CancelMovePosition();
		SetPositionOffset(0, f_height, 0);
		EnableExists();
	}

	private void Rotate()
	{
		base.Rotate(0);

		f_waitCount = TURN_TIME;
		f_turnCount = 0;
	}

	private void Wander()
	{
		base.Wander(0);

		f_waitCount = Random.NextInt(3);
	}

	private void Dying()
	{
		base.Dying();

		SetAction(Action.Special_1);
	}

	private void Interval()
	{
		base.Interval();

		// The table is indexed by the player's direction value, and the spider steps one chip the
		// way the table gives. Neutral and Num skip the move.
		Direction[] directionTable = {Direction.Down, Direction.Up, Direction.Right, Direction.Left};
		Direction direction = GetDirectionPlayerPosition();
		if (direction != Direction.Neutral && direction != Direction.Num) {
			MovePositionByDirection(directionTable[(int)direction], true);
		}
	}

	// クモの糸発射
	private void ShotWeb(Direction direction)
	{
		Vomit(direction);
		// Keeps the Vomit behaviour for about 61 chip-centre updates before Wait.
		f_behaviorCounter = 60;

		int fromMapChipNo = GetMapChipNoOnPosition(Direction.Neutral);
		// The web travels from the spider's own chip to the adjacent chip in the attack direction.
		int toMapChipNo = GetMapChipNoOnPosition(direction);

		PlaySound(Define.SE_BLACK_YARN, 1.0f, Sound.Effect.Channel.Error);

		ShotWeapon(Weapon.Type.Web, fromMapChipNo, toMapChipNo);
	}
}

} // namespace Evlelia
