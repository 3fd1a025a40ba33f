/*
 * Drives an enemy that can hide on the ceiling, drop onto a nearby target, chase it on the floor
 * and climb back up when the target gets away. f_height is the body's vertical offset: Fall and
 * Climb change it every tick, and above 24 the enemy cannot be hit. At each map chip center, a
 * state machine moves between waiting, falling, rushing, resting, wandering, holding still and
 * climbing. When the start checks turn climbing off, the enemy stays on the floor and every climb
 * request becomes a rush.
 */
using UnityEngine;

namespace Evlelia
{
	public class Chimera : EnemyEx
	{
		const float CEILING_HEIGHT = 300;
		const float FALLING_HEIGHT = 72;
		const float RUSH_DISTANCE = 72;
		const float CLIMB_DISTANCE = 72;
		const int ATTACK_CHARGE_COUNT = 15;
		const float START_GRAVITY = 2.0f;
		const float ADD_GRAVITY = 1.0f;
		const int FALL_WAIT_TIME = 10;
		float f_height;
		bool f_ceiling = true;
		bool f_climbable = true;
		bool f_fallen;
		float f_gravity;
		int f_climbCounter;
		int f_defaultPosition;

		public Chimera()
		{
		}

		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Chimera");
			SetType(Enemy.Type.Chimera);

			f_damageEffectType = MapChipEffect.Type.DamageChimera_1;
			f_damageEffectTime = 0;
			f_deadEffectType = MapChipEffect.Type.DamageChimera_2;
			f_deadEffectTime = 0;
			f_deadEffectLayerOffset = 0;
		}

		public override void OnStart()
		{
			// If the flag is set or the enemy is on that map, it starts on the floor and cannot
			// climb. Otherwise it starts at ceiling height, hidden unless it has that unique ID,
			// and neither present nor hittable.
			FlagInfo flagInfo = Data.GetFlagInfoByDefine(112010);
			if (Work.playData.IsFlagSet(flagInfo.no) || Work.playData.currentMapID == 201020)
			{
				f_climbable = false;
			}
			else
			{
				f_height = CEILING_HEIGHT;
				SetPositionOffset(0, f_height, 0, MapObject.Parts.Body);
				if (f_uniqueID != 151131)
				{
					Hide(MapObject.Parts.Body);
				}
				DisableExists();
				DisableHit();
			}

			// The spawn chip anchors the patrol the enemy walks while still unnoticed in Wait.
			f_defaultPosition = GetMapChipNoOnPosition(Direction.Neutral);
		}

		//※オーバーライド
		protected override void OnBehaviorUpdate()
		{
			Behavior behavior = GetBehavior();

			//レイヤー表示を更新
			if (behavior == Behavior.Fall)
			{
				// Falling from 72 with gravity 2, rising by 1 each tick: heights 70, 67, 63, 58,
				// 52, 45, 37, 28, 18, 7, then clamped to 0 on the eleventh tick. The landing sound
				// plays on every Fall tick at height zero until the state changes.
				f_height -= f_gravity;
				f_gravity += ADD_GRAVITY;

				if (f_height <= 0)
				{
					f_height = 0;
					PlaySound(Define.SE_FELL, 1, Sound.Effect.Channel.Error);
				}

				SetPositionOffset(0, f_height, 0, Parts.Body);
			}
			else if (behavior == Behavior.Climb)
			{
				// Loaded with 7, the counter delays the climb: the height rises by 10 per tick
				// from the eighth tick on, so 30 rises reach CEILING_HEIGHT.
				if (f_climbCounter-- <= 0)
				{
					f_height += 10;
					SetPositionOffset(0, f_height, 0, MapObject.Parts.Body);
				}
			}


			//レール判定が可能な一定の高さまで出たら、あたり判定を無効に
			//それ以下だったら、あたり判定を有効に
			if (f_height > 24)
			{
				// This runs every tick, so a fall becomes hittable once it reaches 18, and a climb
				// stops being hittable after passing 24.
				DisableHit();
			}
			else
			{
				EnableHit();
			}

			//マップチップの中心にいるかどうか？
			if (IsInJustCenterOfMapChip())
			{
				// 標的に最も近いプレイヤーを計算
				//プレイヤーとの距離を計算
				float distanceBetweenPlayer;
				if (f_target == null)
				{
					//標的が見つからない場合は標的を決める
					DecideTarget();
					distanceBetweenPlayer = GetDistanceBetweenPlayer();
				}
				else
				{
					//標的から距離を計算
					distanceBetweenPlayer = GetDistanceBetweenCharacter(f_target);
				}

				//動作の中断
				CancelMovePosition();

				//動作に対応した処理
				switch (behavior)
				{
					//化け物 落ちる
				case Behavior.Fall:
					if (f_height <= 0)
					{
						Rush();	//突進
					}
					break;

					//化け物 登る
				case Behavior.Climb:
					// At the ceiling the body hides and returns to Wait, where the next nearby
					// target triggers a fall.
					if (f_height >= CEILING_HEIGHT)
					{
						Hide(MapObject.Parts.Body);
						Wait();
					}
					break;

					//出現
				case Behavior.Wait:
					//プレイヤーが隣接したら
					if (distanceBetweenPlayer <= RUSH_DISTANCE)
					{
						//登らないなら
						if (!f_climbable)
						{
							// Without climbing, the enemy rushes at once but still sits out
							// FALL_WAIT_TIME center ticks, as it would after a fall.
							f_behaviorCounter = FALL_WAIT_TIME;
							Rush();
						}
						else
						{
							Fall();
						}
						f_noticed = true;
					}
					else if (f_noticed)
					{
						MovePositionToCharacter(f_target);
					}
					else
					{
						//どこか移動できるマップチップを探す
						int movableMapChipNo = GetMovableMapChipNoAtRandomFromDefault(f_defaultPosition, 5);
						//マップチップに向かうように移動する
						if (movableMapChipNo != -1) MovePositionByRouteSearch(movableMapChipNo, true);
					}
					break;

					//突進中
				case Behavior.Rush:
					// Fall and the floor-bound start both load this counter, so the rush holds for
					// that many center ticks. The early return skips the rest of the update.
					if (f_behaviorCounter > 0)
					{
						f_behaviorCounter--;
						return;
					}
					//プレイヤーと隣接していたら
					{
						Direction dir = GetAdjacentDirectionToCharacter(f_target);
						if (dir != Direction.Num)
						{
							SetDirection(dir);

							// Attacks start only from the floor, with a 30 percent roll on each
							// adjacent center tick.
							if (Random.NextInt(100) < 30 && f_height <= 0)
							{
								AttackTo(f_target);
							}
						}
						//離れていた場合は近づいていく
						else
						{
							// A target beyond RUSH_DISTANCE sends a climbable enemy back up
							// instead of chasing it.
							if (distanceBetweenPlayer > RUSH_DISTANCE && f_climbable)
							{
								Climb();
							}
							else
							{
								MovePositionToCharacter(f_target);
							}
						}
						break;
					}
					//休憩
				case Behavior.Interval:
					if (!IsPositionMoving())
					{
						int selection = Random.NextInt(100);
						//プレイヤーが離れていた場合は近づく
						if (distanceBetweenPlayer > CLIMB_DISTANCE)
						{
							// Climb falls back to Rush when climbing is off.
							Climb();
						}
						else if (selection < 50)
						{
							SpaceOut(ATTACK_CHARGE_COUNT);
						}
						else
						{
							Wander(1);
						}
					}
					break;

					//徘徊
				case Behavior.Wander:
					if (!IsPositionMoving())
					{
						//どこか移動できるマップチップを探す
						int movableMapChipNo = GetMovableMapChipNoAtRandom(4);
						//マップチップに向かうように移動する
						if (movableMapChipNo != -1) MovePositionByRouteSearch(movableMapChipNo, true);

						//移動が終わったら
						if (--f_behaviorCounter <= 0)
						{
							int selection = Random.NextInt(100);
							//プレイヤーが離れていた場合は近づく
							if (distanceBetweenPlayer > CLIMB_DISTANCE)
							{
								Climb();
							}
							else
							{
								Rush();	//突進
							}
						}
					}
					break;

					//囮い
				case Behavior.SpaceOut:
					{
						if (--f_behaviorCounter <= 0)
						{
							int selection = Random.NextInt(100);
							//プレイヤーが離れていた場合は近づく
							if (distanceBetweenPlayer > CLIMB_DISTANCE)
							{
								Climb();
							}
							else
							{
								Rush();	//突進
							}
						}
						break;
					}
				}
			}

		}

		//attack関係
		protected override void OnAttackStart(MapObject targetMapObject, int attackPoint, int attackItemType)
		{
			base.OnAttackStart(targetMapObject, attackPoint, attackItemType);
			if (Random.NextInt(100) < 50)
			{
				// Half of all attacks switch to the second attack action after the base start.
				SetAction(MapObject.Action.Attack_2, true);
			}
		}

		protected override void OnAttackEnd()
		{
			base.OnAttackEnd();
			Interval();	//休憩
		}

		//登る
		void Climb()
		{
			if (f_climbable)
			{
				base.Climb();
				f_height = 0;			//入力時に高さが初期化されないバグ対策
				CancelMovePosition();
				DisableExists();
				DisableHit();
				SetAction(MapObject.Action.Special_2);
				f_climbCounter = 7;
			}
			else
			{
				Rush();
			}
		}
		//落ちる
		void Fall()
		{
			base.Fall();
			Show(MapObject.Parts.Body);
			f_gravity = START_GRAVITY;
			f_height = FALLING_HEIGHT;
			CancelMovePosition();
			SetPositionOffset(0, f_height, 0, Parts.Body);
			EnableExists();
			f_behaviorCounter = FALL_WAIT_TIME;
		}
		//突進
		void Rush()
		{
			base.Rush();

			EnableExists();
		}

		//休憩
		void Interval()
		{
			base.Interval();
			EnableExists();

			Direction[] dirDecidePos ={
				Direction.Down,
				Direction.Up,
				Direction.Right,
				Direction.Left,
			};
			//プレイヤーがハの字のマップチップ3つのうちどれかに移動する
			Direction dirToPlayer = GetDirectionPlayerPosition();
			if (dirToPlayer != Direction.Neutral)
			{
				// Unlike the route search elsewhere, this steps one chip in the table direction
				// picked by the player's direction index. Neutral skips the move.
				MovePositionByDirection(dirDecidePos[(int)dirToPlayer], true);
			}
		}

		//徘徊
		void Wander(int count)
		{
			base.Wander(count);
			EnableExists();
			EnableHit();
		}
		void SpaceOut(int count)
		{
			base.SpaceOut(count);
			EnableExists();

			EnableHit();
		}
	}
}
