/*
 * An enemy that names and types itself Tyrant and picks its behaviour by number on each update.
 * Only random walk and attack do anything; wait and escape are empty. In random walk, when centred
 * on a chip and stopped, it switches to attack if the player is under 48 units away, or else
 * route-searches to a random chip. The lifecycle overrides just pass through to the base class.
 */
using UnityEngine;

namespace Evlelia
{
/// <summary>
/// ボス戦　その２
/// </summary>
public class Plant42Root : Enemy
{
	//! @name 行動番号
	//@{
	protected const int BEHAVIOR_WAIT = 0;			//!< @brief 行動番号：待機
	protected const int BEHAVIOR_RANDOM_WALK = 1;	//!< @brief 行動番号：ランダムウォーク
	protected const int BEHAVIOR_ATTACK = 2;		//!< @brief 行動番号：攻撃
	protected const int BEHAVIOR_ESCAPE = 3;		//!< @brief 行動番号：逃げる
	//@}
	
	public Plant42Root()
	{
	}

	public override void OnAwake()
	{
		base.OnAwake();

		// 名前をセット
		SetName("Tyrant");

		// タイプをセット
		SetType(Enemy.Type.Tyrant);
	}

	public override void OnStart() 
	{
		base.OnStart();
	}

	public override void OnUpdate()
	{
		base.OnUpdate();
	}

	// 挙動更新
	protected override void OnBehaviorUpdate()
	{
		switch (GetBehavior()) {
		case BEHAVIOR_WAIT: _BehaviorWait(); break;
		case BEHAVIOR_RANDOM_WALK: _BehaviorRandomWalk(); break;
		case BEHAVIOR_ATTACK: _BehaviorAttack(); break;
		case BEHAVIOR_ESCAPE: _BehaviorEscape(); break;
		}
	}

	protected void _BehaviorWait()
	{
	}

	protected void _BehaviorRandomWalk()
	{
		if (IsInJustCenterOfMapChip()) {
			if (IsPositionMoving() == false) {
				// GetBehaviorTime() > 0 keeps it from switching to attack on the first update of
				// the behaviour.
				if (GetBehaviorTime() > 0 && GetDistanceBetweenPlayer() < 48.0f) {
					SetBehavior(BEHAVIOR_ATTACK);
				} else {
					// If no random target chip is found (-1), it simply stays put and tries again
					// on a later update.
					int toMapChipNo = GetMovableMapChipNoAtRandom(10);
					if (toMapChipNo != -1) {
						MovePositionByRouteSearch(toMapChipNo, true, Work.stage.GetMapObjectList());
					}
				}
			}
		}
	}

	protected void _BehaviorAttack()
	{
		// It attacks only as the main enemy, centred, stopped and not already attacking, and only
		// on behaviour times divisible by 40 (0, 40, 80...).
		if (f_mainEnemy == this && IsInJustCenterOfMapChip() && !IsPositionMoving() && !IsAttack()  && GetBehaviorTime() % 40 == 0) {	
			// If the player lies in the direction opposite to its facing, it goes back to random
			// walk instead of attacking.
			if (GetReverseDirection(GetDirection()) != GetDirectionPlayerPosition()) {
				AttackTo(Work.player);
			} else {
				SetBehavior(BEHAVIOR_RANDOM_WALK);
			}
		}
	}

	protected void _BehaviorEscape()
	{
	}

	// 攻撃開始
	protected override void OnAttackStart(MapObject targetMapObject, int attackPoint, int attackItemType)
	{
		base.OnAttackStart(targetMapObject, attackPoint, attackItemType);
	}

	// 攻撃終了
	protected override void OnAttackEnd()
	{
		base.OnAttackEnd();
	}

	// ダメージ終了
	protected override void OnDamageEnd()
	{	
		base.OnDamageEnd();
	}
	
	// 移動開始
	protected override void OnPositionMoveStart()
	{
		base.OnPositionMoveStart();
	}

	// 移動終了
	protected override void OnPositionMoveEnd()
	{
		base.OnPositionMoveEnd();
	}

	// 移動の位置更新後の処理
	protected override void OnPositionMoveUpdateAfter()
	{
		base.OnPositionMoveUpdateAfter();
	}
}

} // namespace Evlelia
