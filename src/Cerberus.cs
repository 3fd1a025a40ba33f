/*
 * Drives a ground enemy that hops toward its target, showing each hop as a vertical body offset.
 * OnBehaviorUpdate advances the hop every tick. Once the enemy stands exactly on a map chip
 * center, a state machine runs: it patrols until it spots the target, pauses, rushes, jumps and
 * attacks, then rests and chooses to intimidate, wander or spin before rushing again. The update
 * loop and the attack and damage hooks share f_height, f_gravity and f_ground. The hooks zero the
 * height so the body snaps back to the floor.
 */
using UnityEngine;

namespace Evlelia
{
	public class Cerberus : EnemyEx
	{
		const float RUSH_DISTANCE = 72f;
		const float JUMP_DISTANCE = 48f;
		const int TURN_TIME = 8;
		/// <summary>
		/// Countdown shared by intimidation, spinning and wandering: each setter loads it, and the
		/// matching case decrements it only while the enemy is stopped on a chip center.
		/// </summary>
		int	f_waitCount;
		int f_turnCount;
		float f_height;
		const float START_GRAVITY = 7.0f;
		const float ADD_GRAVITY = 2.0f;
		float f_gravity;
		/// <summary>
		/// Set when a jump reaches the target and attacks, and cleared on attack end or cancel.
		/// While it is false outside Jump and Interval, each tick pins the body to height zero.
		/// </summary>
		bool f_ground;
		bool f_opening;

		public Cerberus()
		{
		}

		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Cerberus");
			SetType(Enemy.Type.Cerberus);
			FlagInfo flagInfo = Data.GetFlagInfoByDefine(Define.EVENT_ID_OPENING);
			if (!Work.playData.IsFlagSet(flagInfo.no))
			{
				f_opening = true;
			}
		}

		protected override void OnBehaviorUpdate()
		{
			Behavior behavior = GetBehavior();

			//レイヤー表示を更新
			if (behavior == Behavior.Jump || behavior == Behavior.Interval)
			{
				// Hop arc from height 0 and gravity 7: heights 7, 12, 15, 16, 15, 12, 7, then
				// clamped to 0 on the eighth tick, while gravity keeps dropping by 2.
				f_height += f_gravity;
				f_gravity -= ADD_GRAVITY;
				if (f_height < 0) f_height = 0;
				SetPositionOffset(0, f_height, 0, MapObject.Parts.Body);
			}
			else if (!f_ground)
			{
				f_height = 0;
				SetPositionOffset(0, 0, 0, MapObject.Parts.Body);
			}

			//マップチップの中心にいるかどうか？
			if (IsInJustCenterOfMapChip())
			{
				//オープニング
				if (f_opening)
				{
					//どこか移動できるマップチップを探す
					int movableMapChipNo = GetMovableMapChipNoAtRandom(4);
					//マップチップに向かうように移動する
					if (movableMapChipNo != -1) MovePositionByRouteSearch(movableMapChipNo, true);
					//オープニングの場合は以下の処理を行わない
					return;
				}

				//動作の中断
				CancelMovePosition();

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

				//動作に対応した処理
				switch (behavior)
				{
					//出現
				case Behavior.Wait:
					//見つかる場合
					SetAction(MapObject.Action.Move);
					// The first sighting within RUSH_DISTANCE pauses through SpaceOut with the
					// pre-attack action, and later passes through Wait rush at once.
					if (f_noticed)
					{
						Rush();	//突進
					}
					else if (distanceBetweenPlayer <= RUSH_DISTANCE && IsInSight())
					{
						f_noticed = true;
						CancelMovePosition();
						SpaceOut(5);	//囮い
						SetAction(Action.Special_1);	//攻撃前の動作
					}
					//見つからない場合
					else
					{
						//どこか移動できるマップチップを探す
						int movableMapChipNo = GetMovableMapChipNoAtRandom(4);
						//マップチップに向かうように移動する
						if (movableMapChipNo != -1) MovePositionByRouteSearch(movableMapChipNo, true);
					}
					break;

					//ジャンプ
				case Behavior.Jump:
					{
						Direction dir = GetAdjacentDirectionToCharacter(f_target);
						if (dir != Direction.Num)
						{
							SetDirection(dir);	//プレイヤーの方を向く
							f_ground = true;
							AttackTo(f_target);	//攻撃
							f_height = 0;
							SetPositionOffset(0, 0, 0, MapObject.Parts.Body);
						}
						//プレイヤーと隣接していない場合
						else
						{
							MovePositionToCharacter(f_target);	//プレイヤーに近づくように移動
							// Waiting until height is zero lets the hop finish before a target
							// still beyond JUMP_DISTANCE starts a new rush.
							if (f_height <= 0 && distanceBetweenPlayer > JUMP_DISTANCE)
							{
								Rush();	//突進
							}
						}
						break;
					}
					//囮い
				case Behavior.SpaceOut:
					{
						if (--f_behaviorCounter < 0)
						{
							Rush();	//突進
						}
						break;
					}

					//突進
				case Behavior.Rush:
					{
						Direction dir = GetAdjacentDirectionToCharacter(f_target);
						if (dir != Direction.Num || distanceBetweenPlayer < JUMP_DISTANCE)
						{
							Jump();	//ジャンプ
						}
						else
						{
							MovePositionToCharacter(f_target);	//プレイヤーに近づくように移動

							// f_stayCounter is zeroed on every tick spent off a chip center, so it
							// counts consecutive center ticks without getting close. After six,
							// the enemy picks a new target and wanders.
							f_stayCounter++;
							//一定時間こちらまで近づかなかったら探しなおす
							if (f_stayCounter > 5)
							{
								DecideTarget();
								Wander(3);
							}
						}
						break;
					}

					//休憩
				case Behavior.Interval:
					{
						//止まっている場合
						if (!IsPositionMoving())
						{
							// Below 30 it intimidates, below 60 it wanders for 3 plus a random
							// count, and otherwise it spins in place.
							int selection = Random.NextInt(100);
							if (selection < 30)
							{
								Intimidation();	//威嚇
							}
							else if (selection < 60)
							{
								Wander(3 + Random.NextInt(3));	//徘徊
							}
							else
							{
								Rotate(TURN_TIME);	//その場でぐるぐる回る
							}
						}
						break;
					}

					//威嚇
				case Behavior.Intimidation:
					if (!IsPositionMoving())
					{
						if (--f_waitCount <= 0)
						{
							Rush();
						}
					}
					break;

					//その場でぐるぐる回る
				case Behavior.Rotate:
					if (!IsPositionMoving())
					{
						if (--f_waitCount <= 0)
						{
							f_waitCount = TURN_TIME;
							f_turnCount++;
							// Adds one to the direction value, wrapping 3 back to 0. That is one
							// quarter turn every TURN_TIME stopped center ticks, and the fourth
							// turn ends with an even random choice between rushing and wandering.
							int direction = (int)GetDirection();
							direction = ++direction % 4;
							Direction dir = (Direction)direction;
							SetDirection(dir);

							//指定回数回る
							if (f_turnCount >= 4)
							{
								if (Random.NextInt(100) < 50)
								{
									Rush();	//突進
								}
								else
								{
									Wander(3);	//徘徊
								}
							}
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
						if (--f_waitCount <= 0)
						{
							Rush();	//突進
						}
					}
					break;
				}
			}
			//マップチップの中心にいない場合
			else
			{
				//プレイヤーに視認されてからの時間を初期化
				f_stayCounter = 0;
			}
		}

		protected override void OnDamageStart(MapObject attackerMapObject, MapObject.DamageMode damageMode, int damagePoint)
		{
			// Zeroing height and gravity before the base damage handling lands the body at once,
			// even if the hit comes mid-hop.
			f_height = 0;
			f_gravity = 0;
			SetPositionOffset(0, 0, 0, Parts.Body);
			base.OnDamageStart(attackerMapObject, damageMode, damagePoint);
		}

		protected override void OnDamageEnd()
		{
			f_height = 0;
			base.OnDamageEnd();
			Interval();	//休憩
		}

		protected override void OnAttackStart(MapObject targetMapObject, int attackPoint, int attackItemType)
		{
			f_height = 0;
			f_gravity = 0;
			SetPositionOffset(0, 0, 0, Parts.Body);
			Rush();	//突進
			base.OnAttackStart(targetMapObject, attackPoint, attackItemType);
		}

		protected override void OnAttackEnd()
		{
			f_height = 0;
			base.OnAttackEnd();
			f_ground = false;
			Interval();	//休憩
		}

		protected override void OnAttackCancel(MapObject attackerMapObject)
		{
			base.OnAttackCancel(attackerMapObject);
			f_ground = false;
		}

		//突進
		void Rush()
		{
			base.Rush();
			f_height = 0;
			SetPositionOffset(0, 0, 0, Parts.Body);
			EnableExists();
		}

		//威嚇
		void Intimidation()
		{
			// Holds for 10 plus a random count of stopped center ticks while facing the player,
			// then the Intimidation case rushes.
			base.Intimidation();
			f_height = 0;
			SetPositionOffset(0, 0, 0, Parts.Body);
			EnableExists();
			SetAction(Action.Special_1);
			//待ち時間をセット
			f_waitCount = (10 + Random.NextInt(10));
			//プレイヤーの方を向く
			Direction dirToPlayer = GetDirectionPlayerPosition();
			SetDirection(dirToPlayer);
		}

		//その場でぐるぐる回る
		void Rotate(int count)
		{
			base.Rotate(0);
			EnableExists();
			f_height = 0;
			SetPositionOffset(0, 0, 0, Parts.Body);
			//待ち時間をセット
			f_waitCount = count;
			f_turnCount = 0;
		}

		//徘徊
		void Wander(int count)
		{
			base.Wander(0);
			EnableExists();
			f_height = 0;
			SetPositionOffset(0, 0, 0, Parts.Body);
			//待ち時間をセット
			f_waitCount = count;
		}

		//ジャンプ
		void Jump()
		{
			f_height = 0;
			// Starts from the floor with upward speed START_GRAVITY, which gives the arc traced in
			// the update loop.
			f_gravity = START_GRAVITY;
			SetPositionOffset(0, 0, 0, Parts.Body);
			base.Jump();
			DecideTarget();
		}

		//休憩
		void Interval()
		{
			base.Interval();
			f_height = 0;
			f_gravity = START_GRAVITY;
			SetPositionOffset(0, 0, 0, Parts.Body);
			f_moveSpeed = f_defaultMoveSpeed;
			// The player's direction, cast to an index, picks an entry here. The route target is
			// the chip one step from this enemy in that entry's direction, and Neutral skips the
			// move.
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
				int movableMapChipNo = GetMapChipNoOnPosition(dirDecidePos[(int)dirToPlayer]);
				//マップチップに向かうように移動する
				MovePositionByRouteSearch(movableMapChipNo, true);
			}
		}
	}
}
