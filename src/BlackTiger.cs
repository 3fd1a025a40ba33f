/*
 * Drives a large enemy that chases, spits webs, strikes every character in reach of its body at
 * once, and spawns baby spiders on death unless the last damage came from a weapon outside a fixed
 * list. OnBehaviorUpdate acts only when the enemy is centred on a map chip, and moves through
 * Wait, Rush, Rush2, Interval, Rotate, Wander and Vomit. IsInHand and IsInHandSome test whether
 * the player or a party member stands in a rectangular area around the body. The overridden
 * _Attack runs the attack timeline and calls AttackAll for the hit. OnStart must run before any of
 * this, because its map width drives all chip-number arithmetic, and OnDamageStart records the
 * weapon type that OnDeadEnd later checks.
 */
using UnityEngine;

namespace Evlelia
{
    public class BlackTiger : EnemyEx
    {
        /// <summary>
        /// Within this distance a waiting enemy either spits a web or chases.
        /// </summary>
        private const float RUSH_DISTANCE = 200.0f;
        private const int TURN_TIME = 5;
        private const float DIRECT_ATTACK_DISTANCE = 84.0f;
        private const float WEB_ATTACK_DISTANCE = 84.0f;  
        /// <summary>
        /// Number of babies requested on death.
        /// </summary>
        private const int BABY_NUM = 20;
        /// <summary>
        /// Percentage used for the web-or-chase roll in Wait and the wander-or-rotate roll in
        /// Interval, and also as the counter value where Vomit ends.
        /// </summary>
        private const int WEB_RATE = 50;

        private int f_waitCount = 0;
        private int f_turnCount = 0;
        private bool f_dying = false;
        /// <summary>
        /// Direction stored by Web and read by ShotWeb when the Vomit case fires.
        /// </summary>
        private Direction f_webDirection;
        /// <summary>
        /// Set on each centred update and cleared after spawning, so an enemy that dies before ever
        /// reaching a chip centre spawns no babies.
        /// </summary>
        private bool f_baby = false;

        #region 「地力引き出し」で追加ここから
        /// <summary>
        /// Weapon type of the most recent attacker, or None when the attacker was not a weapon.
        /// </summary>
        Weapon.Type f_weaponType = Weapon.Type.None;
        #endregion

        /// <summary>
        /// Map size in chips, read in OnStart; its width w turns chip numbers into columns and
        /// rows.
        /// </summary>
        Size f_mapSize = new Size();                // マップサイズ
		/// <summary>
		/// Facing seen on the previous Rush check; Num means none yet, so the first check never
		/// matches.
		/// </summary>
		Direction f_oldDirection = Direction.Num;

        public BlackTiger()
        {
        }
        
        /**
         * 初期化
         */
        public override void OnAwake()
        {
            base.OnAwake();

            SetName(typeof(BlackTiger).Name);
            
            SetType(Enemy.Type.BlackTiger);
            
            // シャドウ
            SetShadowSize(MapObject.ShadowSize.ExtraLarge);

            // ダメージ
            f_damageEffectType = MapChipEffect.Type.DamageSpider_2;
            f_damageEffectTime = 30;
            f_deadEffectType = MapChipEffect.Type.DamageSpider_3;
            f_deadEffectTime = 30;
            
			// ノックバック無効
			f_knockBackEnabled = false;
        }
        
        public override void OnStart()
        {
            // The width read here is needed by IsInHand and ShotWeb.
            f_mapSize = f_targetStage.GetMapSize(Stage.Layer.FloorAndWall);
        }

        protected override void OnBehaviorUpdate()
        {
            if (IsInJustCenterOfMapChip()) {
                
				f_baby = true;
				
                float distancePlayer;
                if (f_target == null) {
                    DecideTarget();
                    distancePlayer = GetDistanceBetweenPlayer();
                }
                else {
                    distancePlayer = GetDistanceBetweenCharacter(f_target);
                }
                // Pending movement is cancelled so each case starts its own move.
                CancelMovePosition();
                
                switch (GetBehavior()) {
                    case Behavior.Wait:
                        
                        if (distancePlayer <= RUSH_DISTANCE) {
                            
                            // 睨み開始
                            f_noticed = true;
                            
                            // 確率で糸を吐く
                            if (Random.NextInt(100) < WEB_RATE) {
                                
                                // 糸を吐く
                                Direction direction = GetDirectionCharacterPosition(f_target);
                                Web(direction);
                            }
                            else {
                                
                                // 追いかける
                                Rush();
                            }
                        }
                        else {
                            
                            // 徘徊
                            int mapChipNo = GetMovableMapChipNoAtRandom(4);
                            // Out of range it roams to a random movable chip, with a footstep
                            // sound.
                            if (mapChipNo != -1) {
                                PlaySound(Define.SE_FOOTSTEPS_SPIDER, 0.5f, Sound.Effect.Channel.G);
                                
                                MovePositionByRouteSearch(mapChipNo , true, null, null);
                            }
                        }
                        break;
                    case Behavior.Rush: {

						if (IsInHandSome()) {
							
							Direction direction = GetDirectionCharacterPosition(f_target);
							SetDirection(direction);
							// It latches on only when a character in reach is seen in the same
							// direction on two consecutive centred checks; Rush2 then counts up
							// from 0.
							if (f_oldDirection == direction) { // 向き変わっていなかったら

								// 張り付き決定    
								DecideTarget();
								Rush2();
								f_behaviorCounter = 0;
							}
							f_oldDirection = direction;
						}
						else {

							DecideTarget();
						
							// Retargets before chasing; if no chase move is possible it wanders.
							if (!MovePositionToCharacter(f_target)) {
								Wander();
							}
						}
                        break;
                    }
                    case Behavior.Rush2: {

						if (IsInHandSome()) {

							// The counter goes 1, 2, 3, so the attack starts on the third
							// consecutive in-reach check; if reach is lost the enemy drops back to
							// Rush.
							if (++f_behaviorCounter > 2) {

								AttackTo(f_target, DamageMode.OnSite);
							}
						}
						else {
						
							Rush();
						}
                        break;
                    }
                    case Behavior.Interval:
                        if (!IsPositionMoving()) {
                            
                            int r = Random.NextInt(100);
                            // A roll below WEB_RATE wanders; anything else rotates.
                            if (r < WEB_RATE) {
                                Wander();
                            }
                            else {
                                Rotate();
                            }
                        }
                        break;
                    case Behavior.Rotate:
                        if (!IsPositionMoving()) {
                            if (--f_waitCount <= 0) {
                                f_waitCount = TURN_TIME;
                                f_turnCount++;
                                int direction = (int)GetDirection();
                                direction++;
                                direction %= 4;
                                Direction direction1 = (Direction)direction;
                                SetDirection(direction1);
								// f_oldDirection follows each turn, so a later Rush compares
								// against the current facing.
								f_oldDirection = direction1;
                                // TURN_TIME+3 = 8 quarter turns, two full circles, then it returns
                                // to Wait.
                                if (f_turnCount >= (TURN_TIME+3)){
                                    Wait();
                                }
                            }
                        }
                        break;
                    case Behavior.Wander:
                        if (!IsPositionMoving()) {
                            int mapChipNo = GetMovableMapChipNoAtRandom(4);
                            if (mapChipNo != -1) {
                                PlaySound(Define.SE_FOOTSTEPS_SPIDER, 0.5f, Sound.Effect.Channel.G);
                                
                                MovePositionByRouteSearch(mapChipNo , true, null, null);
                            }
                            
                            // The wrapper's count is small, so the enemy goes back to Wait after a
                            // short roam.
                            if (--f_waitCount <= 0) {
                                Wait();
                            }
                        }
                        break;
                    case Behavior.Vomit:
                        // f_behaviorCounter is set to 90 by Web; it counts down, fires the web at 80 and ends the
                        // spit at WEB_RATE (50), so the web comes 10 checks in and the spit lasts
                        // 40.
                        f_behaviorCounter--;
                        if (f_behaviorCounter == 80) {
                            ShotWeb(f_webDirection);
                        }
                        if (f_behaviorCounter<= WEB_RATE){
                            Rush();
                        }

                        break;
                }
            }
        }

        protected override void OnDamageStart(MapObject attackerMapObject, DamageMode damageMode, int damagePoint)
        {
            base.OnDamageStart(attackerMapObject, damageMode, damagePoint);
            #region 「地力引き出し」で追加ここから
            // Reset before the check, so damage from anything that is not a weapon records None.
            f_weaponType = Weapon.Type.None;
            if(attackerMapObject != null && attackerMapObject is Weapon){
                f_weaponType = ((Weapon)attackerMapObject).GetType();
            }
            #endregion
        }

        protected override void OnDamageEnd()
        {
            base.OnDamageEnd();

            // After damage it returns to Wait, where the next in-range check rolls web or chase
            // again.
            Wait();
        }
     
        protected override void OnAttackStart(MapObject targetMapObject, int attackPoint, int attackItemType)
        {
            float adjust = 16.0f;
            PlayHowlSound();
            SetAction(Action.Attack_1, true);


            // The whole body shifts 16 units toward its facing for the attack; Up adds to the
            // second offset component and Down subtracts from it.
            if( f_direction == Direction.Left) SetPositionOffset(-adjust, 0, 0, Parts.Num);
            if( f_direction == Direction.Right) SetPositionOffset(adjust, 0, 0, Parts.Num);
            if( f_direction == Direction.Up) SetPositionOffset(0, adjust, 0, Parts.Num);
            if( f_direction == Direction.Down) SetPositionOffset(0, -adjust, 0, Parts.Num);

        }
 
        protected override void OnAttackEnd()
        {
            base.OnAttackEnd();
        
            // 徘徊
            Wander();
        }
        protected override void OnDeadEnd()
        {
            base.OnDeadEnd();

            {
                FlagInfo info = Data.GetFlagInfoByDefine(170902);
                // The flag is set whenever the death ends, whether or not babies spawn.
                Work.playData.SetFlag(info.no);
            }


            // 当たりなしに
            DisableExists();
            DisableHit();
            
            // 赤ちゃんスパイダー出現
            if (f_baby) {
                // Babies appear only for None or one of the listed weapon types; any other type
                // leaves f_baby set and spawns nothing.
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

        /**
         * 回転
         */
        private void Rotate()
        {
            // The base Rotate runs first, then the wrapper's counts are set and a footstep sound
            // plays.
            Rotate(0);
            f_waitCount = TURN_TIME;
            f_turnCount = 0;

            PlaySound(Define.SE_FOOTSTEPS_SPIDER, 0.5f, Sound.Effect.Channel.G);
        }

        /**
         * 徘徊
         */
        private void Wander()
        {
            Wander(0);
            // Wander count is a small random value, read by the Wander case.
            f_waitCount = Random.NextInt(3);
        }
        
        /**
         * 間隔
         */
        private void Interval()
        {
            base.Interval();

            Direction direction = GetDirectionPlayerPosition();
            // Neither Neutral nor Num is a step direction, so no step is taken for them.
            if (direction != Direction.Neutral && direction != Direction.Num) {
                MovePositionByDirection(GetReverseDirection(direction));
            }
        }
        /**
         * 糸吐き
         */
        private void Web(Direction direction)
        {
            f_webDirection = direction;
            Vomit(direction);
            // The counter is set after Vomit so that the Vomit case counts down from 90.
            f_behaviorCounter = 90;
        }
        
        protected override void _Attack()
        {
            // Timeline: start at phase time 0, hit at f_attackTimeLag, finish at lag plus
            // f_attackTime; for example, lag 10 and time 20 hit at 10 and end at 30.
            if (GetPhaseTime() == 0) {
                // 攻撃開始
                OnAttackStart(f_target, f_attackPoint, f_attackItemType);
            }
            // 攻撃
            if (GetPhaseTime() == f_attackTimeLag) {
                if (f_attackEnabled) {
                    // The hand attack fires only when the item type is 0.
                    if (f_attackItemType == 0) {
                        AttackAll();
                    }
                }
                else {
                    OnAttackMiss();
                }
            }
            // 攻撃終了
            if (GetPhaseTime() == f_attackTimeLag + f_attackTime) {
                // Target and item type are cleared before OnAttackEnd switches to Wander, then the
                // phase returns to wait-and-move.
                f_targetMapObject = null;
                f_attackItemType = 0;
                OnAttackEnd();
                SetPhase(PHASE_WAIT_AND_MOVE, false);
            }
            // 位置移動更新
            UpdatePositionMove();
            
            // 無敵時間更新
            UpdateNoDamageTime();
        }

        /**
         * 手と重なるか
         * @param キャラクター
		 * @return 重なる
		 */
		private bool IsInHand(Character target=null)
        {
			// Without an argument, the current target is tested.
			if(target == null){
				target = f_target;
			}

			int mapChipNo = target.GetMapChipNoOnPosition(Direction.Neutral, false);
			// Chip numbers are row-major: column = number mod width and row = number / width; with
			// width 20, chip 47 is column 7, row 2.
			int positionIndexX = mapChipNo % f_mapSize.w;
			int positionIndexZ = mapChipNo / f_mapSize.w;
			
			int mapChipNo1 = GetMapChipNoOnPosition(Direction.Neutral, false);
			int positionIndexX1 = mapChipNo1 % f_mapSize.w;
			int positionIndexZ1 = mapChipNo1 / f_mapSize.w;

			// Body footprint in chips: one less than its width across, its full depth in rows.
			int sizeX = f_size.w / Define.MAP_CHIP_SIZE_W - 1;
			int sizeZ = f_size.d / Define.MAP_CHIP_SIZE_D;

			// Two rectangles around the enemy's chip are tested. With the enemy at column 5 row 5
			// and sizeX = sizeZ = 2, the first accepts columns 5 to 7 and rows 3 to 6, and the
			// second accepts columns 4 to 8 and rows 4 to 5.
			if (positionIndexX > positionIndexX1 - 1 && positionIndexX < positionIndexX1 + sizeX + 1 && positionIndexZ >= positionIndexZ1 - sizeZ && positionIndexZ <= positionIndexZ1 + 1) {
				return true;
			}
			if (positionIndexZ > positionIndexZ1 - sizeZ && positionIndexZ < positionIndexZ1 + 1 && positionIndexX >= positionIndexX1 - 1 && positionIndexX <= positionIndexX1 + sizeX + 1) {
				return true;
			}
			return false;
		}
		/**
         * 手と重なる者がいるか
         * @return いる
		 */
        private bool IsInHandSome()
        {
			// 主人公
			if (IsInHand(Work.player)) {
				return true;
			}
			// パーティーメンバー
			for (int i = 0; i < Define.PARTY_MEMBER_NUM; ++i ) {
				
				Character character = Work.partyMembers[i];
				if (character == null) {
					continue;
				}
				if (IsInHand(character)) {
					return true;
				}
			}
			return false;
        }
        /**
         * 手の攻撃
         */
        private void AttackAll()
        {
             Direction direction = GetDirection();
            DamageMode damageMode = DamageMode.OnSite;
            Direction directionTarget = GetDirectionCharacterPosition(Work.player);
            if (IsInHand(Work.player)) {
                // A character is hit only when in reach and either directly under the enemy
                // (Neutral) or in the direction it faces; sharing its space makes the hit a
                // knockback.
                if (directionTarget ==   Direction.Neutral || direction == directionTarget){
                    if (ExistsMapObjectInSame(Work.player)) {
                        damageMode = DamageMode.KnockBack;
                    }
                    Work.player.DamageFrom(this, damageMode, f_attackPoint, 30);
						OnAttackHit(Work.player, f_attackPoint, f_attackItemType);
                }
            }
            // パーティーメンバー
            for (int i = 0; i < Define.PARTY_MEMBER_NUM; ++i ) {
                Character chara = Work.partyMembers[i];
                if(chara == null){
                    continue;
                }
                directionTarget = GetDirectionCharacterPosition(chara);
                if (IsInHand(chara)) {
                    if (directionTarget == Direction.Neutral || direction == directionTarget){
                        // The mode is reset for each member, so an earlier knockback does not
                        // carry over.
                        damageMode = DamageMode.OnSite;
                        if (ExistsMapObjectInSame(chara)) {
                            damageMode = DamageMode.KnockBack;
                        }
                        chara.DamageFrom(this, damageMode, f_attackPoint, 30);					
						OnAttackHit(chara, f_attackPoint, f_attackItemType);
                    }
                }
                
            }
        }

        /**
         * 糸撃ち
         * @param direction 向き
         */
        private void ShotWeb(Direction direction)
        {
            // Three target chips spread across the web's path, shot from a start chip at the edge
            // of the body; with width 20, chip 100 facing Right starts at 102 and targets 103, 83
            // and 123.
            int[] mapNo = new int[3];
            int mapChipNo = GetMapChipNoOnPosition(Direction.Neutral, false);
            int mapChipNo1 = mapChipNo;
            switch (direction)
            {
                case Direction.Right:
                    mapChipNo1 = mapChipNo + 2;
                    mapNo[0] = mapChipNo + 3;
                    mapNo[1] = mapNo[0] - f_mapSize.w;
                    mapNo[2] = mapNo[0] + f_mapSize.w;
                    break;
                case Direction.Left:
                    mapChipNo1 = mapChipNo;
                    mapNo[0] = mapChipNo - 1;
                    mapNo[1] = mapNo[0] - f_mapSize.w;
                    mapNo[2] = mapNo[0] + f_mapSize.w;
                    break;
                case Direction.Up:
                    mapChipNo1 = mapChipNo +1 - f_mapSize.w;
                    mapNo[0] = mapChipNo - f_mapSize.w*2;
                    mapNo[1] = mapNo[0] + 1;
                    mapNo[2] = mapNo[0] + 2;
                    break;
                case Direction.Down:
                    mapChipNo1 = mapChipNo + 1;
                    mapNo[0] = mapChipNo + f_mapSize.w;
                    mapNo[1] = mapNo[0] + 1;
                    mapNo[2] = mapNo[0] + 2;
                    break;
            }
            PlaySound(Define.SE_BLACK_YARN, 1.0f, Sound.Effect.Channel.Error);
            SetAction(Action.Attack_1);
            SetDirection(direction);
        
            // All three shots leave from the same start chip.
            for (int i = 0; i < 3; i++) {
                ShotWeapon(Weapon.Type.Web, mapChipNo1, mapNo[i]);
            }
        }
    }     
}
