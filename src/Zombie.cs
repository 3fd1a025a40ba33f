/*
 * Zombie enemies run a state machine that makes decisions only while the zombie sits at a map chip
 * centre. The cycle is: wait until the target is noticed and close enough in sight, intimidate for
 * a count, rush, then strike or vomit once adjacent, back off after the attack, and return to
 * waiting. Damage can start a single fake death that later feints back to life, or lead to a short
 * step away or a fresh rush. Off centre, a target that becomes adjacent during wait, wander or
 * rush forces an immediate rush. The subclasses differ only in the distances, times and
 * percentages they copy into the shared fields in OnStart.
 */
namespace Evlelia
{
	//ゾンビ
	public class Zombie : EnemyEx
	{
		/// <summary>
		/// Decisions left in the intimidation or back-off state. Reaching zero moves the zombie on
		/// to rushing or waiting.
		/// </summary>
		protected int f_countTime;
		/// <summary>
		/// While this is set, a fake death waits for the target to stop being adjacent before any
		/// feint can happen.
		/// </summary>
		protected bool f_playDeadLeaved;
		/// <summary>
		/// Once set, OnDamageEnd never starts another fake death for this zombie.
		/// </summary>
		protected bool f_playDeadDone;
		protected float f_rushDistance;
		protected int f_spaceOutTime;
		protected int f_intimidationTime;
		protected int f_playDeadLpRate;
		protected float f_noticeDistance;
		/// <summary>
		/// Percent chance per waiting decision to howl. The value -1 never passes for a
		/// non-negative draw.
		/// </summary>
		protected int f_howlRate = -1;
		/// <summary>
		/// Percent chances, overwritten by each subclass in OnStart.
		/// </summary>
		protected int f_playDeadRate = 10;

		//ゲロ
		protected int f_vomitRate = 100;
		protected Direction f_vomitDirection;
		/// <summary>
		/// Cleared when a rush starts. The first countdown expiry beside the target only re-arms
		/// it, so the strike comes on a later decision.
		/// </summary>
		protected bool f_attackEnable = true;
		//生成
		public Zombie()
		{
		}
		//行動の更新
		protected override void OnBehaviorUpdate()
		{
			Behavior behavior = GetBehavior();
			// Direction.Num means the target is not adjacent; any other value is the side to face.
			Direction aroundDirection = GetAdjacentDirectionToCharacter(f_target);
			if(IsInJustCenterOfMapChip() == true)
			{
				// Any pending move is cancelled at a chip centre, so each state picks a fresh
				// step.
				CancelMovePosition();
				float distance;
				if(f_target == null)
				{
					// Without a target, one is chosen and the distance to the player is used for
					// this decision.
					DecideTarget();
					distance = GetDistanceBetweenPlayer();
				}
				else
				{
					distance = GetDistanceBetweenCharacter(f_target);
				}
				switch(GetBehavior())
				{
					//待つ
					case Behavior.Wait:
					{
						//発見済み
						if(f_noticed)
						{
							//独自鳴き声
							if(Random.NextInt(100) < f_howlRate)
							{
								PlayHowlSound();
							}
							SetAction(MapObject.Action.Move, false);
							//照準アクター
							if(f_targetting == false)
							{
								//突撃距離内
								if(distance <= f_rushDistance && IsInSight())
								{
									// Once locked on, later waiting decisions call Intimidation
									// instead of wandering.
									f_targetting = true;
								}
								//彷徨う
								else
								{
									int movableMapChipNo = GetMovableMapChipNoAtRandom(4);
									if(movableMapChipNo != -1)
									{
										MovePositionByRouteSearch(movableMapChipNo, true);
									}
								}
							}
							else
							{
								Intimidation();
							}
							
						}
						//未発見
						else
						{
							
							// An unnoticed zombie only checks distance here. Zombie2 also becomes
							// noticed when its action casts to 0, and during Special_1 it plays a
							// chewing sound each time the incremented counter reaches a multiple
							// of 50.
							if(distance <= f_noticeDistance)
							{
								f_noticed = true;
							}
							if(GetType() == Type.Zombie2)
							{
								if((int)GetAction() == 0)
								{
									f_noticed = true;
								}
								//タイム
								if(GetAction() == MapObject.Action.Special_1)
								{
									if((++f_behaviorCounter) % 50 == 0)
									{
										PlaySound(Define.SE_ZOMBIE_CHEWING, 1.0f, Sound.Effect.Channel.Error);
									}
								}
							}
						}
						break;
					}
					//彷徨う
					case Behavior.Wander:
					{
						//位置ずらし終了
						if(IsPositionMoving() == false)
						{
							// When the last step is done, the zombie takes a random step and
							// counts f_behaviorCounter down, rushing once the counter reaches
							// zero.
							int movableMapChipNo = GetMovableMapChipNoAtRandom(4);
							if(movableMapChipNo != -1)
							{
								MovePositionByRouteSearch(movableMapChipNo, true);
							}
							if((--f_behaviorCounter) <= 0)
							{
								Rush();
							}
						}
						break;
					}
					//突撃
					case Behavior.Rush:
					{
						// Rush() sets the counter to 3, so three adjacent decisions bring it to 0
						// and only re-arm f_attackEnable. The counter then stays at or below 0, so
						// the fourth decision strikes, unless the hammer check has reset the
						// counter to 15 first.
						if(aroundDirection != Direction.Num)
						{
							SetDirection(aroundDirection, false);
							if((--f_behaviorCounter) <= 0)
							{
								//広い突撃間隔の為、攻撃可能に
								if(f_attackEnable == false)
								{
									//ハンマー装備時
									int itemType = Work.game.GetEquippedItemType();
									Weapon.Type weaponType = Work.playData.ConvertItemTypeToWeaponType(itemType);
									if(weaponType == Weapon.Type.Hammer && Work.player.GetReverseDirection(Direction.Neutral) == aroundDirection)
									{
										f_behaviorCounter = 15;
									}
									f_attackEnable = true;
								}
								//ゲロ
								else
								{
									// A vomit needs a percent draw under f_vomitRate and a side
									// other than Neutral. If the player is moving with the hammer
									// aimed at this zombie, the counter is set to 10 and the vomit
									// waits. When the draw fails, the zombie makes a plain attack
									// instead.
									if(Random.NextInt(100) < f_vomitRate && aroundDirection != Direction.Neutral)
									{
										//ハンマー攻撃時に動いている場合は
										if(IsPlayerMovingOnHammerAttack() == true)
										{
											//リセット
											f_behaviorCounter = 10;
										}
										else
										{
											Vomit(aroundDirection);
										}
									}
									//攻撃
									else
									{

										AttackTo(f_target, MapObject.DamageMode.OnSite);
									}
								}
							}
						}
						else
						{
							//追尾
							if(MovePositionToCharacter(f_target, Direction.Neutral, false) == false)
							{
								// When the zombie cannot step toward the target, it falls back to
								// wandering.
								Wander(3);
							}
						}
						break;
					}
					//威嚇
					case Behavior.Intimidation:
					{
						// f_countTime counts down once per decision and the rush follows. With an
						// intimidation time of 5, that is five decisions, and the rush comes on
						// the sixth.
						if(f_countTime > 0)
						{
							f_countTime--;
						}
						else
						{
							Rush();
						}
						break;
					}
					//逃走
					case Behavior.SpaceOut:
					{
						// Same countdown, started from the back-off time, ending in waiting.
						if(f_countTime > 0)
						{
							f_countTime--;
						}
						else
						{
							Wait();
						}
						break;
					}
					//死んだふり
					case Behavior.PlayDead:
					{
						// The comparison happens before the decrement, so a counter of 20 is
						// checked as 20, 19 and so on down to 0. Hits come back on the 21st
						// decision and stay enabled after that.
						if(f_behaviorCounter-- <= 0)
						{
							EnableHit();
						}
						SetAction(MapObject.Action.Dead_1, false);
						//死んだふり脱却
						if(f_playDeadLeaved)
						{
							// The feint comes only after the target has left and later returns
							// beside the zombie. It restores presence, shadow and hits, faces the
							// target and backs off for 15 decisions.
							if(aroundDirection == Direction.Num)
							{
								//敵が離れた
								f_playDeadLeaved = false;
							}
						}
						//見たら実は生きているフェイント
						else
						{
							//敵発見
							if(aroundDirection != Direction.Num)
							{
								SetDirection(aroundDirection, false);
								Show(MapObject.Parts.Shadow);
								EnableExists();
								EnableHit();
								//フェイントアクション
								SetAction(MapObject.Action.Wait, false);
								//逃走に移行
								SpaceOut(15);
							}
						}
						break;
					}
					//突撃間隔
					case Behavior.Interval:
					{
						// Interval lasts a single decision: the step away was taken when it
						// started, and the rush follows here.
						Rush();
						break;
					}
					//ゲロ
					case Behavior.Vomit:
					{
						f_behaviorCounter--;
						SetDirection(f_vomitDirection, false);
						// Vomit started the counter at 60, so the shot fires on the second
						// decision (59, then 58), and waiting resumes when the counter reaches 0
						// on the sixtieth.
						if(f_behaviorCounter == 58)
						{
							ShotVomit();
						}
						if(f_behaviorCounter <= 0)
						{
							Wait();
						}
						break;
					}
				}
			}
			else
			{
				//待機・彷徨う・突撃中で周囲に敵が居る場合
				if(aroundDirection != Direction.Num &&
				   (behavior == Behavior.Wait || behavior == Behavior.Rush || behavior == Behavior.Wander))
				{
					// Off centre, a target that is adjacent during wait, wander or rush marks the
					// zombie as noticed and locked on and starts a rush at once.
					f_noticed = true;
					f_targetting = true;
				   	Rush();
				}
			}
		}
		//ダメージ開始
		protected override void OnDamageStart
		(
			MapObject attackerMapObject, MapObject.DamageMode damageMode, int damagePoint
		)
		{
			base.OnDamageStart(attackerMapObject, damageMode, damagePoint);
			//アクション修正
			ResetDefaultAction();
		}
		//ダメージ終了
		protected override void OnDamageEnd()
		{
			base.OnDamageEnd();
			int lifePoint = GetLifePoint();
			int maxLifePoint = GetLifePointMax();
			// A fake death is tried only once per zombie, only while it is noticed and not already
			// playing dead. Example: with a maximum life of 40 and a rate of 50, life 19 passes
			// (1900 < 2000) but life 20 does not. A percent draw under f_playDeadRate must then
			// pass too. If either check fails, nothing changes here.
			if(GetBehavior() != Behavior.PlayDead && !f_playDeadDone && f_noticed == true)
			{
				//以下の確率で死んだふり（二度は出来ない）
				if(lifePoint * 100 < maxLifePoint * f_playDeadLpRate && Random.NextInt(100) < f_playDeadRate)
				{
					PlayDead();
				}
			}
			else
			{
				// This branch is also taken while playing dead, after the one fake death, or when
				// unnoticed. Presence and shadow return; a noticed zombie then steps away on half
				// the draws and rushes otherwise, while an unnoticed one always rushes.
				EnableExists();
				Show(MapObject.Parts.Shadow);
				if(Random.NextInt(100) < 50 && f_noticed == true)
				{
					Interval();
				}
				else
				{
					Rush();
				}
			}
		}
		//攻撃終了
		protected override void OnAttackEnd()
		{
			base.OnAttackEnd();
			// Every finished attack is followed by a back-off lasting f_spaceOutTime decisions.
			SpaceOut();
		}

		void Intimidation()
		{//威嚇
			base.Intimidation();
			// Restarts the intimidation countdown, then turns to the player and stands still.
			f_countTime = f_intimidationTime;
			//プレイヤーの方向
			Direction playerDirection = GetDirectionPlayerPosition();
			SetDirection(playerDirection, false);
			CancelMovePosition();
			SetAction(MapObject.Action.Wait, false);
		}
		void Rush()
		{//突撃
			base.Rush();
			// Every rush restarts the three-decision countdown and disarms the strike.
			f_behaviorCounter = 3;
			f_attackEnable = false;
		}
		void SpaceOut()
		{//離脱
			base.SpaceOut(0);
			f_countTime = f_spaceOutTime;
		}
		void SpaceOut(int time)
		{//死亡後
			base.SpaceOut(0);
			// This overload sets the back-off count directly; the feint calls it with 15.
			f_countTime = time;
		}
		void PlayDead()
		{//死んだふり
			base.PlayDead();
			ReplaceAction(MapObject.Action.Dead_1, MapObject.Action.Special_5);
			//敵が離れてから
			f_playDeadLeaved = true;
			//死んだふり完了
			f_playDeadDone = true;
			// The fake-dead zombie drops out of existence, the shot target, its shadow and hit
			// checks. The counter of 20 decides when hit checks return.
			DisableExists();
			Work.shotTarget.SetTargetMapObject(null);
			Hide(MapObject.Parts.Shadow);
			DisableHit();
			f_behaviorCounter = 20;
		}
		
		//嘔吐
		void Vomit(Direction direction)
		{
			base.Vomit(direction);
			// 60 drives the timing of the vomit state: the shot fires at 58 and the state ends at
			// 0.
			f_behaviorCounter = 60;
			f_vomitDirection = direction;
			SetDirection(direction, false);
			SetAction(MapObject.Action.Wait, false);
		}
		
		//ゲロの発射
		void ShotVomit()
		{
			// The vomit weapon is fired from this zombie's chip toward the chip on the vomit side
			// and turned to face that side.
			int mapChipNo = GetMapChipNoOnPosition(Direction.Neutral, false);
			int targetMapChipNo = GetMapChipNoOnPosition(f_vomitDirection, false);
			PlaySound(Define.SE_ZOMBIE_VOMIT, 1.0f, Sound.Effect.Channel.Error);
			SetAction(MapObject.Action.Attack_2, false);
			
			Weapon bullet = ShotWeapon(Weapon.Type.Vomit, mapChipNo, targetMapChipNo);
			bullet.SetDirection(f_vomitDirection, false);
		}

		void Interval()
		{//突撃の間隔
			base.Interval();
			// The zombie takes one step directly away from the target unless the target's
			// direction comes back Neutral.
			Direction aroundDirection = GetDirectionCharacterPosition(f_target);
			if(aroundDirection != Direction.Neutral)
			{
				//反対方向へ逃げる
				MovePositionByDirection(GetReverseDirection(aroundDirection));
			}
		}

		protected bool IsPlayerMovingOnHammerAttack()
		{
			// True while the player, with the hammer equipped, moves and is aimed at this zombie; a
			// vomit is then delayed instead of fired.
			return
			(
				Work.game.GetEquippedItemType() == Define.ITEM_TYPE_WEAPON_HAMMER &&
				Work.player.IsPositionMoving() &&  
				Work.shotTarget.GetTargetMapObject() == this
			);
		}
	}

	//ゾンビ１
	public class Zombie1 : Zombie
	{
		/// <summary>
		/// Zombie1 starts noticed, so its waiting decisions go straight to the rush-distance and
		/// sight check.
		/// </summary>
		const float NOTICE_DISTANCE = 64.0f;			//発見する距離
		const float RUSH_DISTANCE = 72.0f;				//突撃する距離
		const int SPACE_OUT_TIME = 80;					//離れる時間
		const int INTIMIDATION_TIME = 5;				//威嚇時間
		const int PLAY_DEAD_LP_RATE = 50;				//死んだふりを選ぶ体力の割合
		const int RANDOM_HOWL_RATE = 10;				//ランダムな鳴く確率
		const int PLAY_DEAD_RATE = 30;					//死んだふり
		const int VOMIT_RATE = 50;						//ゲロ
		//生成
		public Zombie1()
		{
		}
		//初期化
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Zombie1");
			SetType(Enemy.Type.Zombie1);
		}
		//開始
		public override void OnStart()
		{
			f_noticeDistance = NOTICE_DISTANCE;
			f_rushDistance = RUSH_DISTANCE;
			f_spaceOutTime = SPACE_OUT_TIME;
			f_intimidationTime = INTIMIDATION_TIME;
			f_playDeadLpRate = PLAY_DEAD_LP_RATE;
			f_noticed = true;
			f_howlRate = RANDOM_HOWL_RATE;
			f_playDeadRate = PLAY_DEAD_RATE;
			f_vomitRate = VOMIT_RATE;
		}
	}
	//ゾンビ２
	public class Zombie2 : Zombie
	{
		/// <summary>
		/// Zombie2 does not start noticed. It must come within 24 of the target, or trip its action
		/// check, before any lock-on happens. A vomit rate of 0 never passes, so every strike is a
		/// plain attack.
		/// </summary>
		const float NOTICE_DISTANCE = 24.0f;			//発見する距離
		const float RUSH_DISTANCE = 96.0f;				//突撃する距離
		const int SPACE_OUT_TIME = 60;					//離れる時間
		const int INTIMIDATION_TIME = 30;				//威嚇時間
		const int PLAY_DEAD_LP_RATE = 30;				//死んだふりを選ぶ体力の割合
		const int RANDOM_HOWL_RATE = 1;					//ランダムな鳴く確率
		const int PLAY_DEAD_RATE = 30;					//死んだふり
		const int VOMIT_RATE = 0;						//ゲロ
		//生成
		public Zombie2()
		{
		}
		//初期化
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Zombie2");
			SetType(Enemy.Type.Zombie2);
		}
		//開始
		public override void OnStart()
		{
			f_noticeDistance = NOTICE_DISTANCE;
			f_rushDistance = RUSH_DISTANCE;
			f_spaceOutTime = SPACE_OUT_TIME;
			f_intimidationTime = INTIMIDATION_TIME;
			f_playDeadLpRate = PLAY_DEAD_LP_RATE;
			f_howlRate = RANDOM_HOWL_RATE;
			f_playDeadRate = PLAY_DEAD_RATE;
			f_vomitRate = VOMIT_RATE;
		}
	}

	//ゾンビ３
	public class Zombie3 : Zombie
	{
		/// <summary>
		/// Zombie1 distances, with a longer back-off of 90 and vomiting on 60 percent of strikes.
		/// </summary>
		const float NOTICE_DISTANCE = 64.0f;			//発見する距離
		const float RUSH_DISTANCE = 72.0f;				//突撃する距離
		const int SPACE_OUT_TIME = 90;					//離れる時間
		const int INTIMIDATION_TIME = 5;				//威嚇時間
		const int PLAY_DEAD_LP_RATE = 50;				//死んだふりを選ぶ体力の割合
		const int RANDOM_HOWL_RATE = 2;					//ランダムな鳴く確率
		const int PLAY_DEAD_RATE = 30;					//死んだふり
		const int VOMIT_RATE = 60;						//ゲロ
		//生成
		public Zombie3()
		{
		}
		//初期化
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Zombie3");
			SetType(Enemy.Type.Zombie3);
		}
		//開始
		public override void OnStart()
		{
			f_noticeDistance = NOTICE_DISTANCE;
			f_rushDistance = RUSH_DISTANCE;
			f_spaceOutTime = SPACE_OUT_TIME;
			f_intimidationTime = INTIMIDATION_TIME;
			f_playDeadLpRate = PLAY_DEAD_LP_RATE;
			f_noticed = true;
			f_howlRate = RANDOM_HOWL_RATE;
			f_playDeadRate = PLAY_DEAD_RATE;
			f_vomitRate = VOMIT_RATE;
		}
	}
	//ゾンビ４
	public class Zombie4 : Zombie
	{
		/// <summary>
		/// A vomit rate of 100 passes for every draw below 100, so strikes on a side other than
		/// Neutral are vomits unless the hammer check delays them.
		/// </summary>
		const float NOTICE_DISTANCE = 64.0f;			//発見する距離
		const float RUSH_DISTANCE = 72.0f;				//突撃する距離
		const int SPACE_OUT_TIME = 60;					//離れる時間
		const int INTIMIDATION_TIME = 5;				//威嚇時間
		const int PLAY_DEAD_LP_RATE = 50;				//死んだふりを選ぶ体力の割合
		const int RANDOM_HOWL_RATE = 1;					//ランダムな鳴く確率
		const int PLAY_DEAD_RATE = 30;					//死んだふり
		const int VOMIT_RATE = 100;						//ゲロ
		//生成
		public Zombie4()
		{
		}
		//初期化
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Zombie4");
			SetType(Enemy.Type.Zombie4);
		}
		//開始
		public override void OnStart()
		{
			f_noticeDistance = NOTICE_DISTANCE;
			f_rushDistance = RUSH_DISTANCE;
			f_spaceOutTime = SPACE_OUT_TIME;
			f_intimidationTime = INTIMIDATION_TIME;
			f_playDeadLpRate = PLAY_DEAD_LP_RATE;
			f_noticed = true;
			f_howlRate = RANDOM_HOWL_RATE;
			f_playDeadRate = PLAY_DEAD_RATE;
			f_vomitRate = VOMIT_RATE;
		}
	}
	//ゾンビ４-2
	public class Zombie4_2 : Zombie
	{
		/// <summary>
		/// Same tuning as Zombie4 under its own type.
		/// </summary>
		const float NOTICE_DISTANCE = 64.0f;			//発見する距離
		const float RUSH_DISTANCE = 72.0f;				//突撃する距離
		const int SPACE_OUT_TIME = 60;					//離れる時間
		const int INTIMIDATION_TIME = 5;				//威嚇時間
		const int PLAY_DEAD_LP_RATE = 50;				//死んだふりを選ぶ体力の割合
		const int RANDOM_HOWL_RATE = 1;					//ランダムな鳴く確率
		const int PLAY_DEAD_RATE = 30;					//死んだふり
		const int VOMIT_RATE = 100;						//ゲロ
		//生成
		public Zombie4_2()
		{
		}
		//初期化
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Zombie4_2");
			SetType(Enemy.Type.Zombie4_2);
		}
		//開始
		public override void OnStart()
		{
			f_noticeDistance = NOTICE_DISTANCE;
			f_rushDistance = RUSH_DISTANCE;
			f_spaceOutTime = SPACE_OUT_TIME;
			f_intimidationTime = INTIMIDATION_TIME;
			f_playDeadLpRate = PLAY_DEAD_LP_RATE;
			f_noticed = true;
			f_howlRate = RANDOM_HOWL_RATE;
			f_playDeadRate = PLAY_DEAD_RATE;
			f_vomitRate = VOMIT_RATE;
		}
	}
	//ゾンビ５
	public class Zombie5 : Zombie
	{
		/// <summary>
		/// Zombie5 starts unnoticed and notices at 24, then locks on anywhere within 480 while in
		/// sight. An intimidation time of 0 makes the rush come on the very next decision. A
		/// play-dead life rate of 0 never passes, because life * 100 is never below 0 at
		/// non-negative life.
		/// </summary>
		const float NOTICE_DISTANCE = 24.0f;			//発見する距離
		const float RUSH_DISTANCE = 480.0f;				//突撃する距離
		const int SPACE_OUT_TIME = 20;					//離れる時間
		const int INTIMIDATION_TIME = 0;				//威嚇時間
		const int PLAY_DEAD_LP_RATE = 0;				//死んだふりを選ぶ体力の割合
		const int RANDOM_HOWL_RATE = -1;				//ランダムな鳴く確率
		const int PLAY_DEAD_RATE = 30;					//死んだふり
		const int VOMIT_RATE = 0;						//ゲロ
		//生成
		public Zombie5()
		{
		}
		//初期化
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Zombie5");
			SetType(Enemy.Type.Zombie5);
		}
		//開始
		public override void OnStart()
		{
			f_noticeDistance = NOTICE_DISTANCE;
			f_rushDistance = RUSH_DISTANCE;
			f_spaceOutTime = SPACE_OUT_TIME;
			f_intimidationTime = INTIMIDATION_TIME;
			f_playDeadLpRate = PLAY_DEAD_LP_RATE;
			f_howlRate = RANDOM_HOWL_RATE;
			f_playDeadRate = PLAY_DEAD_RATE;
			f_vomitRate = VOMIT_RATE;
		}
	}
	//ゾンビ６
	public class Zombie6 : Zombie
	{
		/// <summary>
		/// Zombie1 distances, with no vomiting, so every strike is a plain attack.
		/// </summary>
		const float NOTICE_DISTANCE = 64.0f;			//発見する距離
		const float RUSH_DISTANCE = 72.0f;				//突撃する距離
		const int SPACE_OUT_TIME = 60;					//離れる時間
		const int INTIMIDATION_TIME = 5;				//威嚇時間
		const int PLAY_DEAD_LP_RATE = 50;				//死んだふりを選ぶ体力の割合
		const int RANDOM_HOWL_RATE = 2;					//ランダムな鳴く確率
		const int PLAY_DEAD_RATE = 30;					//死んだふり
		const int VOMIT_RATE = 0;						//ゲロ
		//生成
		public Zombie6()
		{
		}
		//初期化
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Zombie6");
			SetType(Enemy.Type.Zombie6);
		}
		//開始
		public override void OnStart()
		{
			f_noticeDistance = NOTICE_DISTANCE;
			f_rushDistance = RUSH_DISTANCE;
			f_spaceOutTime = SPACE_OUT_TIME;
			f_intimidationTime = INTIMIDATION_TIME;
			f_playDeadLpRate = PLAY_DEAD_LP_RATE;
			f_noticed = true;
			f_howlRate = RANDOM_HOWL_RATE;
			f_playDeadRate = PLAY_DEAD_RATE;
			f_vomitRate = VOMIT_RATE;
		}
	}
}
