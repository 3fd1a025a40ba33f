/*
 * Defines the base enemy on the map: it sets its stats, hit size, sounds and weapon resistances
 * from a per-type data table, then runs through the phases inherited from MapObject. The flow is
 * SetType, then prefab load, then OnResourceLoaded, which picks the dead phase or the
 * wait-and-move phase. From there _WaitAndMove, the attack hooks and the damage and death hooks
 * move the enemy along. Subclasses fill in OnBehaviorUpdate and use the protected helpers for
 * paths, distances and directions toward the player or a party character. GetSaveParam and
 * SetSaveParam store life, the revive time and the corpse pose in a fixed 16-slot int array.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Evlelia
{
    //--------------------------------------------------
    // 敵クラス
    //--------------------------------------------------
    public class Enemy : MapObject
    {
        //------------------------------
        // 挙動パターン
        //------------------------------
        public enum BehaviorPattern
        {
            /// <summary>
            /// Num comes last so it counts the real patterns; adding a pattern before it changes
            /// that count.
            /// </summary>
            None = 0,
            RandomWalk,

            Num
        }

        //------------------------------
        // タイプ
        //------------------------------
        public enum Type
        {
            /// <summary>
            /// Each value cast to int is the serial number passed to Data.GetEnemyInfoBySerialNo.
            /// Inserting or reordering values shifts every later enemy onto a different data row.
            /// </summary>
            None = 0,
            Zombie1,
            Zombie2,
            Zombie3,
            Zombie4,
            Zombie4_2,
            Zombie5,
            Zombie6,
            Cerberus,
            Crow,
            Plant1,
            Yawn1_1,
            Yawn1_2,
            Yawn1_3,
            Yawn1_4,
            Yawn1_5,
            Yawn1_6,
            Yawn1_7,
            Yawn2_1,
            Yawn2_2,
            Yawn2_3,
            Yawn2_4,
            Yawn2_5,
            Yawn2_6,
            Yawn2_7,
            Adder,
            Spider,
            Wasp,
            Plant2,
            Neptune1,
            Neptune2,
            Plant42_1,
            Plant42_2,
            Plant42_3,
            Plant42_4,
            Plant42_5,
            Plant42_6,
            Plant42_Root,
            Hunter,
            BlackTiger,
            BabySpider,
            Chimera,
            Tyrant,
            SuperTyrant,
            PlantB,
            SpiderWeb,
            Wall,

            /// <summary>
            /// Num counts the entries and does not name a real enemy.
            /// </summary>
            Num
        }
        //--------------------------------------------------
        // 定数
        private const string PREFAB_DIRECTORY_NAME = "SpritePrefabs/Enemies/";

        /// <summary>
        /// Prefab name for the shadow part, joined to PREFAB_DIRECTORY_NAME in SetType.
        /// </summary>
        private const string SHADOW_PREFAB_NAME = "enemy_shadow";

        /// <summary>
        /// Sound numbers in the enemy data at or above this value are stored as -1, and the
        /// Play*Sound helpers skip -1.
        /// </summary>
        private const int INVALID_SOUND_NO = 255;

        /// <summary>
        /// Slot indexes into the array built by GetSaveParam. The numbers are fixed, so changing
        /// one breaks saves already written with the old layout.
        /// </summary>
        public const int SAVE_PARAM_UNIQUE_ID = 0;       // ユニークID
        public const int SAVE_PARAM_DRAW_PRIORITY = 1;   // 描画優先度
        public const int SAVE_PARAM_DIRECTION = 2;       // 方向
        public const int SAVE_PARAM_RECOVERY_TIME = 3;   // 復活時間
        public const int SAVE_PARAM_LIFE_POINT = 4;      // 体力
        public const int SAVE_PARAM_ACTION = 5;          // アクション
        public const int SAVE_PARAM_POSITION_X = 6;      // 位置X
        public const int SAVE_PARAM_POSITION_Y = 7;      // 位置Y
        public const int SAVE_PARAM_POSITION_Z = 8;      // 位置Z
        public const int SAVE_PARAM_DEAD_TYPE = 9;       // 死亡タイプ

        /// <summary>
        /// Array length for saves. Only slots 0 to 9 are filled and the rest stay zero.
        /// SetSaveParam ignores any array whose length differs from this value.
        /// </summary>
        public const int SAVE_PARAM_NUM = 16;            // 保存パラメータ数
        //--------------------------------------------------
        // 変数
        protected Type f_type;                  // タイプ
        /// <summary>
        /// Set by AttackTo each time an attack begins.
        /// </summary>
        protected MapObject f_targetMapObject;  // 攻撃ターゲット
        /// <summary>
        /// Stays false until the enemy first enters the screen or takes damage. Until then
        /// _WaitAndMove runs no behavior.
        /// </summary>
        protected bool f_started;               // 開始フラグ
        /// <summary>
        /// Copied from the enemy data. When true, OnAttackHit rolls f_attackParam as a percent
        /// chance to poison the target.
        /// </summary>
        protected bool f_poisonHad;             // 毒を持っているか
        /// <summary>
        /// Absolute play time at which a dead enemy may revive, or 0 when no revive is pending.
        /// Compared against Work.playData.playTime.
        /// </summary>
        protected int f_recoveryTime;           // 復活時間
        /// <summary>
        /// Set only through SetBehavior, which also resets f_behaviorTime. Subclasses read it to
        /// choose what OnBehaviorUpdate does.
        /// </summary>
        protected int f_behavior;               // 動作
        /// <summary>
        /// Counts wait-and-move updates since the last SetBehavior, while the enemy is shown and
        /// its behavior is enabled.
        /// </summary>
        protected int f_behaviorTime;           // 動作時間
        /// <summary>
        /// Percent chance, compared with Random.NextInt(100), that a poisonous hit poisons the
        /// target.
        /// </summary>
        protected int f_attackParam;            // 攻撃判定の代入値
        /// <summary>
        /// Restored from saves. A value of 1 makes SetSaveParam play Special_5 in place of Dead_2
        /// for the corpse.
        /// </summary>
        protected int f_deadType;               // 死亡処理のタイプ

        /// <summary>
        /// When set to another enemy, this one skips its damage and death sounds so a linked group
        /// does not play them once per member.
        /// </summary>
        protected Enemy f_mainEnemy;            // メイン
        /// <summary>
        /// Set once death handling has run. It makes OnDamageStart and OnDeadStart return early so
        /// a corpse is not damaged or killed again.
        /// </summary>
        protected bool f_dead;                  // 死亡フラグ

        protected bool f_behaviorEnabled = true;    // ビヘイビア有効フラグ
        /// <summary>
        /// Decremented each shown update, and the behavior runs only once it is at or below zero.
        /// AttackTo sets it to 10 to hold off behavior for a while.
        /// </summary>
        protected int f_attackDisableCount;         // 攻撃禁止カウント

        /// <summary>
        /// -1 means no sound. SetType fills these three sound numbers from the data.
        /// </summary>
        protected int f_damageSoundNo = -1;     // ダメージ時再生SE
        protected int f_deadSoundNo = -1;       // 死亡時再生SE
        protected int f_howlSoundNo = -1;       // 威嚇再生SE

        /// <summary>
        /// Rebuilt in SetType. A weapon in this list makes OnDamageStart return before any damage
        /// is applied.
        /// </summary>
        protected List<Weapon.Type> f_weaponTypeListOfInvalid
            = new List<Weapon.Type>();      // 攻撃無効武器タイプリスト

        /// <summary>
        /// A hit from a weapon in this list has its damage doubled.
        /// </summary>
        protected List<Weapon.Type> f_weaponTypeListOfWeak
            = new List<Weapon.Type>();      // 弱い武器タイプリスト

        /// <summary>
        /// A hit from a weapon in this list has its damage halved with integer division, so 7
        /// becomes 3.
        /// </summary>
        protected List<Weapon.Type> f_weaponTypeListOfResistant
            = new List<Weapon.Type>();      // 抵抗武器タイプリスト

        /// <summary>
        /// Recomputed in OnAwake from two play flags. Cleared after this enemy triggers the
        /// tutorial in _WaitAndMove.
        /// </summary>
        protected bool f_canTutorialPlay = true;    // チュートリアル演出が起動出来るか
        /// <summary>
        /// Added to Define.Z_ENEMY to give the depth of the death and damage effects started in
        /// OnDamageStart.
        /// </summary>
        protected float f_deadEffectLayerOffset = -20f;
        protected float f_damageEffectLayerOffset = -20f;
        //--------------------------------------------------
        // [MapObject] 起動
        public override void OnAwake()
        {
            // The base setup runs first, and the defaults below then override the effect,
            // draw-priority and pause settings it may set.
            base.OnAwake();

            SetName("Enemy");

            SetPauseGroup(Task.PauseGroup.G);

            f_damageEffectType = MapChipEffect.Type.DamageBlood_1;
            f_damageEffectTime = 30;
            f_deadEffectType = MapChipEffect.Type.DamageBlood_2;
            f_deadEffectTime = 30;
            f_drawPriority = 10;

            // The tutorial can start only when flagInfo2 is set and flagInfo is not. _WaitAndMove
            // sets flagInfo once the tutorial fires, so later enemies stay off.
            FlagInfo flagInfo = Data.GetFlagInfoByDefine(180050);
            FlagInfo flagInfo2 = Data.GetFlagInfoByDefine(110090);
            if (Work.playData.IsFlagSet(flagInfo2.no) && !Work.playData.IsFlagSet(flagInfo.no)) {
                f_canTutorialPlay = true;
            } else {
                f_canTutorialPlay = false;
            }
        }

        //--------------------------------------------------
        // [MapObject] 待機と移動
        protected override void _WaitAndMove()
        {
            //--------------------
            // 開始していない
            if (f_started == false)
            {
                // 表示範囲内になったら開始
                if (IsInScreen() == true)
                {
                    // Once started the enemy stays started; leaving the screen only pauses its
                    // behavior, through the IsShown check below.
                    f_started = true;
                }
            }
            //--------------------
            // 開始済み
            else
            {
                // Both the behavior countdown and f_behaviorTime advance only while the enemy is
                // shown and its behavior is enabled.
                if (IsShown() == true && f_behaviorEnabled == true)
                {
                    // 攻撃が解禁されたらビヘイビア更新
                    if (--f_attackDisableCount <= 0)
                    {
                        OnBehaviorUpdate();
                    }
                    f_behaviorTime++;

                    if (f_canTutorialPlay)
                    {
                        // The shared flag is checked again, so once any enemy triggers the
                        // tutorial the others stop matching here even if their own
                        // f_canTutorialPlay is still true.
                        FlagInfo flagInfo = Data.GetFlagInfoByDefine(180050);
                        if (!Work.playData.IsFlagSet(flagInfo.no))
                        {
                            // プレーヤーと近接しているか
                            float distance = GetDistanceBetweenPlayer();
                            // The trigger needs the player within three map-chip widths, measured
                            // from this enemy's footprint centre, and standing exactly on a chip
                            // centre so the player is not stopped between chips.
                            if (distance <= Define.MAP_CHIP_SIZE_W * 3 && Work.player.IsInJustCenterOfMapChip())
                            {
                                // Stops the player, marks the tutorial as done in the play data,
                                // and hands this enemy's unique ID to the script player.
                                Work.player.CancelMovePosition();
                                Work.playData.SetFlag(flagInfo.no);
                                Work.rpgScriptPlayer.SetTargetEnemyID(base.GetUniqueID());
                                f_canTutorialPlay = false;
                            }
                        }
                    }
                }
            }

            // The base movement update runs on every call, whether or not the enemy has started.
            base._WaitAndMove();
        }

        //--------------------------------------------------
        // [MapObject] ダメージ
        protected override void _Damage()
        {
            // Base damage handling runs first. Life is checked after it.
            base._Damage();

            // 死亡移行
            if (f_lifePoint == 0)
            {
                // On the first update of the damage phase, an enemy whose data gives a revive time
                // records the play time at which it may revive. For example, playTime 1000 plus
                // recoveryTime 600 gives 1600.
                if (GetPhaseTime() == 0 && Data.GetEnemyInfoBySerialNo((int)f_type).recoveryTime > 0)
                {
                    // 復活時間
                    f_recoveryTime = Work.playData.playTime + Data.GetEnemyInfoBySerialNo((int)f_type).recoveryTime;
                }

                // Moves to the dead phase once the damage phase time reaches 8.
                if (GetPhaseTime() == 8)
                {
                    SetPhase(PHASE_DEAD);
                }
            }
        }

        //--------------------------------------------------
        // [MapObject] 死亡
        protected override void _Dead()
        {
            // 初回
            if (GetPhaseTime() == 0)
            {
                // On the first dead update, the body is raised 2 units and the shadow hidden; on
                // the next update the body is set back, which gives a one-update jolt.
                SetAction(Action.Dead_2);
                Hide(Parts.Shadow);
                SetPositionOffset(0f, 2f, 0f, Parts.Body);
            }

            if (GetPhaseTime() == 1)
            {
                SetPositionOffset(0f, 0f, 0f, Parts.Body);
            }

            // The base dead handling runs after the offsets are set on both updates.
            base._Dead();
        }


        //##################################################
        // サブルーチン
        //--------------------------------------------------
        // タイプをセット
        public void SetType(Type type)
        {
            // Nothing runs if the type is unchanged, so calling this again with the same type does
            // not reload prefabs or refill life.
            if (f_type != type)
            {
                SetName("Enemy - " + type);
                f_type = type;

                // The body prefab path is PREFAB_DIRECTORY_NAME joined to the prefab name from the
                // data row for this type.
                SetPartsPrefab(Parts.Body, PREFAB_DIRECTORY_NAME + Data.GetEnemyInfoBySerialNo((int)f_type).prefabName);
                SetPartsPrefab(Parts.Shadow, PREFAB_DIRECTORY_NAME + SHADOW_PREFAB_NAME);
                SetPartsPrefab(Parts.Gauge, "SpritePrefabs/Systems/lifegauge");

                // ステータスをセット
                EnemyInfo enemyInfo = Data.GetEnemyInfoBySerialNo((int)type);
                // Every stat below comes from the enemy data. Life and attack start at their
                // maximum or original values.
                if (enemyInfo != null)
                {
                    f_lifePointMax = enemyInfo.lifePoint;
                    f_lifePoint = f_lifePointMax;

                    f_originalAttackPoint = enemyInfo.attackPower;
                    f_attackPoint = f_originalAttackPoint;

                    f_attackDistance = enemyInfo.attackDistance;
                    f_attackTimeLag = enemyInfo.attackTimeLag;
                    f_attackParam = enemyInfo.attackParam;
                    f_poisonHad = enemyInfo.havePoison;

                    f_recoveryTime = 0;

                    // The data stores speed in hundredths, so 150 becomes 1.5.
                    f_originalMoveSpeed = enemyInfo.moveSpeed * 0.01f;
                    f_moveSpeed = f_originalMoveSpeed;

                    // Data values of INVALID_SOUND_NO or more become -1, which the Play*Sound
                    // helpers treat as no sound.
                    f_damageSoundNo = enemyInfo.damageSoundNo >= INVALID_SOUND_NO ? -1 : enemyInfo.damageSoundNo;
                    f_deadSoundNo = enemyInfo.deadSoundNo >= INVALID_SOUND_NO ? -1 : enemyInfo.deadSoundNo;
                    f_howlSoundNo = enemyInfo.howlSoundNo >= INVALID_SOUND_NO ? -1 : enemyInfo.howlSoundNo;

                    // 当たり判定のサイズ
                    f_size.w = enemyInfo.w * Define.MAP_CHIP_SIZE_W;
                    f_size.h = enemyInfo.h * Define.MAP_CHIP_SIZE_H;
                    f_size.d = enemyInfo.d * Define.MAP_CHIP_SIZE_D;

                    // 属性
                    f_weaponTypeListOfWeak.Clear();
                    foreach (int no in enemyInfo.weaponListOfWeakPoint)
                    {
                        WeaponInfo weaponInfo = Data.GetWeaponInfo(no);
                        f_weaponTypeListOfWeak.Add((Weapon.Type)weaponInfo.serialNo);
                    }
                    f_weaponTypeListOfInvalid.Clear();
                    foreach (int no in enemyInfo.weaponListOfInvalid)
                    {
                        WeaponInfo weaponInfo = Data.GetWeaponInfo(no);
                        f_weaponTypeListOfInvalid.Add((Weapon.Type)weaponInfo.serialNo);
                    }
                    f_weaponTypeListOfResistant.Clear();
                    foreach (int no in enemyInfo.weaponListOfTolerability)
                    {
                        WeaponInfo weaponInfo = Data.GetWeaponInfo(no);
                        f_weaponTypeListOfResistant.Add((Weapon.Type)weaponInfo.serialNo);
                    }
                }

                // Starts loading the prefabs set above. OnResourceLoaded then picks the next
                // phase.
                SetPhase(PHASE_PREFAB_LOAD, false);
            }
        }

        //--------------------------------------------------
        // タイプを取得
        public Type GetType()
        {
            return f_type;
        }

        //--------------------------------------------------
        // ランダムで移動可能なレイヤーマップ番号を取得
        protected int GetMovableMapChipNoAtRandom(int range)
        {
            // Returns -1 when there is no stage and when 100 random picks all fail CanMove.
            if (f_targetStage == null)
            {
                return -1;
            }

            for (int i = 0; i < 100; i++)
            {
                // The chip number is split into x and y using the FloorAndWall layer width. For
                // example, chip 125 on a 20-wide layer is x 5 and y 6.
                Size layerSize = f_targetStage.GetMapSize(Stage.Layer.FloorAndWall);

                int mapChipNo = GetMapChipNoOnPosition();
                int layerMapChipNoX = mapChipNo % layerSize.w;
                int layerMapChipNoY = mapChipNo / layerSize.w;
                // Each axis moves back by range / 2 and then forward by Random.NextInt(range).
                // With range 5 and x 10, the start is 8 before the random term is added.
                layerMapChipNoX = layerMapChipNoX - range / 2 + Random.NextInt(range);
                layerMapChipNoY = layerMapChipNoY - range / 2 + Random.NextInt(range);

                if (CanMove(layerMapChipNoX, layerMapChipNoY, Direction.Neutral))
                {
                    // The chosen x and y are packed back into one chip number with the same layer
                    // width.
                    return layerMapChipNoY * layerSize.w + layerMapChipNoX;
                }
            }

            return -1;
        }

        //--------------------------------------------------
        // 攻撃
        public override bool AttackTo(MapObject targetMapObject, MapObject.DamageMode damageMode = DamageMode.OnSite)
        {
            // ハンマー使用時のプレーヤー移動中
            if (IsPlayerMovingOnHammerAttack() == true)
            {
                f_attackDisableCount = 10;
                return false;
            }

            f_targetMapObject = targetMapObject;
            // The attack power is reset to its original value so that changes made to the previous
            // attack do not carry over.
            f_attackPoint = f_originalAttackPoint;
            f_attackItemType = 0;
            // Whether the hit can do anything comes from the play data's global enemy-attack
            // switch.
            f_attackEnabled = Work.playData.enemyAttackEnabled;
            f_damageMode = damageMode;

            SetPhase(PHASE_ATTACK);

            return true;
        }

        //--------------------------------------------------
        // リソースがロードされた
        protected override void OnResourceLoaded()
        {
            // The base handler runs before the phase is picked.
            base.OnResourceLoaded();

            // 体力無し
            if (f_lifePoint == 0)
            {
                f_dead = true;
                SetPhase(PHASE_DEAD);
            }
            // 待機と移動
            else
            {
                SetPhase(PHASE_WAIT_AND_MOVE);
            }
        }

        //--------------------------------------------------
        // 挙動:更新
        virtual protected void OnBehaviorUpdate()
        {
        }

        //--------------------------------------------------
        // 位置移動:更新前
        protected override void OnPositionMoveUpdateBefore()
        {
        }

        //--------------------------------------------------
        // マップチップ番号が変わった
        protected override void OnPositionMapChipChanged(int mapChipNo, bool moving)
        {
            // The effect is started on every chip change, but the step sound plays only while
            // moving and on screen.
            EntryMapChipEffect();

            if (moving && IsInScreen())
            {
                EntryMapChipSound(Sound.Effect.Channel.H);
            }
        }

        //--------------------------------------------------
        // 攻撃:開始
        protected override void OnAttackStart(MapObject targetMapObject, int attackPoint, int attackItemType)
        {
            // Distance in map units that the sprite is pushed toward the target during the threat
            // pose.
            float moveParam = 8f;

            // 声
            PlayHowlSound();

            // 威嚇
            SetAction(Action.Attack_1);

            // 目標がいる方向にちょっとずつ移動
            Direction direction = GetDirectionPlayerPosition();

            // The nudge applies only when the enemy already faces the player's direction. Up adds
            // to y and down subtracts from it. OnAttackEnd resets the offset to zero.
            if (direction == Direction.Left && f_direction == Direction.Left)
            {
                SetPositionOffset(-moveParam, 0f, 0f, Parts.Num);
            }

            if (direction == Direction.Right && f_direction == Direction.Right)
            {
                SetPositionOffset(moveParam, 0f, 0f, Parts.Num);
            }

            if (direction == Direction.Up && f_direction == Direction.Up)
            {
                SetPositionOffset(0f, moveParam, 0f, Parts.Num);
            }

            if (direction == Direction.Down && f_direction == Direction.Down)
            {
                SetPositionOffset(0f, -moveParam, 0f, Parts.Num);
            }
        }

        //--------------------------------------------------
        // 攻撃:命中
        protected override void OnAttackHit(MapObject targetMapObject, int attackPoint, int attackItemType)
        {
            // A target that still has no-damage time gets no poison roll.
            if (targetMapObject.GetNoDamageTime() > 0)
            {
                return;
            }

            // 毒
            if (f_poisonHad == true)
            {
                // For example, with f_attackParam 30 the target is poisoned when the roll is below
                // 30.
                if (Random.NextInt(100) < f_attackParam)
                {
                    targetMapObject.SetPoisoned(true);
                }
            }
        }

        //--------------------------------------------------
        // 攻撃:ミス
        protected override void OnAttackMiss()
        {
        }

        //--------------------------------------------------
        // 攻撃:終了
        protected override void OnAttackEnd()
        {
            // Returns to the wait pose and clears the offset added in OnAttackStart, using the
            // same Parts.Num argument.
            SetAction(Action.Wait);
            SetPositionOffset(0f, 0f, 0f, Parts.Num);
        }

        //--------------------------------------------------
        // ダメージ:開始
        protected override void OnDamageStart(MapObject attackerMapObject, MapObject.DamageMode damageMode, int damagePoint)
        {
            // Corpses ignore hits.
            if (f_dead == true)
            {
                return;
            }

            // A hit starts an enemy that has not yet entered the screen.
            f_started = true;   // 開始フラグ

            // Resistance and weakness can both apply. With damage 7 on a weapon in both lists,
            // halving gives 3 and doubling then gives 6. Non-weapon attackers skip all three
            // checks.
            if (attackerMapObject is Weapon)
            {
                // 攻撃無効武器か
                Weapon.Type weaponType = ((Weapon)attackerMapObject).GetType();

                foreach (Weapon.Type type in f_weaponTypeListOfInvalid)
                {
                    if (type == weaponType)
                    {
                        // Returning here skips base.OnDamageStart, the sounds, the effects and the
                        // life loss, so the hit has no effect at all.
                        return;
                    }
                }

                // 抵抗があるか
                foreach (Weapon.Type type in f_weaponTypeListOfResistant)
                {
                    if (type == weaponType)
                    {
                        damagePoint /= 2;
                        break;
                    }
                }

                // 弱点か
                foreach (Weapon.Type type in f_weaponTypeListOfWeak)
                {
                    if (type == weaponType)
                    {
                        damagePoint *= 2;
                        break;
                    }
                }
            }

            // Base damage handling receives the adjusted damage value.
            base.OnDamageStart(attackerMapObject, damageMode, damagePoint);

            // メインが無い場合か、自分だけの場合
            if (f_mainEnemy == null ||
                f_mainEnemy == this)
            {
                PlayDamageSound();
                PlaySound(65, 1f, Sound.Effect.Channel.Error);
            }

            SetAction(Action.Damage, false);
            // ダメージ演出
            float effWOffset = ((float)(f_size.w / Define.MAP_CHIP_SIZE_W - 1)) * (float)(Define.MAP_CHIP_SIZE_W / 2);
            float effDOffset = ((float)(f_size.d / Define.MAP_CHIP_SIZE_D - 1)) * (float)(Define.MAP_CHIP_SIZE_D / 2);
            // Which effect plays depends on the life left after the hit: the death effect when
            // AddLifePoint returns 0, otherwise the damage effect, each skipped when its type is
            // None.
            if(0 == AddLifePoint(-damagePoint)){
                // 死
                if(MapChipEffect.Type.None != f_deadEffectType){
                    // この敵専用のマップエフェクトを起動
                    Work.stage.EntryMapChipEffect(f_deadEffectType, GetPosition().x + effWOffset, GetPosition().y + effDOffset, Define.Z_ENEMY + f_deadEffectLayerOffset, f_deadEffectTime, true);
                }
            }
            else{
                // 痛
                if(MapChipEffect.Type.None != f_damageEffectType){
                    // この敵専用のマップエフェクトを起動
                    Work.stage.EntryMapChipEffect(f_damageEffectType, GetPosition().x + effWOffset, GetPosition().y + effDOffset, Define.Z_ENEMY + f_damageEffectLayerOffset, f_damageEffectTime, true);
                }
            }

            if (damageMode == MapObject.DamageMode.KnockBack && f_knockBackEnabled == true)
            {
                // The enemy gets a fixed knockback speed. f_moveSpeed is not set back in this
                // method.
                f_moveSpeed = 8f;

                // ノックバック
                // 足にもダメージフェイズを追加する
                ReplaceAction(Action.Move, Action.Damage);

                // 向きをダメージを与えてきた人の逆向きにする
                Direction direction = GetDirection();

                SetDirection(GetReverseDirection(attackerMapObject.GetDirection()));
                MovePositionByDirection(attackerMapObject.GetDirection(), false, f_targetStage.GetCharacterList());

                SetDirection(direction);
            }
            else
            {
                // ノーマルダメージ
            }
        }

        //--------------------------------------------------
        // ダメージ:終了
        protected override void OnDamageEnd()
        {
            base.OnDamageEnd();

            // Undoes the Move-to-Damage swap from knockback before returning to the wait pose.
            ReplaceAction(Action.Move, Action.Move);
            SetAction(Action.Wait);
        }

        //--------------------------------------------------
        // 死亡:開始
        protected override void OnDeadStart()
        {
            // Runs at most once per death. f_dead is set at the end.
            if (f_dead == true)
            {
                return;
            }

            // 断末魔の叫び
            // ダメージから死にに行く時は、足のダメージ解除
            if (GetLastPhase() == PHASE_DAMAGE)
            {
                // 選択された敵は、メインが無いかメインが自分自身
                if (f_mainEnemy == null || f_mainEnemy == this)
                {
                    PlayDeadSound();
                }

                SetAction(Action.Dead_1);
                DisableHit();

                // 復活時間
                if (Data.GetEnemyInfoBySerialNo((int)f_type).recoveryTime > 0)
                {
                    f_recoveryTime = Work.playData.playTime + Data.GetEnemyInfoBySerialNo((int)f_type).recoveryTime;
                }

                // 倒した時のスクリプト
                EnemyEventInfo enemyEventInfo = Data.GetEnemyEventInfo(f_uniqueID);
                // A death script runs only if this unique ID has an event entry with a positive
                // script ID.
                if (enemyEventInfo != null && enemyEventInfo.diedScriptID > 0)
                {
                    Work.game.PlayEvent(enemyEventInfo.diedScriptID);
                }
            }
            // 死んでいたら死亡アクションをする
            else
            {
                // Any other route into death, such as loading with zero life, shows the Dead_2
                // pose unless a death action is already set.
                if (f_action != Action.Dead_1 && f_action != Action.Dead_2)
                {
                    SetAction(Action.Dead_2);
                }
            }

            SetPositionOffset(0f, 0f, 0f, Parts.Body);
            Hide(Parts.Shadow);

            f_dead = true;
        }

        //--------------------------------------------------
        // 死亡:終了
        protected override void OnDeadEnd()
        {
            //--------------------
            // 復活する

            EnemyEventInfo enemyEventInfo = Data.GetEnemyEventInfo(f_uniqueID);
            // Revival needs all of the following: an event entry marked resurrected, a revive time
            // that is set, and that time reached. For example, 1600 is reached once playTime is
            // 1600 or more. Only the revive time and life are reset here.
            if (enemyEventInfo != null && enemyEventInfo.resurrected == true && f_recoveryTime != 0 && f_recoveryTime <= Work.playData.playTime)
            {
                f_recoveryTime = 0;
                f_lifePoint = f_lifePointMax;
            }
        }

        //--------------------------------------------------
        // ダメージSE再生
        protected void PlayDamageSound()
        {
            // -1, from SetType or the field default, means this enemy has no damage sound.
            if (f_damageSoundNo != -1)
            {
                PlaySound(f_damageSoundNo, 1f, Sound.Effect.Channel.Error);
            }
        }

        //--------------------------------------------------
        // 死亡SE再生
        protected void PlayDeadSound()
        {
            if (f_deadSoundNo != -1)
            {
                PlaySound(f_deadSoundNo, 1f, Sound.Effect.Channel.Error);
            }
        }

        //--------------------------------------------------
        // 威嚇SE再生
        protected void PlayHowlSound()
        {
            if (f_howlSoundNo != -1)
            {
                PlaySound(f_howlSoundNo, 1f, Sound.Effect.Channel.Error);
            }
        }

        //--------------------------------------------------
        // プレーヤーの場所に移動
        protected bool MovePositionToPlayer(bool routeSearchReview = false)
        {
            // Returns false when there is no player, the player is on no chip, or the route search
            // returns null.
            if (Work.player != null)
            {
                int mapChipNo = Work.player.GetMapChipNoOnPosition();
                if (mapChipNo != -1)
                {
                    // Lets the path end on the player's chip. This enemy, the player, and any
                    // party members standing on the same chip are not treated as obstacles.
                    List<MapObject> ignoreMapObjectList = new List<MapObject>();

                    ignoreMapObjectList.Add(this);
                    ignoreMapObjectList.Add(Work.player);

                    for (int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
                    {
                        Character character = Work.partyMembers[i];
                        if (character == null)
                        {
                            continue;
                        }

                        int mapChipNoBuf = character.GetMapChipNoOnPosition();
                        if (mapChipNoBuf == mapChipNo)
                        {
                            ignoreMapObjectList.Add(character);
                        }
                    }

                    // 経路探索で移動可能か
                    if (MovePositionByRouteSearch(mapChipNo, true, ignoreMapObjectList, null, routeSearchReview) != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        //--------------------------------------------------
        // 隣接しているキャラクターのリストを取得
        protected List<MapObject> GetAdjacentCharacterList()
        {
            // A new list is built on each call from every object on the stage that is a Character
            // and passes IsHit with argument 1.
            List<MapObject> characterList = new List<MapObject>();

            List<MapObject> mapObjectList = f_targetStage.GetMapObjectList();
            foreach (MapObject mapObject in mapObjectList)
            {
                if (mapObject is Character && IsHit(mapObject, 1))
                {
                    characterList.Add(mapObject);
                }
            }

            return characterList;
        }

        //--------------------------------------------------
        // プレーヤーが隣接している場合の方向を取得
        protected Direction GetAdjacentDirectionToPlayer()
        {
            // Compares chip numbers using the layer width and this enemy's footprint in chips.
            // Returns Direction.Num when there is no stage or no side matches.
            if (f_targetStage != null)
            {
                Size layerSize = f_targetStage.GetMapSize(Stage.Layer.FloorAndWall);
                int mapChipNo = GetMapChipNoOnPosition();
                int mapChipNoOfPlayer = Work.player.GetMapChipNoOnPosition();
                // Width and depth of the footprint in chips. For example, a 64-pixel-wide enemy on
                // 32-pixel chips is 2 wide.
                int mapChipWidth = f_size.w / Define.MAP_CHIP_SIZE_W;
                int mapChipHeight = f_size.d / Define.MAP_CHIP_SIZE_D;

                // 左右チェック
                for (int i = 0; i < mapChipHeight; i++)
                {
                    if (mapChipNo - layerSize.w * i >= mapChipNoOfPlayer &&
                        mapChipNo + mapChipWidth - 1 - layerSize.w * i <= mapChipNoOfPlayer)
                    {
                        return Direction.Neutral;
                    }

                    if (mapChipNo - 1 == mapChipNoOfPlayer + layerSize.w * i)
                    {
                        return Direction.Left;
                    }

                    if (mapChipNo + mapChipWidth == mapChipNoOfPlayer + layerSize.w * i)
                    {
                        return Direction.Right;
                    }
                }

                // 上下チェック
                if (mapChipNo - layerSize.w * mapChipHeight >= mapChipNoOfPlayer &&
                        mapChipNo - layerSize.w * mapChipHeight <= mapChipNoOfPlayer + mapChipWidth - 1)
                {
                    return Direction.Up;
                }

                if (mapChipNo + layerSize.w >= mapChipNoOfPlayer &&
                        mapChipNo + layerSize.w <= mapChipNoOfPlayer + mapChipWidth - 1)
                {
                    return Direction.Down;
                }
            }

            // Direction.Num means the player is not adjacent, which is distinct from the Neutral
            // result above.
            return Direction.Num;
        }

        //--------------------------------------------------
        // プレーヤーの方向を取得
        protected Direction GetDirectionPlayerPosition()
        {
            if (Work.player != null)
            {
                return GetDirectionTargetMapObject(Work.player);
            }

            // Neutral is returned when there is no player.
            return Direction.Neutral;
        }

        //--------------------------------------------------
        // プレーヤーとの距離を取得
        protected float GetDistanceBetweenPlayer()
        {
            if (Work.player != null)
            {
                Vector3 playerPosition = Work.player.GetPosition();
                // Measures from the footprint centre, not from the corner. A 3-chip-wide enemy
                // adds one chip width to x, and a 1-chip enemy adds nothing. The division is
                // integer division.
                return Mathf.CalcDistance(GetPosition().x + (f_size.w - Define.MAP_CHIP_SIZE_W) / 2, GetPosition().y + (f_size.d - Define.MAP_CHIP_SIZE_D) / 2,
                    playerPosition.x, playerPosition.y);
            }

            // Returns 0 when there is no player, which is the same value as touching it.
            return 0f;
        }

        //--------------------------------------------------
        // キャラクターの場所に移動
        protected bool MovePositionToCharacter(Character character, Direction direction = Direction.Neutral, bool routeSearchReview = false)
        {
            if (character != null)
            {
                // Targets the chip next to the character on the given side. Neutral passes Neutral
                // to GetMapChipNoOnPosition.
                int mapChipNo = character.GetMapChipNoOnPosition(direction);
                if (mapChipNo != -1 && CanMove(mapChipNo))
                {
                    // This enemy, the target, and the player or other party members standing on
                    // the target chip are left out of the obstacle checks for the route search.
                    List<MapObject> ignoreMapObjectList = new List<MapObject>();

                    ignoreMapObjectList.Add(this);
                    ignoreMapObjectList.Add(character);

                    // 目的のターゲットがプレーヤーじゃない場合は追加
                    if (character != Work.player)
                    {
                        int playerMapChipNo = Work.player.GetMapChipNoOnPosition();
                        if (playerMapChipNo == mapChipNo)
                        {
                            ignoreMapObjectList.Add(Work.player);
                        }
                    }

                    for (int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
                    {
                        Character characterBuf = Work.partyMembers[i];
                        if (characterBuf == null)
                        {
                            continue;
                        }

                        if (character == characterBuf)
                        {
                            continue;
                        }

                        int characterMapChipNo = characterBuf.GetMapChipNoOnPosition();
                        if (characterMapChipNo == mapChipNo)
                        {
                            ignoreMapObjectList.Add(characterBuf);
                        }
                    }

                    // 経路探索で移動可能か
                    if (MovePositionByRouteSearch(mapChipNo, true, ignoreMapObjectList, null, routeSearchReview) != null)
                    {
                        return true;
                    }
                }
                else
                {
                    // 他の方向を試す
                    if (direction == Direction.Neutral)
                    {
                        for (int k = 0; k < 4; ++k)
                        {
                            Direction dir = (Direction)((int)Direction.Up + k);
                            mapChipNo = character.GetMapChipNoOnPosition(dir);
                            if (mapChipNo != -1 && CanMove(mapChipNo))
                            {
                                return MovePositionToCharacter(character, dir, routeSearchReview);

                            }
                        }
                    }
                }

            }

            return false;
        }

        //--------------------------------------------------
        // キャラクターの場所に移動（単体指定）
        protected bool MovePositionToCharacter(Character.Type type, bool routeSearchReview = false)
        {
            // GetCharacter may return null, and the overload called next then returns false.
            Character character = GetCharacter(type);

            return MovePositionToCharacter(character, Direction.Neutral, routeSearchReview);
        }

        //--------------------------------------------------
        // キャラクターとの距離を取得
        protected float GetDistanceBetweenCharacter(Character character)
        {
            if (character != null)
            {
                Vector3 characterPosition = character.GetPosition();
                // Uses the same footprint-centre origin as GetDistanceBetweenPlayer. Returns 0 for
                // a null character.
                return Mathf.CalcDistance(GetPosition().x + (f_size.w - Define.MAP_CHIP_SIZE_W) / 2, GetPosition().y + (f_size.d - Define.MAP_CHIP_SIZE_D) / 2,
                    characterPosition.x, characterPosition.y);
            }

            return 0f;
        }

        //--------------------------------------------------
        // キャラクターとの距離を取得（単体指定）
        protected float GetDistanceBetweenCharacter(Character.Type type)
        {
            Character character = GetCharacter(type);

            return GetDistanceBetweenCharacter(character);
        }

        //--------------------------------------------------
        // キャラクターの存在する方向を取得
        protected Direction GetDirectionCharacterPosition(Character character)
        {
            if (character != null)
            {
                Vector3 characterPosition = character.GetPosition();
                float originX = GetPosition().x + (f_size.w - Define.MAP_CHIP_SIZE_W) / 2;
                float originY = GetPosition().y + (f_size.d - Define.MAP_CHIP_SIZE_D) / 2;

                // The angle is split into four 90° sectors: Right at 0–45 and 315–360, Up at
                // 45–135, Left at 135–225, Down at 225–315. For example, 100° gives Up. A value
                // outside 0 to 360 falls through to Neutral.
                float angle = 0f + Mathf.CalcAngle(originX, originY, characterPosition.x, characterPosition.y);

                //--------------------
                // 0～45, 315～360 Right
                if ((angle >= 0f && angle < 45f) || (angle >= 315f && angle < 360f))
                {
                    return Direction.Right;
                }

                //--------------------
                // 45～135 Up
                if (angle >= 45f && angle < 135f)
                {
                    return Direction.Up;
                }

                //--------------------
                // 135～225 Left
                if (angle >= 135f && angle < 225f)
                {
                    return Direction.Left;
                }

                //--------------------
                // 225～315 Down
                if (angle >= 225f && angle < 315f)
                {
                    return Direction.Down;
                }
            }

            return Direction.Neutral;
        }

        //--------------------------------------------------
        // キャラクターの存在する方向を取得（単体指定）
        protected Direction GetDirectionCharacterPosition(Character.Type type)
        {
            Character character = GetCharacter(type);

            return GetDirectionCharacterPosition(character);
        }

        //--------------------------------------------------
        // 指定キャラクターが隣接している場合の方向を取得
        protected Direction GetAdjacentDirectionToCharacter(Character character)
        {
            // Uses the same chip-number comparison as GetAdjacentDirectionToPlayer, but for any
            // character. Returns Direction.Num when there is no stage, no character, or no match.
            if (f_targetStage != null && character != null)
            {
                Size layerSize = f_targetStage.GetMapSize(Stage.Layer.FloorAndWall);
                int mapChipNo = GetMapChipNoOnPosition();
                int mapChipNoOfTarget = character.GetMapChipNoOnPosition();
                int mapChipWidth = f_size.w / Define.MAP_CHIP_SIZE_W;
                int mapChipHeight = f_size.d / Define.MAP_CHIP_SIZE_D;

                // 左右チェック
                for (int i = 0; i < mapChipHeight; i++)
                {
                    if (mapChipNo - layerSize.w * i >= mapChipNoOfTarget &&
                        mapChipNo + mapChipWidth - 1 - layerSize.w * i <= mapChipNoOfTarget)
                    {
                        return Direction.Neutral;
                    }

                    if (mapChipNo - 1 == mapChipNoOfTarget + layerSize.w * i)
                    {
                        return Direction.Left;
                    }

                    if (mapChipNo + mapChipWidth == mapChipNoOfTarget + layerSize.w * i)
                    {
                        return Direction.Right;
                    }
                }

                // 上下チェック
                if (mapChipNo - layerSize.w * mapChipHeight >= mapChipNoOfTarget &&
                        mapChipNo - layerSize.w * mapChipHeight <= mapChipNoOfTarget + mapChipWidth - 1)
                {
                    return Direction.Up;
                }

                if (mapChipNo + layerSize.w >= mapChipNoOfTarget &&
                        mapChipNo + layerSize.w <= mapChipNoOfTarget + mapChipWidth - 1)
                {
                    return Direction.Down;
                }
            }

            return Direction.Num;
        }

        //--------------------------------------------------
        // 指定キャラクターが隣接している場合の方向を取得（単体指定）
        protected Direction GetAdjacentDirectionToCharacter(Character.Type type)
        {
            Character character = GetCharacter(type);

            return GetAdjacentDirectionToCharacter(character);
        }

        //--------------------------------------------------
        // 指定キャラクターを取得
        protected Character GetCharacter(Character.Type type)
        {
            // Returns the first non-null entry in Work.characters with a matching type, or null
            // when none matches.
            for (int i = 0; i < Define.CHARACTER_NUM; i++)
            {
                if (Work.characters[i] != null && Work.characters[i].GetType() == type)
                {
                    return Work.characters[i];
                }
            }
            return null;
        }

        //--------------------------------------------------
        // リセット
        virtual public void Reset()
        {
        }

        //--------------------------------------------------
        // メインエネミーのセット
        public void SetMain(Enemy mainEnemy)
        {
            // Passing this enemy itself, or null, keeps its own damage and death sounds. Passing
            // another enemy silences them.
            f_mainEnemy = mainEnemy;
        }

        //--------------------------------------------------
        // ビヘイビア有効
        public virtual void EnableBehavior()
        {
            f_behaviorEnabled = true;
        }

        //--------------------------------------------------
        // ビヘイビア無効
        public virtual void DisableBehavior()
        {
            f_behaviorEnabled = false;
        }

        //--------------------------------------------------
        // 挙動
        public void SetBehavior(int behavior)
        {
            // Changing the behavior restarts its timer at 0.
            f_behavior = behavior;
            f_behaviorTime = 0;
        }

        //--------------------------------------------------
        // 挙動を取得
        public int GetBehavior()
        {
            return f_behavior;
        }

        //--------------------------------------------------
        // 行動時間の取得
        public int GetBehaviorTime()
        {
            return f_behaviorTime;
        }

        //--------------------------------------------------
        // 攻撃可能かどうか
        public override bool CanAttack(MapObject mapObject)
        {
            // Only Characters with hits enabled can be attacked, and only while in wait-and-move,
            // attack or weapon-reload state.
            if (mapObject != null &&
                mapObject is Character &&
                mapObject.IsHitEnabled() == true &&
                (mapObject.IsWaitAndMove() || mapObject.IsAttack() || mapObject.IsWeaponReload()
                )
                )
            {
                return true;
            }

            return false;
        }

        //--------------------------------------------------
        // 復活時間を取得
        public int GetRecoveryTime()
        {
            return f_recoveryTime;
        }

        //--------------------------------------------------
        // 攻撃時の属性攻撃（毒か呪いか等）確率を取得
        public int GetAttackParam()
        {
            return f_attackParam;
        }

        //--------------------------------------------------
        // セーブパラメータを取得
        public override int[] GetSaveParam()
        {
            // Only the ten defined slots are written. The rest stay 0.
            int[] saveParam = new int[SAVE_PARAM_NUM];

            saveParam[SAVE_PARAM_UNIQUE_ID]       = GetUniqueID();
            saveParam[SAVE_PARAM_DIRECTION]       = (int)GetDirection();
            saveParam[SAVE_PARAM_RECOVERY_TIME]   = GetRecoveryTime();
            saveParam[SAVE_PARAM_LIFE_POINT]      = GetLifePoint();
            saveParam[SAVE_PARAM_ACTION]          = (int)GetAction();
            // Position is cut to int, so any fractional part is lost on save.
            saveParam[SAVE_PARAM_POSITION_X]      = (int)GetPosition().x;
            saveParam[SAVE_PARAM_POSITION_Y]      = (int)GetPosition().y;
            saveParam[SAVE_PARAM_POSITION_Z]      = (int)GetPosition().z;
            saveParam[SAVE_PARAM_DRAW_PRIORITY]   = GetDrawPriority();
            saveParam[SAVE_PARAM_DEAD_TYPE]       = f_deadType;

            return saveParam;
        }

        //--------------------------------------------------
        // セーブパラメータをセット
        public override void SetSaveParam(int[] saveParam)
        {
            // An array of any other length is ignored, and the enemy keeps the values from
            // SetType.
            if (saveParam != null && saveParam.Length == SAVE_PARAM_NUM)
            {
                f_recoveryTime = saveParam[SAVE_PARAM_RECOVERY_TIME];
                f_lifePoint    = saveParam[SAVE_PARAM_LIFE_POINT];
                f_deadType     = saveParam[SAVE_PARAM_DEAD_TYPE];

                // 復活時間や型をチェックして死体であるなら数値を死体処理前の状況に戻す
                if (f_recoveryTime != 0 && f_recoveryTime <= Work.playData.playTime)
                {
                    f_recoveryTime = 0;
                    f_lifePoint = f_lifePointMax;
                }

                // Saved position, draw priority, direction and action are applied only to a corpse
                // that has an event entry. A living enemy keeps its default placement.
                if (f_lifePoint == 0)
                {
                    int uniqueID = saveParam[SAVE_PARAM_UNIQUE_ID];
                    EnemyEventInfo enemyEventInfo = Data.GetEnemyEventInfo(uniqueID);
                    if (enemyEventInfo != null)
                    {
                        // クリア状態だったら設定
                        SetPosition((float)saveParam[SAVE_PARAM_POSITION_X], (float)saveParam[SAVE_PARAM_POSITION_Y], (float)saveParam[SAVE_PARAM_POSITION_Z]);
                        SetDrawPriority(saveParam[SAVE_PARAM_DRAW_PRIORITY]);
                        f_direction = (Direction)saveParam[SAVE_PARAM_DIRECTION];
                        f_action    = (Action)saveParam[SAVE_PARAM_ACTION];
                        // Dead type 1 makes the Dead_2 action play Special_5, then sets Dead_2.
                        if (f_deadType == 1)
                        {
                            ReplaceAction(MapObject.Action.Dead_2, MapObject.Action.Special_5);

                            SetAction(MapObject.Action.Dead_2);
                        }

                        // An in-progress death or hit pose is replaced by the final Dead_2 pose.
                        if (f_action == Action.Dead_1 || f_action == Action.Damage)
                        {
                            f_action = Action.Dead_2;
                        }

                        // The corpse is marked as no longer existing and loses its hit box.
                        // OnResourceLoaded later sends zero-life enemies to the dead phase.
                        DisableExists();
                        DisableHit();
                    }
                }
            }
        }

        //--------------------------------------------------
        // ウエポン発射
        protected Weapon ShotWeapon(Weapon.Type weaponType, int startMapChipNo, int endMapChipNo)
        {
            Weapon weapon = null;

            // Only Vomit and Web create a weapon. Any other type returns null without firing.
            switch (weaponType)
            {
                case Weapon.Type.Vomit:
                    weapon = AddTask(typeof(Vomit)) as Weapon;
                    break;
                case Weapon.Type.Web:
                    weapon = AddTask(typeof(Web)) as Weapon;
                    break;
            }

            if (weapon != null)
            {
                // The weapon is placed on this enemy's stage at the weapon depth with x and y at
                // 0, and then Shot is called with the start and end chips.
                weapon.SetTargetStage(f_targetStage);
                weapon.SetPosition(0f, 0f, Define.Z_WEAPON);
                weapon.Shot(startMapChipNo, endMapChipNo);
            }

            return weapon;
        }

        //--------------------------------------------------
        // ハンマー使用かどうか
        protected bool IsPlayerMovingOnHammerAttack()
        {
            // True only when the equipped item is the hammer, the player is moving, and this enemy
            // is the current shot target.
            return Work.game.GetEquippedItemType() == Define.ITEM_TYPE_WEAPON_HAMMER &&
                Work.player.IsPositionMoving() &&
                Work.shotTarget.GetTargetMapObject() == this;
        }
    }
}
