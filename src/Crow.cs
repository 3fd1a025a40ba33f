/*
 * Drives a flying enemy that lifts its body off the ground while rushing, resting or wandering,
 * and settles it back down otherwise, moving 4 units per tick. The shadow shows or hides by the
 * floor chip under the enemy. At each map chip center, it rushes at once from Wait and closes in
 * on its target. When adjacent it attacks at random, then holds still or wanders on f_waitCount
 * before rushing again.
 */
using UnityEngine;

namespace Evlelia
{
	public class Crow : EnemyEx
	{
		const float RUSH_HEIGHT = 24;
		float f_height;
		int f_waitCount;
		const float DIRECT_ATTACK_DISTANCE = 72;

		public Crow()
		{
		}

		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Crow");
			SetType(Enemy.Type.Crow);
			DisableExists();

			//プレイヤーに視認されている状態にする
			f_started = true;
		}

		public override void OnStart()
		{
			Hide(Parts.Shadow);
		}

		protected override void OnBehaviorUpdate()
		{
			Vector3 pos = GetPositionOffset(MapObject.Parts.Body);
			Behavior behavior = GetBehavior();

			//レイヤー表示を更新
			if (behavior == Behavior.Rush
				|| behavior == Behavior.Interval
				|| behavior == Behavior.Wander)
			{
				// Rising from 0 takes six ticks to reach RUSH_HEIGHT, and settling from 24 takes
				// six ticks back to 0.
				if (pos.y < RUSH_HEIGHT)
				{
					pos.y += 4;
					if (pos.y > RUSH_HEIGHT)
					{
						pos.y = RUSH_HEIGHT;
					}
				}
			}
			else
			{
				if (pos.y > 0)
				{
					pos.y -= 4;
					if (pos.y < 0)
					{
						SetAction(Action.Wait);	//待機アクション
						pos.y = 0;
					}
				}
			}

			// Once the body is at least 12 up, the depth offset becomes -500, so it draws at a
			// different depth while airborne.
			SetPositionOffset(pos.x, pos.y, pos.y >= 12 ? -500 : 0, Parts.Body);

			int	mapChipNo = GetMapChipNoOnPosition(Direction.Neutral);
			MapChip	mapChip = f_targetStage.GetMapChip(mapChipNo, Stage.Layer.FloorAndWall);
			bool	shadow = false;
			// If no floor chip is found, the shadow keeps its previous visibility.
			if (mapChip != null)
			{
				//キャラクターがいるマップチップには影を表示しない
				if(mapChip.movableDirection == MapChip.MovableDirection.BottomOnly
								|| mapChip.movableDirection == MapChip.MovableDirection.All)
				{
					Show(Parts.Shadow);
					shadow = true;
				}
				else
				{
					Hide(Parts.Shadow);
					shadow = false;
				}

			}
			//マップチップの中心にいるかどうか？
			if (IsInJustCenterOfMapChip())
			{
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
					Rush();	//突進
					break;

					//突進
				case Behavior.Rush:
					{
						Direction dir = GetAdjacentDirectionToCharacter(f_target);
						// An adjacent crow attacks only when the random roll of seven gives zero;
						// otherwise it moves on to the distance checks.
						if (dir != Direction.Num
							&& Random.NextInt(7) == 0//ランダムで攻撃
							)
						{
							SetDirection(dir);
							//動作の中断
							CancelMovePosition();
							AttackTo(f_target);
						}
						else if (distanceBetweenPlayer > DIRECT_ATTACK_DISTANCE)
						{
							PlaySound(Define.SE_CROW_FLUTTER, 1, Sound.Effect.Channel.G);
							//遠すぎてたら近づいてくる
							if (!MovePositionToCharacter(f_target))
							{
								Wander(3);	//徘徊
							}
						}
						else
						{
							//プレイヤーの隣のマップチップを検索
							int playerNearChipNo = f_target.GetMapChipNoOnPosition(Direction.Neutral);
							if(playerNearChipNo != -1)
							{
								PlaySound(Define.SE_CROW_FLUTTER, 1, Sound.Effect.Channel.G);
								//移動できるか、試してみる
								if (!MovePositionByMapChipNo(playerNearChipNo, true, Work.stage.GetMapObjectList()))
								{
									//移動できないならプレイヤーの他の隣接マップチップから選択
									for (int i = 0; i < 4; i++)
									{
										Direction playerNearPos = Direction.Down + i;
										playerNearChipNo = f_target.GetMapChipNoOnPosition(playerNearPos);
										if(playerNearChipNo != -1 && MovePositionByMapChipNo(playerNearChipNo, true, Work.stage.GetMapObjectList()))	//移動できるならもうやらない
										{
											break;
										}
									}
								}
							}
						}
						break;
					}

					//休憩
				case Behavior.Interval:
					if (!IsPositionMoving())
					{
						//プレイヤーの方向を向く
						Direction dirToPlayer = GetDirectionPlayerPosition();
						if (dirToPlayer != Direction.Num)
						{
							SetDirection(dirToPlayer);
						}
						SpaceOut();	//囮い
					}
					break;

					//囮い
				case Behavior.SpaceOut:
					{
						// SpaceOut loads this with 30 plus a random count, and rushing starts once
						// it drops below zero.
						if (--f_waitCount < 0)
						{
							Rush();	//突進
						}
						break;
					}

					//徘徊
				case Behavior.Wander:
					if (!IsPositionMoving())
					{
						//どこか移動できるマップチップを探す
						int movableMapChipNo = GetMovableMapChipNoAtRandom(4);
						//マップチップに向かうように移動する
						if (movableMapChipNo != -1) MovePositionByRouteSearch(movableMapChipNo, true, Work.stage.GetMapObjectList());

						//移動が終わったら
						if (--f_waitCount <= 0)
						{
							Rush();	//突進
						}
					}
					break;
				}
			}
		}

		protected override void OnDamageEnd()
		{
			base.OnDamageEnd();
			SetPositionOffset(0, 0, 0, Parts.Body);
			// If behavior was off, the end of the hit starts a rush; otherwise the crow rests.
			// Either way, behavior is enabled afterward.
			if (f_behaviorEnabled)
			{
				Interval();	//休憩
			}
			else
			{
				Rush();	//突進
			}
			EnableBehavior();
		}

		protected override void OnAttackEnd()
		{
			base.OnAttackEnd();
			// After an attack, it walks five legs before rushing again.
			Wander(5);
		}

		protected override void OnDeadStart()
		{
			base.OnDeadStart();
			SetPositionOffset(0, 0, 0, Parts.Body);

		}

		//突進
		void Rush()
		{
			base.Rush();
		}

		//休憩
		void Interval()
		{
			base.Interval();

			// Picks a random chip and moves straight there only if CanMove allows it. Otherwise
			// the crow stays put until the Interval case holds it still.
			int movableMapChipNo = GetMovableMapChipNoAtRandom(6);
			if (movableMapChipNo != -1 && CanMove(movableMapChipNo))
			{
				MovePositionByMapChipNo(movableMapChipNo, true);
			}
		}

		//囮い
		void SpaceOut()
		{
			base.SpaceOut(0);
			f_waitCount = 30 + Random.NextInt(30);
			SetAction(Action.Wait);	//待機アクション
		}

		//徘徊
		void Wander(int count)
		{
			base.Wander(0);
			f_waitCount = count;
		}
	}
}
