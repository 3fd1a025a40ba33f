/*
 * One head enemy drives movement, attacks and life, and up to six separate enemies on the stage
 * are linked to it as body segments that trail behind. On start the head finds and freezes those
 * enemies and fills a history with its start position and facing. Each update it records its
 * movement into that history and places every body at an older entry, so the body follows like a
 * snake. Damage, show and hide calls pass through the head, and bodies copy the head's life. Yawn1
 * keeps its life at one or more and plays an event instead of dying; Yawn2 dies with a central
 * explosion and a one-time event.
 */
namespace Evlelia
{
	public class Yawn : Enemy
	{
		const int BODY_1 = 0;
		const int BODY_2 = 1;
		const int BODY_3 = 2;
		const int BODY_4 = 3;
		const int BODY_5 = 4;
		const int BODY_6 = 5;
		const int BODY_NUM = 6;
		protected const int BEHAVIOR_WAIT = 0;
		protected const int BEHAVIOR_RANDOM_WALK = 1;
		protected const int BEHAVIOR_ATTACK = 2;
		protected const int BEHAVIOR_ESCAPE = 3;
		protected int f_behavior;
		/// <summary>
		/// Set by the head's first SetPosition once the histories are filled and the bodies are
		/// snapped into place. Later calls leave the histories alone.
		/// </summary>
		protected bool f_positionSet;
		/// <summary>
		/// Counts behavior ticks that skipped a decision. After 20 of them a decision is forced
		/// even while the head is moving.
		/// </summary>
		protected int f_idleTime;
		protected System.Collections.Generic.List<MapObject> f_bodyList;
		/// <summary>
		/// Head position history with the newest entry at index 0. A body reads at most index 80
		/// (the largest lag at a move speed of 1), which fits in 144 entries.
		/// </summary>
		protected UnityEngine.Vector3[] f_positionLogs;
		/// <summary>
		/// Facing history shifted in step with f_positionLogs and read at the same lag index.
		/// </summary>
		protected Direction[] f_directionLogs;
		//生成
		public Yawn()
		{
			f_bodyList = new System.Collections.Generic.List<MapObject>();
			f_positionLogs = new UnityEngine.Vector3[144];
			f_directionLogs = new Direction[144];
		}
		//初期化
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Yawn");
			SetType(Enemy.Type.Yawn1_1);
		}
		//スタート
		public override void OnStart()
		{
			// A dead Yawn links no bodies and does not start behaving.
			if(GetAction() == MapObject.Action.Dead_1 || GetAction() == MapObject.Action.Dead_2)
			{
				return;
			}
			// Only the head types link bodies. Body-type instances get their main from the head's
			// loop below.
			if(GetType() == Enemy.Type.Yawn1_1 || GetType() == Enemy.Type.Yawn2_1)
			{
				// The entries are created here and filled with the start position below, after the
				// bodies are linked.
				for(int i=0; i<f_positionLogs.Length; i++)
				{
					f_positionLogs[i] = new UnityEngine.Vector3();
				}
				//ボディをセット
				SetMain(this);
				SetShadowSize(MapObject.ShadowSize.LargeLarge);
				// Each body slot a takes the first enemy whose type is Yawn1_2 + a or
				// Yawn2_2 + a, so the enum must keep six consecutive Yawn1 body types and six
				// consecutive Yawn2 body types. A slot with no match is skipped, shifting later
				// bodies to earlier lag and shadow entries.
				for(int a=0; a<BODY_NUM; a++)
				{
					for(int b=0; b<Work.enemies.Length; b++)
					{
						Enemy enemy = Work.enemies[b];
						if(enemy != null)
						{
							if((int)enemy.GetType() == (int)(Enemy.Type.Yawn1_2 + a) ||
							   (int)enemy.GetType() == (int)(Enemy.Type.Yawn2_2 + a))
							{
								// Each matching enemy is pointed at this head, has its own
								// behavior disabled, gets a speed of 0 and is set to wait, so only
								// UpdateBodyPosition moves it. Its shadow size comes from
								// ShadowSizes by slot and shrinks toward the tail.
								enemy.SetMain(this);
								enemy.SetShadowSize(ShadowSizes[a]);
								enemy.DisableBehavior();
								enemy.SetMoveSpeed(0.0f);
								enemy.SetAction(Action.Wait, false);
								f_bodyList.Add(enemy);
								break;
							}
						}
					}
				}
				//開始位置をセット
				for(int i=0; i<f_positionLogs.Length; i++)
				{
					f_positionLogs[i].x = f_position.x;
					f_positionLogs[i].y = f_position.y;
					f_positionLogs[i].z = f_position.z;
				}
				// This call comes after the bodies are in f_bodyList, so the first-time branch of
				// SetPosition also snaps every body onto the head.
				SetPosition(f_position.x, f_position.y, f_position.z);
				//行動開始
				EnableBehavior();
			}
		}
		//中身の処理
		public override void OnUpdate()
		{
			// Body placement runs after the base update, so it uses this tick's head position.
			base.OnUpdate();
			//ボディ位置更新
			UpdateBodyPosition();
		}
		//待機・移動
		protected override void _WaitAndMove()
		{
			if(GetPhaseTime() == 0)
			{
				// On entering the phase, the route chip numbers are cleared. Only the head runs
				// the base movement, so bodies never walk on their own.
				f_destMapChipNo = 0;
				f_fromMapChipNo = 0;
			}
			if(f_mainEnemy == this)
			{
				base._WaitAndMove();
			}
		}
		//行動の更新
		protected override void OnBehaviorUpdate()
		{
			//べらぼうに遅い為
			if(IsInJustCenterOfMapChip() && !IsPositionMoving() || f_idleTime >= 20)
			{
				// A decision is taken when the head rests at a chip centre, or after 20 skipped
				// ticks (&& binds before ||). The idle counter restarts on every decision.
				f_idleTime = 0;
				//プレイヤーが隣接
				System.Collections.Generic.List<MapObject> adjacentList = GetAdjacentCharacterList();
				// If any character is adjacent, the head stays put and attacks one of them at
				// random, with a one-in-ten chance per decision. Otherwise it routes toward the
				// player's chip, passing the stage objects and the body list to the route search.
				// If no route is returned, it tries a random movable chip instead.
				if(0 < adjacentList.Count)
				{
					//１０分の１で攻撃
					if(Random.NextInt(10) == 0)
					{
						int attackIndex = Random.NextInt(adjacentList.Count);
						SetDirection(adjacentList[attackIndex], false);
						AttackTo(adjacentList[attackIndex], MapObject.DamageMode.KnockBack);
					}
				}
				//移動
				else
				{
					//プレイヤーに向かう
					if(MovePositionByRouteSearch(Work.player.GetMapChipNoOnPosition(), true, Work.stage.GetMapObjectList(), f_bodyList) == null)
					{
						//移動可能な場所に移動
						int movableMapChipNo = GetMovableMapChipNoAtRandom(10);
						MovePositionByRouteSearch(movableMapChipNo, true, Work.stage.GetMapObjectList(), f_bodyList);
					}
				}
			}
			else
			{
				f_idleTime++;
			}
		}
		//攻撃開始
		protected override void OnAttackStart(MapObject targetMapObject, int attackPoint, int attackItemType)
		{
			base.OnAttackStart(targetMapObject, attackPoint, attackItemType);
			// Bodies skip the howl and the attack action.
			if(f_mainEnemy == this)
			{
				PlayHowlSound();
				SetAction(Action.Attack_1, true);
			}
		}
		//ダメージ開始
		protected override void OnDamageStart(MapObject attackerMapObject, MapObject.DamageMode damageMode, int damagePoint)
		{
			base.OnDamageStart(attackerMapObject, damageMode, damagePoint);
			// A body overwrites its life with the head's value after the base damage start.
			if(f_mainEnemy != this)
			{
				//体力をメインと同期
				SetLifePoint(f_mainEnemy.GetLifePoint());
			}
		}
		//攻撃終了
		protected override void OnAttackEnd()
		{
			base.OnAttackEnd();
			if(f_mainEnemy == this)
			{
				SetBehavior(BEHAVIOR_WAIT);
			}
		}
		//ダメージ終了
		protected override void OnDamageEnd()
		{
			base.OnDamageEnd();
			if(f_mainEnemy == this)
			{
				// The head clears the body sprite offset left by the bobbing and goes back to
				// waiting.
				SetPositionOffset(0, 0, 0, MapObject.Parts.Body);
				SetBehavior(BEHAVIOR_WAIT);
			}
		}
		//位置ずらし開始
		protected override void OnPositionMoveStart()
		{
			// Position-shift hooks run only on the head. Bodies are placed directly from the
			// history instead.
			if(f_mainEnemy == this)
			{
				base.OnPositionMoveStart();
			}
		}
		//位置ずらし終了
		protected override void OnPositionMoveEnd()
		{
			if(f_mainEnemy == this)
			{
				base.OnPositionMoveEnd();
			}
		}
		//位置ずらし更新後
		protected override void OnPositionMoveUpdateAfter()
		{
			if(f_mainEnemy == this)
			{
				base.OnPositionMoveUpdateAfter();
			}
		}
		//ボディ位置の更新
		protected void UpdateBodyPosition()
		{
			// The histories shift one slot older each tick only while the head is moving, with the
			// current position and facing stored at index 0. When the head stands still nothing
			// shifts, so the bodies stay where they are.
			if(f_mainEnemy == this)
			{
				//動いている
				if(IsPositionMoving())
				{
					//位置記録
					for(int i=f_positionLogs.Length-1; i>0; i--)
					{
						f_positionLogs[i].x = f_positionLogs[i-1].x;
						f_positionLogs[i].y = f_positionLogs[i-1].y;
						f_positionLogs[i].z = f_positionLogs[i-1].z;
					}
					for(int i=f_directionLogs.Length-1; i>0; i--)
					{
						f_directionLogs[i] = f_directionLogs[i-1];
					}
					//メイン座標
					f_positionLogs[0].x = f_position.x;
					f_positionLogs[0].y = f_position.y;
					f_positionLogs[0].z = f_position.z;
					//メイン方向
					f_directionLogs[0] = f_direction;
				}
				//体のアクション中でない
				if(!IsDead() && !IsDamage())
				{
					// The head draws at priority 10. Facing down, left or right, bodies draw at
					// 11, 12 and up by slot; facing up, every body gets 0.
					SetDrawPriority(10);
					//体
					int f = 0;
					// Each body reads the history entry at its BodyPositionLags value divided by
					// the whole move speed. For example, at speed 2 the first body uses entry 10 /
					// 2 = 5 and the sixth uses 80 / 2 = 40. Higher speed shrinks the index because
					// each tick covers more ground.
					foreach(Enemy bodyMapObject in f_bodyList)
					{
						//位置の遅れ
						int lag = BodyPositionLags[f] / (int)f_moveSpeed;
						//体を下に表示するソート値
						int sort = 0;
						switch(GetDirection())
						{
							case Direction.Down:
							case Direction.Left:
							case Direction.Right:
							{
								sort = f + 11;
								break;
							}
							case Direction.Up:
							{
								sort = (f == 0 ? 0 : sort);
								break;
							}
						}
						bodyMapObject.SetDrawPriority(sort);
						//表示方向
						Direction dir = f_directionLogs[lag];
						//表示位置
						UnityEngine.Vector3 pos = f_positionLogs[lag];
						//体にのみそれぞれを反映
						bodyMapObject.SetPosition(pos.x, pos.y, pos.z);
						bodyMapObject.SetDirection(dir, false);
						//移動状態にする(影を有効)
						bodyMapObject.SetAction(MapObject.Action.Move, false);
						//ＨＰゲージを消す
						bodyMapObject.Hide(MapObject.Parts.Gauge);
						//次へ
						f++;
					}
					//上下移動
					int g = 0;
					// The bob phase of each segment is two ticks behind the one before it. The
					// head swings with amplitude 8 and bodies with 3, and the value is applied
					// negated in Y.
					float positionOffsetY = 0.0f;
					positionOffsetY = UnityEngine.Mathf.Sin((GetPhaseTime() + (g++ * 2)) * 8 % 180) * 8;
					SetPositionOffset(0, -positionOffsetY, 0, MapObject.Parts.Body);
					//体
					foreach(Enemy bodyMapObject in f_bodyList)
					{
						//各体の上下移動
						positionOffsetY = UnityEngine.Mathf.Sin((GetPhaseTime() + (g++ * 2)) * 8 % 180) * 3;
						bodyMapObject.SetPositionOffset(0, -positionOffsetY, 0, MapObject.Parts.Body);
					}
				}
			}
		}
		//ダメージを受ける
		public override bool DamageFrom
		(
			MapObject attackerMapObject, 
			MapObject.DamageMode damageMode, 
			int damagePoint, int damageTime
		)
		{
			// Damage is funnelled through the head. The head takes the hit and then passes it to
			// every body, naming itself as attacker. A body hit by anything else forwards the hit
			// to the head. The method reports success in every case.
			if(f_mainEnemy == this)
			{
				base.DamageFrom(attackerMapObject, damageMode, damagePoint, damageTime);
				//ボディも反応を同じようにしないといけない為
				foreach(Enemy bodyMapObject in f_bodyList)
				{
					bodyMapObject.DamageFrom(f_mainEnemy, damageMode, damagePoint, damageTime);
				}
			}
			else
			{
				//ボディの時はメインのＨＰを削る
				if(f_mainEnemy != attackerMapObject)
				{
					f_mainEnemy.DamageFrom(attackerMapObject, damageMode, damagePoint, damageTime);
				}
				//複数回ヒットの対策
				else
				{
				    // Here the head is the attacker, so the body takes the hit itself and nothing
				    // is forwarded back to the head.
				    base.DamageFrom(this, damageMode, damagePoint, damageTime);
				}
			}
			//成功
			return true;
		}
		//行動開始
		public override void EnableBehavior()
		{
			f_behaviorEnabled = true;
		}
		//行動停止
		public override void DisableBehavior()
		{
			f_behaviorEnabled = false;
		}
		//座標のセット
		public override void SetPosition(float x, float y, float z)
		{
			base.SetPosition(x, y, z);
			if(f_mainEnemy == this)		//メインだけ
			{
				// The head's first placement fills history entries 1 to 143 and moves every linked
				// body onto it. Later calls move only the head.
				if(f_positionSet == false)		//最初の一度だけ
				{
					//最初は現在座標を書きこんでおく
					for(int i=f_positionLogs.Length-1; i>0; i--)
					{
						f_positionLogs[i].x = x;
						f_positionLogs[i].y = y;
						f_positionLogs[i].z = z;
					}
					for(int i=f_directionLogs.Length-1; i>0; i--)
					{
						f_directionLogs[i] = f_direction;
					}
					//体
					foreach(Enemy bodyMapObject in f_bodyList)
					{
						bodyMapObject.SetPosition(x, y, z);
					}
					f_positionSet = true;
				}
			}
		}
		//表示
		public override void Show(MapObject.Parts parts)
		{
			// Bodies never show a gauge. The head propagates show and hide to all bodies and hides
			// their gauges again after showing them.
			if(f_mainEnemy != this && parts == MapObject.Parts.Gauge)
			{
				//ボディのゲージは表示しない
				return;
			}
			base.Show(parts);
			if(f_mainEnemy == this)
			{
				//ボディ
				foreach(Enemy bodyMapObject in f_bodyList)
				{
					bodyMapObject.Show(parts);
					bodyMapObject.Hide(MapObject.Parts.Gauge);
				}
			}
		}
		//隠す
		public override void Hide(MapObject.Parts parts)
		{
			base.Hide(parts);
			if(f_mainEnemy == this)
			{
				//ボディ
				foreach(Enemy bodyMapObject in f_bodyList)
				{
					bodyMapObject.Hide(parts);
				}
			}
		}
		//自分自身
		public override bool IsMyself(MapObject mapObject)
		{
			// Before linking, only the object itself counts. After linking, the object itself,
			// the head and body entries match; the head is not in f_bodyList.
			if(f_mainEnemy == null)
			{
				return this == mapObject;
			}
			else
			{
				if(this == mapObject || f_mainEnemy == mapObject)
				{
					return true;
				}
				//ボディ
				foreach(Enemy bodyMapObject in f_bodyList)
				{
					if(bodyMapObject == mapObject)
					{
						return true;
					}
				}
				return false;
			}
		}

		//￮各ボディ位置パターン
		static int[] BodyPositionLags = 
		{
			10, 22, 38, 54, 68, 80
		};

		//￮各ボディの影
		static MapObject.ShadowSize[] ShadowSizes = 
		{
			ShadowSize.Large,
			ShadowSize.Large,
			ShadowSize.Large,
			ShadowSize.Middle,
			ShadowSize.Middle, 
			ShadowSize.Small,
		};
	}

	public class Yawn1 : Yawn
	{
		//生成
		public Yawn1()
		{
		}
		//初期化
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Yawn1");
			SetType(Enemy.Type.Yawn1_1);
			f_knockBackEnabled = false;
		}
		//体力の増減
		public override int AddLifePoint(int point)
		{
			//最終値
			if(point != 0)
			{
				// Any non-zero change shows the life gauge. The result is clamped at 1, so 3 life
				// taking -5 ends at 1.
				f_lifeGaugeShowTime = Define.LIFE_GAUGE_SHOW_TIME;
			}
			int lifePoint = f_lifePoint + point;
			if(lifePoint < 1)
			{
				lifePoint = 1;
			}
			SetLifePoint(lifePoint);
			return f_lifePoint;
		}
		//ヒット
		protected override void OnAttackHit(MapObject targetMapObject, int attackPoint, int attackItemType)
		{
			//無敵
			if(targetMapObject.GetNoDamageTime() > 0)
			{
				return;
			}
			//対象がプレイヤー
			if(targetMapObject != Work.player)
			{
				return;
			}
			//毒の判定
			if(f_poisonHad && Random.NextInt(100) < f_attackParam)
			{
				//攻撃を受けた対象を毒にする
				targetMapObject.SetPoisoned(true);
			}
			//毒状態で戦ったフラグ
			if(Work.player.IsPoisoned())
			{
				// On each hit that passes the two checks above, fighting the player while poisoned
				// sets the flag looked up by that define. This happens whether the poison came
				// from this hit or earlier.
				FlagInfo info = Data.GetFlagInfoByDefine(170451);
				Work.playData.SetFlag(info.no);
			}
		}
		//ダメージ開始
		protected override void OnDamageStart
		(
			MapObject attackerMapObject, 
			MapObject.DamageMode damageMode, 
			int damagePoint
		)
		{
			// At one life the damage start hook is skipped, so no damage reaction begins.
			if(f_lifePoint <= 1)
			{
				return;
			}
			base.OnDamageStart(attackerMapObject, damageMode, damagePoint);
		}
		//ダメージ終了
		protected override void OnDamageEnd()
		{
			// At one life, the head and every body are forced back to moving and shown, then their
			// existence and hit checks are disabled. The phase returns to wait-and-move. The event
			// plays only while its flag is unset, and the shot target is cleared first.
			if(f_lifePoint <= 1)
			{
				//死なないように体力１で固定
				SetAction(Action.Move, true);
				Show();
				foreach(MapObject mapObject in f_bodyList)
				{
					Enemy enemy = (Enemy)mapObject;
					enemy.SetAction(Action.Move, true);
					enemy.Show();
					enemy.DisableExists();
					enemy.DisableHit();
				}
				SetPhase(PHASE_WAIT_AND_MOVE);
				//イベントフラグ
				FlagInfo flagInfo = Data.GetFlagInfoByDefine(110380);
				if (Work.playData.IsFlagSet(flagInfo.no) == false) {
					Work.shotTarget.SetTargetMapObject(null);
					Work.game.PlayEvent(110380);
				}
				DisableExists();
				DisableHit();
			}
			else
			{
				base.OnDamageEnd();
			}
		}
	}
	public class Yawn2 : Yawn
	{
		bool f_eventDone;
		//生成
		public Yawn2()
		{
		}
		//初期化
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Yawn2");
			SetType(Enemy.Type.Yawn2_1);
			f_knockBackEnabled = false;
		}
		//死亡開始
		protected override void OnDeadStart()
		{
			base.OnDeadStart();
			foreach(MapObject mapObject in f_bodyList)
			{
				Enemy enemy = (Enemy)mapObject;
				enemy.Hide(MapObject.Parts.Shadow);
			}
			Hide(MapObject.Parts.Shadow);
			//中央に大爆発を起こす
			float offsetX = ((f_size.w / Define.MAP_CHIP_SIZE_W) - 1) * 12;
			float offsetY = ((f_size.d / Define.MAP_CHIP_SIZE_D) - 1) * 12;
			Work.stage.EntryMapChipEffect(MapChipEffect.Type.DamageYawn_3, f_position.x + offsetX, f_position.y + offsetY, 3899.1f, 720, true);
		}
		//死亡終了
		protected override void OnDeadEnd()
		{
			base.OnDeadEnd();
		}
		//死亡
		protected override void _Dead()
		{
			base._Dead();
			//獲得後
			FlagInfo flagInfo = Data.GetFlagInfoByDefine(110970);
			// f_eventDone is set only when PlayEvent reports success. A refused event is tried
			// again on later _Dead calls, and a played one is not started again by this instance.
			if(!Work.playData.IsFlagSet(flagInfo.no) && !f_eventDone)
			{
				//イベントを再生
				if(Work.game.PlayEvent(110970))
				{
					f_eventDone = true;
				}
			}
		}
	}
}
