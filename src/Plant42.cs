/*
 * Runs a boss made of one main plant and four child plants. Only the instance whose type is
 * Plant42_1 acts. At start it gathers the children from the enemy table and positions them. It
 * drops an acid enemy at a fixed interval. When the player stays on one map chip long enough, it
 * makes the living child on the player's side attack. Damage reaches only the main plant, which
 * copies its life to the children and retires one child each time life crosses 80, 60, 40 and 20
 * percent of the maximum. On death all children are set dying, every acid is removed and an event
 * may be played.
 */
using UnityEngine;

namespace Evlelia
{
/// <summary>
/// ボス戦　その２
/// </summary>
public class Plant42 : EnemyEx
{
	private const int BODY_1 = 0;		// Plant42（本体）
	private const int BODY_2 = 1;		// Plant42_2 正面
	private const int BODY_3 = 2;		// Plant42_3 左
	private const int BODY_4 = 3;		// Plant42_4 右
	private const int BODY_5 = 4;		// Plant42_5 上
	private const int BODY_NUM = 5;		// 植物の数

	/// <summary>
	/// Number of behaviour updates between acid drops; FallAcid resets f_acidCount to this after
	/// every drop attempt.
	/// </summary>
	private const int ACID_INTERVAL = 60;	// 酸の間隔

	private int f_count;				// カウンター
	/// <summary>
	/// Counts consecutive Wait updates with the player on the same chip; an attack is tried once it
	/// exceeds 15, that is on the 16th unchanged update.
	/// </summary>
	private int f_playerStopCount;		// プレイヤーが止まっているカウント
	private int f_targetAttackPointX;	// プレイヤーをロックオンしたXの攻撃位置
	private int f_targetAttackPointY;	// プレイヤーをロックオンしたYの攻撃位置
	/// <summary>
	/// Rush countdown set to 30 by Rush: at 27 the child goes back to Wait, at 25 the hit check
	/// runs, and at 0 behaviour returns to Wait.
	/// </summary>
	private int f_waitCount;			// ウエイトカウント
	/// <summary>
	/// Index into f_plants of the child chosen to attack, or -1 when no living child faces the
	/// player.
	/// </summary>
	private int f_attackPlantID;		// 攻撃を行う植物ID
	private int f_acidCount;			// 酸の発射間隔

	/// <summary>
	/// Indexed by the BODY_* constants; slot BODY_1 is never filled because the main plant is this
	/// object.
	/// </summary>
	private Enemy[] f_plants = new Enemy[BODY_NUM];	// 植物
	/// <summary>
	/// Set once PlayEvent succeeds, so _Dead does not start the event a second time.
	/// </summary>
	private bool f_eventDone;

	/// <summary>
	/// The -1 starting value never matches a real chip, so the first Wait sample resets the stop
	/// count instead of counting.
	/// </summary>
	private int f_playerOldX = -1;		// プレイヤー旧X位置
	private int f_playerOldY = -1;		// プレイヤー旧Y位置
	/// <summary>
	/// Only the BODY_2 to BODY_5 slots are ever cleared, each when its life threshold is passed.
	/// </summary>
	private bool[] f_lived = new bool[BODY_NUM];	// 生きている
	/// <summary>
	/// When false, both DamageFrom and _Damage reject all damage.
	/// </summary>
	private bool f_damageable = true;	// ダメージ可能か？
	
	public Plant42()
	{
	}

	/// <summary>
	/// Marks all five parts as living and sets the plant damage and death effects; knock-back is
	/// off, so hits never push the boss.
	/// </summary>
	public override void OnAwake()
	{	
		base.OnAwake();

		SetName("Plant42");
		SetType(Type.Plant42_1);

		for (int i = 0; i < BODY_NUM; i++) {
			f_lived[i] = true;
		}

		f_damageEffectType = MapChipEffect.Type.DamagePlant_1;
		f_damageEffectTime = 30;
		f_deadEffectType = MapChipEffect.Type.DamagePlant_2;
		f_deadEffectTime = 30;
		f_knockBackEnabled = false;
	}

	public override void OnStart() 
	{
		// Child instances skip all of this; only the main plant gathers and sets up the children.
		if (GetType() == Enemy.Type.Plant42_1) {

			SetMain(this);

			SetShadowSize(ShadowSize.Large);

			for (int i = 1; i < BODY_NUM; i++) {
				for (int j = 0; j < Work.enemies.Length; j++) {
					Enemy enemy = Work.enemies[j];
					if (enemy == null) {
						continue;
					}
					// For child index i from 1 to 4, the wanted type is Plant42_2 + i - 1. So
					// Plant42_2 lands in slot BODY_2 and Plant42_5 in slot BODY_5.
					if ((int)enemy.GetType() == (int)Type.Plant42_2+i-1) {
						enemy.SetMain(this);
						// The top child has its world position moved by 24 on x and y, while the
						// other children get the same shift as a body-part offset.
						if (i == BODY_5) {
							Vector3 pos = enemy.GetPosition();
							pos.x += 24.0f;
							pos.y += 24.0f;
							enemy.SetPosition(pos);
						} else {
							enemy.SetPositionOffset(24.0f, 24.0f, 0.0f, MapObject.Parts.Body);
						}
						// Children lose their shadow and are removed from existence and hit
						// checks, so the player interacts only with the main plant.
						enemy.SetShadowAlpha(0.0f);
						f_plants[i] = enemy;
						enemy.DisableExists();
						enemy.DisableHit();
						enemy.SetPauseGroup(Task.PauseGroup.F, false);
						// If the main plant is already dead when this runs, the child is hidden
						// and the main plant also leaves existence and hit checks.
						if (GetAction() == Action.Dead_1 || GetAction() == Action.Dead_2) {
							enemy.Hide();
							DisableExists();
							DisableHit();
						}
					}
				}
			}

			// 体力に合わせて子を消去
			if (f_lifePoint <= f_lifePointMax * 4/5 && f_lived[BODY_2]) {
				// Rebuilds the child set from the saved life. Thresholds use integer math: with a
				// maximum of 100, the BODY_2 child goes at 80 or below, BODY_3 at 60, BODY_4 at
				// 40, and BODY_5 at 20. BODY_5 is only hidden and gets no Dead_1 action.
				f_lived[BODY_2] = false;
				f_plants[BODY_2].SetAction(Action.Dead_1);
				f_plants[BODY_2].Hide();
				
			}
			if (f_lifePoint <= f_lifePointMax * 3/5 && f_lived[BODY_3]) {
				f_lived[BODY_3] = false;
				f_plants[BODY_3].SetAction(Action.Dead_1);
				f_plants[BODY_3].Hide();
			}
			if (f_lifePoint <= f_lifePointMax * 2/5 && f_lived[BODY_4]) {
				f_lived[BODY_4] = false;
				f_plants[BODY_4].SetAction(Action.Dead_1);
				f_plants[BODY_4].Hide();
			}
			if (f_lifePoint <= f_lifePointMax * 1/5 && f_lived[BODY_5]) {
				f_lived[BODY_5] = false;
				f_plants[BODY_5].Hide();
			}
			
			FlagInfo flagInfo = Data.GetFlagInfoByDefine(170680);
			// Until the flag for define 170680 is set, the main plant cannot be hit.
			if (!Work.playData.IsFlagSet(flagInfo.no)) {
				DisableHit();
			}
		}
	}
	
	/// <summary>
	/// 死亡開始
	/// </summary>
	protected override void OnDeadStart()
	{
		base.OnDeadStart();

		// Applies the same life thresholds as in damage handling. The loop below then forces every
		// child that is not yet in Dead_1 into it, so all four children end dying. Acid is cleared
		// last, so no drop outlives the boss.
		SetAction(Action.Wait, true);

		// 体力に合わせて子を消去
		if (f_lifePoint <= f_lifePointMax * 4/5 && f_lived[BODY_2]) {
			f_lived[BODY_2] = false;
			f_plants[BODY_2].SetAction(Action.Dead_1);
		}
		if (f_lifePoint <= f_lifePointMax * 3/5 && f_lived[BODY_3]) {
			f_lived[BODY_3] = false;
			f_plants[BODY_3].SetAction(Action.Dead_1);
		}
		if (f_lifePoint <= f_lifePointMax * 2/5 && f_lived[BODY_4]) {
			f_lived[BODY_4] = false;
			f_plants[BODY_4].SetAction(Action.Dead_1);
		}
		if (f_lifePoint <= f_lifePointMax * 1/5 && f_lived[BODY_5]) {
			f_lived[BODY_5] = false;
		}
		for (int i = 1; i < BODY_NUM; i++) {
			if (f_plants[i].GetAction() != Action.Dead_1) {
				f_plants[i].SetAction(Action.Dead_1);
			}
		}
		DeleteAllAcid();
	}
	
	/// <summary>
	/// 死亡処理
	/// </summary>
	protected override void _Dead()
	{
		base._Dead();
		
		// イベント
		FlagInfo flagInfo = Data.GetFlagInfoByDefine(110840);
		// The event plays only while its flag is unset and no earlier call has succeeded; if
		// PlayEvent returns false, it is tried again the next time _Dead runs.
		if (!Work.playData.IsFlagSet(flagInfo.no) && !f_eventDone) {
			if (Work.game.PlayEvent(110840)) {
				f_eventDone = true;
			}
		}
	}

	/// <summary>
	/// 死亡終了
	/// </summary>
	protected override void OnDeadEnd()
	{
		base.OnDeadEnd();

		DisableExists();
	}

	// 挙動更新
	protected override void OnBehaviorUpdate()
	{
		// Dead plants, main or child, do nothing more.
		if (GetAction() == Action.Dead_1 || GetAction() == Action.Dead_2) {
			return;
		}
		
		if (GetType() == Enemy.Type.Plant42_1) {
			// f_acidCount starts at 0, so the first update goes to -1 and drops acid at once;
			// after that a drop follows every 60 updates.
			if (--f_acidCount <= 0) {
				FallAcid();
			}
			switch ((Behavior)GetBehavior()) {	
			case Behavior.Wait:
				Position posPlayer = Work.player.GetPositionOfMapChip();
				if (posPlayer.x == f_playerOldX
				&& posPlayer.y == f_playerOldY) {
					f_playerStopCount++;
				} else {
					f_playerOldX = posPlayer.x;
					f_playerOldY = posPlayer.y;
					f_playerStopCount = 0;
				}
				// If no child is available, f_attackPlantID stays -1 and the stop count keeps
				// rising, so a choice is retried on every later Wait update.
				if (f_playerStopCount > 15) {
					// 攻撃を行う植物の決定
					f_attackPlantID = GetAttackablePlantID();
					if (f_attackPlantID != -1) {
						f_targetAttackPointX = posPlayer.x;
						f_targetAttackPointY = posPlayer.y;
						// The child only plays the attack animation; the main plant switches to
						// Rush and runs the countdown that does the actual hit.
						f_plants[f_attackPlantID].SetAction(Action.Attack_1);
						Rush();
					}
				}
				break;
			case Behavior.Rush:
				f_waitCount--;
				// The countdown is decremented before the checks. From 30 it passes 27 first,
				// returning the child to Wait, and then 25, running the hit check.
				if (f_waitCount == 25 && f_attackPlantID != -1) {
					Attack();
				}
				if (f_waitCount == 27) {
					if (f_attackPlantID != -1) {
						f_plants[f_attackPlantID].SetAction(Action.Wait);
					}
				} else if (f_waitCount <= 0) {
					Wait();
				}
				break;
			}
		}
	}

	/// <summary>
	/// 酸を落とす
	/// </summary>
	private void FallAcid()
	{
		Position posPlayer = Work.player.GetPositionOfMapChip();
		// Puts one acid into the first empty enemy slot that AddEnemy fills. If AddEnemy returns
		// null, the next empty slot is tried. If no slot is empty, no acid is dropped this time.
		for (int j = 0; j < Define.ENEMY_NUM; j++) {
			if (Work.enemies[j] == null) {
				Enemy acid = Work.game.AddEnemy(Enemy.Type.PlantB);
				if (acid != null) {
					Work.enemies[j] = acid;
					Work.stage.AddMapObjectToList(acid);
					int x, y;
					// In 70 of 100 draws the acid targets the player's own chip. Otherwise it
					// targets a random chip within one step of the player, clamped to x 2..12 and
					// y 5..14. Only this second branch is clamped.
					if (Random.NextInt(100) < 70) {
						x = posPlayer.x;
						y = posPlayer.y;
					} else {
						x = posPlayer.x - 1 + Random.NextInt(3);
						if (x < 2) {
							x = 2;
						}
						if (x > 12) {
							x = 12;
						}
						y = posPlayer.y - 1 + Random.NextInt(3);
						if (y < 5) {
							y = 5;
						}
						if (y > 14) {
							y = 14;
						}
					}
					acid.SetPositionOfMapChip(x, y);
					Vector3 pos = acid.GetPosition();
					pos.z = Define.Z_ENEMY;
					acid.SetPosition(pos);
					break;
				}
			}
		}
		f_acidCount = ACID_INTERVAL;
	}

	/// <summary>
	/// 待機
	/// </summary>
	private void Wait()
	{
		// Clears the stop tracking, so the next attack needs a fresh run of stationary updates.
		base.Wait();
		
		f_playerOldX = -1;
		f_playerOldY = -1;
		f_playerStopCount = 0;
	}

	/// <summary>
	/// 突進
	/// </summary>
	private void Rush()
	{
		base.Rush();
		
		f_waitCount = 30;
	}

	/// <summary>
	/// 攻撃
	/// </summary>
	private void Attack()
	{
		// プレイヤーが隣接２マス以内にいたら当たる
		Position posPlayer = Work.player.GetPositionOfMapChip();
		// Compares each axis separately, so the hit area is a 5x5 square around the locked point.
		// With the target at (5,5), a player at (7,4) is hit and one at (8,5) is not.
		if (Mathf.Abs(posPlayer.x - f_targetAttackPointX) <= 2
		&&  Mathf.Abs(posPlayer.y - f_targetAttackPointY) <= 2) {
			AttackTo(Work.player);
		}
	}

	// 攻撃
	protected override void _Attack()
	{
		// Driven by phase time: the attack starts at 0, hits at f_attackTimeLag if the player is
		// under 100 units away, and ends 10 updates later, resetting the lag to 5 and returning to
		// wait-and-move.
		if (GetPhaseTime() == 0) {
			OnAttackStart(Work.player, f_attackPoint, f_attackItemType);
		}
		if (GetPhaseTime() == f_attackTimeLag) {
			float distance = GetDistanceBetweenCharacter(Work.player);
			if (distance < 100.0f) {
				OnAttackHit(Work.player, f_attackPoint, f_attackItemType);
				Work.player.DamageFrom(this, MapObject.DamageMode.OnSite, f_attackPoint);
			}
		}
		if (GetPhaseTime() == f_attackTimeLag + 10) {			
			f_targetMapObject = null;
			f_attackPoint = 0;
			f_attackItemType = 0;
			f_attackTimeLag = 5;
			OnAttackEnd();
			SetPhase(PHASE_WAIT_AND_MOVE);
		}
		
		UpdatePositionMove();
	}

	/// 攻撃できる植物の取得
	/// 
	/// プレイヤーの隣の植物で生きているもの
	/// 
	private int GetAttackablePlantID()
	{
		// Left maps to BODY_2, Right to BODY_4, Up to BODY_5 and Down to BODY_3. Any other
		// direction, or a child already retired, yields -1.
		Direction direction = GetDirectionCharacterPosition(Work.player);
		int id = -1;
		switch (direction) {
		case Direction.Left:
			id = BODY_2;
			break;
		case Direction.Right:
			id = BODY_4;
			break;
		case Direction.Up:
			id = BODY_5;
			break;
		case Direction.Down:
			id = BODY_3;
			break;
		}
		if (id != -1 && f_lived[id]) {
			return id;
		}
		return -1;
	}

	/// <summary>
	/// ダメージ処理
	/// </summary>
	public override bool DamageFrom(MapObject attackerMapObject, MapObject.DamageMode damageMode = MapObject.DamageMode.OnSite, int damagePoint = 0, int damageTime = 30)
	{
		// Children always refuse damage. The main plant accepts a hit only from a non-null
		// attacker that is waiting or attacking, and only while f_noDamageTime is 0. It stores the
		// hit for _Damage to process.
		if (GetType() != Enemy.Type.Plant42_1) {
			return false;
		}
		if (!f_damageable) {
			return false;
		}
		
		if (attackerMapObject != null) {
			if (attackerMapObject.IsWaitAndMove()
			||  attackerMapObject.IsAttack()) {
				if (f_noDamageTime == 0) {
					f_attackerMapObject = attackerMapObject;
					f_damageMode = damageMode;
					f_damagePoint = damagePoint;
					f_damageTime = damageTime;
					SetPhase(PHASE_DAMAGE);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// ダメージ処理
	/// </summary>
	protected override void _Damage()
	{
		if (!f_damageable || GetType() != Enemy.Type.Plant42_1) {
			SetPhase(PHASE_WAIT_AND_MOVE);
			return;
		} else {
			// At phase time 0, an interrupted attack is cancelled. Living children play Damage,
			// and every child, living or not, gets the main plant's life.
			if (GetPhaseTime() == 0) {
				if (GetLastPhase() == PHASE_ATTACK) {
					OnAttackCancel(f_attackerMapObject);
				}
				OnDamageStart(f_attackerMapObject, f_damageMode, f_damagePoint);
				for (int i = 1; i < BODY_NUM; i++) {
					if (f_lived[i]) {
						f_plants[i].SetAction(Action.Damage);
					}
					f_plants[i].SetLifePoint(f_lifePoint);
				}
			}	
			// Retirement is checked 10 updates into the damage phase, after the life change has
			// been applied.
			if (GetPhaseTime() == 10) {
				//ダメージ後、生存プラントが一つでも死んだら消す
				if (f_lifePoint <= f_lifePointMax * 4/5 && f_lived[BODY_2]) {
					f_lived[BODY_2] = false;
					f_plants[BODY_2].SetAction(Action.Dead_1);
				}
				if (f_lifePoint <= f_lifePointMax * 3/5 && f_lived[BODY_3]) {
					f_lived[BODY_3] = false;
					f_plants[BODY_3].SetAction(Action.Dead_1);
				}
				if (f_lifePoint <= f_lifePointMax * 2/5 && f_lived[BODY_4]) {
					f_lived[BODY_4] = false;
					f_plants[BODY_4].SetAction(Action.Dead_1);
				}
				if (f_lifePoint <= f_lifePointMax*1/5 && f_lived[BODY_5]) {
					f_lived[BODY_5] = false;
				}
			}
			if (GetPhaseTime() == 30) {
				/// 移動速度回復
				f_moveSpeed = f_savedMoveSpeed;
				// ダメージ処理完了
				f_attackerMapObject = null;
				f_damageMode = MapObject.DamageMode.None;
				f_damagePoint = 0;
				// 無敵時間セット
				if (f_noDamageTimeEnabled) {
					// When enabled, this gives 120 updates of invulnerability. DamageFrom then
					// refuses hits while f_noDamageTime is non-zero.
					f_noDamageTime = 120;
				}
				for (int i = 1; i < BODY_NUM; i++) {
					if (f_lived[i]) {
						f_plants[i].SetAction(Action.Wait, true);
					}
				}
				OnDamageEnd();
				// Only a life of exactly 0 sends the boss to the dead phase; any other value
				// returns it to wait-and-move.
				if (f_lifePoint == 0) {
					SetPhase(PHASE_DEAD);
				} else {
					SetPhase(PHASE_WAIT_AND_MOVE);
				}
			}
		}

		UpdatePositionMove();
	}

	/// <summary>
	/// 酸の消去
	/// </summary>
	private void DeleteAllAcid()
	{
		// Removes every PlantB found in the enemy table from the stage list, exits it and frees
		// its slot.
		for (int i = 0; i < Define.ENEMY_NUM; i++) {
			if (Work.enemies[i] == null) {
				continue;
			}
			if (Work.enemies[i].GetType() == Enemy.Type.PlantB) {
				Work.stage.RemoveMapObjectFromList(Work.enemies[i]);
				Work.enemies[i].Exit();
				Work.enemies[i] = null;
			}
		}
	}
}

} // namespace Evlelia
