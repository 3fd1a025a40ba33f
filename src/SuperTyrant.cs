/*
 * Runs a large brute whose whole behaviour is picked each update by OnBehaviorUpdate. While the
 * dog fight is on and the brute has not been hit, it runs BattleWithKoinu; otherwise it runs
 * BattleWithPlayer. OnStart decides whether the dog fight applies and halves speed for it, and a
 * hit sets f_damaged, which moves it to the player fight for good. BattleWithPlayer is a
 * chip-centred state machine over the base behaviours Wait, Wander, Rush, Charge and SpaceOut.
 * Rush triples speed and turns on dust, which Wait and the attack hooks turn off again. On death,
 * _Dead starts a map-specific event unless its flag is already set.
 */
using UnityEngine;
using System.Collections.Generic;

using CharacterInfo = Evlelia.CharacterInfo;
using ItemInfo = Evlelia.ItemInfo;
using WeaponInfo = Evlelia.WeaponInfo;

namespace Evlelia {
    /// <summary>
    /// Brute that fights the companion dog first on map 200960 once the dog has joined the party, then
    /// turns on the party after taking a hit.
    /// </summary>
    public class SuperTyrant : EnemyEx {
        /// <summary>
        /// Compared with the target distance while waiting: nearer than this the brute wanders,
        /// farther it walks toward the target.
        /// </summary>
        private const float ATTACK_DISTANCE = 96;
        /// <summary>
        /// While rushing, a target farther than this ends the rush and drops the brute back to Wait
        /// at normal speed.
        /// </summary>
        private const float WAIT_DISTANCE = 128;
        /// <summary>
        /// Number of chip-centred updates the brute winds up in Charge before it strikes.
        /// </summary>
        private const int CHARGE_TIME = 3;
        
        /// <summary>
        /// Speed read in OnStart before any change; every later speed is this value, half of it in
        /// the dog fight, or triple it in Rush.
        /// </summary>
        private float f_defaultSpeed;
        /// <summary>
        /// Set only in OnStart; it selects BattleWithKoinu and also turns on the growling in
        /// BattleWithPlayer.
        /// </summary>
        private bool f_inKoinuBattle;
        /// <summary>
        /// Once true it is never cleared, so after the first hit in the dog fight the brute never
        /// goes back to fighting the dog.
        /// </summary>
        private bool f_damaged;
        /// <summary>
        /// Filled lazily on the first BattleWithPlayer update of a dog-fight brute.
        /// </summary>
        private Character f_koinu;
        private int f_howlCount;
        /// <summary>
        /// Counts behaviour updates between growls while the dog stands still; OnDamageEnd sets it
        /// to 15, later growls reload it to 5.
        /// </summary>
        private int f_howlTimer;
        /// <summary>
        /// Counts down once per movement update; reaching zero plays a step and reloads it in
        /// PlayStepSound.
        /// </summary>
        private int f_footStepCounter;
        /// <summary>
        /// Its parity alternates between the two step sounds.
        /// </summary>
        private int f_footStepType;
        /// <summary>
        /// True only while rushing; it lets OnPositionMoveUpdateBefore spawn dust.
        /// </summary>
        private bool f_playEffect;
        private float f_effectOffsetX;
        private float f_effectOffsetY;
        /// <summary>
        /// Weapon type of the latest hit, or None when the attacker was not a Weapon.
        /// </summary>
        private Weapon.Type f_weaponType;
        /// <summary>
        /// Keeps _Dead from starting the wipe-out event again on later death-phase updates once
        /// PlayEvent has succeeded.
        /// </summary>
        private bool f_eventDone;
        
        public SuperTyrant() : base() {
        }
        
        public override void OnAwake() {
            base.OnAwake();
            
            SetName("SuperTyrant");
            SetType(Enemy.Type.SuperTyrant);
            
            f_deadEffectType = MapChipEffect.Type.None;
            f_knockBackEnabled = false;
        }
        
        public override void OnStart() {
            base.OnStart();
            f_defaultSpeed = GetMoveSpeed();
            
            // The dog counts as joined when its type appears anywhere in the party type array.
            bool koinuJoined = System.Array.IndexOf(Work.playData.partyMemberTypes, Character.Type.Koinu) >= 0;
            // Both the dog in the party and map 200960 are required; elsewhere the dog fight never starts
            // and speed stays at the default.
            if (koinuJoined && Work.playData.currentMapID == 200960) {
                f_inKoinuBattle = true;
                SetMoveSpeed(f_defaultSpeed / 2);
            }
            
            f_playEffect = false;
            // Offset in chip units from the body size: a body three chips wide gives (3 - 1) * W /
            // 2 = one chip width, and a one-chip body gives zero.
            f_effectOffsetX = (f_size.w / Define.MAP_CHIP_SIZE_W - 1) * Define.MAP_CHIP_SIZE_W / 2;
            f_effectOffsetY = (f_size.d / Define.MAP_CHIP_SIZE_D - 1) * Define.MAP_CHIP_SIZE_D / 2;
        }
        
        /// <summary>
        /// Records what hit the brute before any dog-fight handling.
        /// </summary>
        protected override void OnDamageStart(MapObject attackerMapObject, MapObject.DamageMode damageMode, int damagePoint) {
            base.OnDamageStart(attackerMapObject, damageMode, damagePoint);
            f_weaponType = Weapon.Type.None;
            if (attackerMapObject != null && attackerMapObject is Weapon) {
                f_weaponType = ((Weapon)attackerMapObject).GetType();
            }
            // Setting f_damaged here makes the very next OnBehaviorUpdate switch to
            // BattleWithPlayer, even before OnDamageEnd runs.
            if (f_inKoinuBattle) {
                f_damaged = true;
            }
        }
        
        /// <summary>
        /// Plays the death sound, faces down and stands still.
        /// </summary>
        protected override void OnDeadStart() {
            PlayDeadSound();
            SetDirection(Direction.Down, false);
            SetAction(MapObject.Action.Wait, false);
        }
        
        /// <summary>
        /// The map decides which wipe-out event and flag apply. If PlayEvent returns false,
        /// f_eventDone stays false, so a later call tries again.
        /// </summary>
        protected override void _Dead()
        {
            base._Dead();
            
            if (Work.playData.currentMapID == 200960) {
                // タイラント全滅（コイヌいるところ）
                FlagInfo flagInfo = Data.GetFlagInfoByDefine(112030);
                if (!Work.playData.IsFlagSet(flagInfo.no)) {
                    // 全滅イベントをスキップした場合、終了時にイベントを起動する
                    if (!f_eventDone) {
                        if (Work.game.PlayEvent(112030)) {
                            f_eventDone = true;
                        }
                    }
                }
            } else {
                // タイラント全滅（ボス前）
                FlagInfo flagInfo = Data.GetFlagInfoByDefine(112010);
                if (!Work.playData.IsFlagSet(flagInfo.no)) {
                    // 全滅イベントをスキップした場合、終了時にイベントを起動する
                    if (!f_eventDone) {
                        if (Work.game.PlayEvent(112010)) {
                            f_eventDone = true;
                        }
                    }
                }
            }
        }
        protected override void OnDeadEnd() {
            base.OnDeadEnd();
        }
        
        /// <summary>
        /// Zero life sends the brute straight into the dead phase after the base damage handling.
        /// </summary>
        protected override void _Damage() {
            base._Damage();
            if (f_lifePoint == 0) {
                SetPhase(PHASE_DEAD, false);
            }
        }
        
        protected override void OnPositionMoveUpdateBefore() {
            base.OnPositionMoveUpdateBefore();
            
            // Post-decrement: with the counter at 0 a step plays and is reloaded to 5, so steps
            // follow at 0,5,4,3,2,1,0, one every six moving updates (eleven when reloaded to 10).
            if (f_footStepCounter-- <= 0) {
                PlayStepSound();
            }
            
            // Dust is spawned only on even counter values, so about every other moving update
            // while rushing.
            if (f_playEffect && (f_footStepCounter % 2) == 0) {
                MapChipEffect.Type[] types = {
                    MapChipEffect.Type.WalkBakarant_1,
                    MapChipEffect.Type.WalkBakarant_2,
                    MapChipEffect.Type.WalkBakarant_3,
                    MapChipEffect.Type.WalkBakarant_4
                };
                
                // Picks one of the four walk-dust variants at random and places it at the body
                // offset computed in OnStart.
                Work.stage.EntryMapChipEffect(types[Random.NextInt(4, 0)], f_position.x + f_effectOffsetX, f_position.y + f_effectOffsetY, 3899.1f, 20, true);
            }
        }
        
        /// <summary>
        /// The dog fight takes priority only until f_damaged is set.
        /// </summary>
        protected override void OnBehaviorUpdate() {
            if (f_inKoinuBattle && !f_damaged) {
                BattleWithKoinu();
            } else {
                BattleWithPlayer();
            }
        }
        
        private void BattleWithPlayer() {
            // Growls while the dog stands still: the timer counts down per update and reloads to 5
            // after each growl.
            if (f_inKoinuBattle) {
                if (f_koinu == null) {
                    f_koinu = GetCharacter(Character.Type.Koinu);
                }
                if (!f_koinu.IsPositionMoving()) {
                    if (f_howlTimer-- <= 0) {
                        PlaySound(Define.SE_BAKARANT_GROWL, 1.0f, Sound.Effect.Channel.Error);
                        f_howlTimer = 5;
                        f_howlCount++;
                    }
                }
            }
            
            // Decisions are made only with the brute exactly on a chip centre; the current route
            // is cancelled so every step re-plans from a whole chip.
            if (IsInJustCenterOfMapChip()) {
                CancelMovePosition();
                
                float distance;
                // With no target, DecideTarget picks one and this update measures the distance to
                // the player instead.
                if (f_target == null) {
                    DecideTarget();
                    distance = GetDistanceBetweenPlayer();
                } else {
                    distance = GetDistanceBetweenCharacter(f_target);
                }
                switch (GetBehavior()) {
                case Behavior.Wait:
                    if (distance < ATTACK_DISTANCE) {
                        // Close to the target, the brute wanders for 20 updates before rushing.
                        Wander(20);
                    } else {
                        MovePositionToCharacter(f_target);
                    }
                    break;
                case Behavior.Wander:
                    if (--f_behaviorCounter <= 0) {
                        Rush();
                    }
                    break;
                case Behavior.Rush:
                    // Direction.Num means the target is not on an adjacent chip.
                    Direction direction = GetAdjacentDirectionToCharacter(f_target);
                    if (direction != Direction.Num) {
                        Charge(CHARGE_TIME);
                    } else if (distance > WAIT_DISTANCE) {
                        f_playEffect = false;
                        SetMoveSpeed(f_defaultSpeed);
                        Wait();
                    } else {
                        // A failed route to the current target makes the brute choose a target
                        // again.
                        if (!MovePositionToCharacter(f_target)) {
                            DecideTarget();
                        }
                    }
                    break;
                case Behavior.Charge:
                    // At the end of the wind-up it strikes if the target is still adjacent,
                    // otherwise it backs off for 30 updates.
                    if (--f_behaviorCounter <= 0) {
                        direction = GetAdjacentDirectionToCharacter(f_target);
                        if (direction != Direction.Num) {
                            SetDirection(direction, false);
                            AttackTo(f_target, MapObject.DamageMode.KnockBack);
                        } else {
                            SpaceOut(30);
                        }
                    }
                    break;
                case Behavior.SpaceOut:
                    if (--f_behaviorCounter <= 0) {
                        Wait();
                    }
                    break;
                }
            }
        }
        
        /// <summary>
        /// Turns off dust and drops from rush speed as soon as a swing begins.
        /// </summary>
        protected override void OnAttackStart(MapObject targetMapObject, int attackPoint, int attackItemType) {
            base.OnAttackStart(targetMapObject, attackPoint, attackItemType);
            
            f_playEffect = false;
            SetMoveSpeed(f_defaultSpeed);
        }
        
        protected override void OnAttackEnd() {
            base.OnAttackEnd();
            
            SetMoveSpeed(f_defaultSpeed);
            f_playEffect = false;
            // A zero count means the next chip-centred SpaceOut update (0 → -1) already returns to
            // Wait.
            SpaceOut(0);
        }
        
        /// <summary>
        /// Every hit ends with a fresh rush at triple speed. In the dog fight it also marks the
        /// brute damaged, clears the growl count and delays the first growl by 15 updates.
        /// </summary>
        protected override void OnDamageEnd() {
            base.OnDamageEnd();
            SetMoveSpeed(f_defaultSpeed);
            Rush();
            
            if (f_inKoinuBattle) {
                f_damaged = true;
                f_howlCount = 0;
                f_howlTimer = 15;
                Rush();
            }
        }
        
        protected override void OnPositionMoveStart() {
            base.OnPositionMoveStart();
        }
        
        protected override void OnPositionMoveEnd() {
            base.OnPositionMoveEnd();
        }
        
        protected override void OnPositionMoveUpdateAfter() {
            base.OnPositionMoveUpdateAfter();
        }
        
        /// <summary>
        /// Rush runs at three times the default speed with the dust trail on.
        /// </summary>
        private void Rush() {
            base.Rush();
            SetMoveSpeed(f_defaultSpeed * 3);
            f_playEffect = true;
        }
        
        /// <summary>
        /// Back to normal speed with the dust trail off.
        /// </summary>
        private void Wait() {
            base.Wait();
            SetMoveSpeed(f_defaultSpeed);
            f_playEffect = false;
        }
        
        /// <summary>
        /// Plays the Special_3 action on top of the base intimidation.
        /// </summary>
        private void Intimidation() {
            base.Intimidation();
            
            SetAction(MapObject.Action.Special_3, false);
        }
        
        /// <summary>
        /// Within one chip width of the dog, a counter runs down; it is reloaded to 90 at each
        /// swing. After a swing, 60 updates bring it to 30 (reset to the wait pose) and 30 more to
        /// 0, the next swing, so adjacent swings come every 90 updates. Farther away it routes
        /// toward the dog. The swing only sets the Attack_1 action; no AttackTo is called here.
        /// </summary>
        private void BattleWithKoinu() {
            if (IsInJustCenterOfMapChip()) {
                CancelMovePosition();
                
                float distance = GetDistanceBetweenCharacter(Character.Type.Koinu);
                if (distance <= Define.MAP_CHIP_SIZE_W) {
                    f_behaviorCounter--;
                    if (f_behaviorCounter == 30) {
                        SetAction(MapObject.Action.Wait, false);
                    }
                    if (f_behaviorCounter <= 0) {
                        Direction direction = GetDirectionCharacterPosition(Character.Type.Koinu);
                        // Neutral keeps the current facing when no direction to the dog can be
                        // derived.
                        if (direction != Direction.Neutral) {
                            SetDirection(direction, false);
                        }
                        SetAction(MapObject.Action.Attack_1, false);
                        f_behaviorCounter = 90;
                    }
                } else {
                    MovePositionToCharacter(Character.Type.Koinu);
                }
            }
        }
        /// <summary>
        /// Type-based overload that returns nothing. It moves only when the character exists and
        /// stands on a valid chip (not -1), and it leaves both itself and that character out of
        /// route blocking so neither blocks the path.
        /// </summary>
        new
        private void MovePositionToCharacter(Character.Type type, bool routeSearchReview = false) {
            Character character = GetCharacter(type);
            if (character != null) {
                int mapChipNo = character.GetMapChipNoOnPosition();
                if (mapChipNo != -1) {
                    List<MapObject> ignoreMapObjectListAtMove = new List<MapObject>();
                    ignoreMapObjectListAtMove.Add(this);
                    ignoreMapObjectListAtMove.Add(character);
                    MovePositionByRouteSearch(mapChipNo, true, ignoreMapObjectListAtMove, null, routeSearchReview);
                }
            }
        }
        
        /// <summary>
        /// Speed 4 or lower reloads the step counter to 10, faster speeds to 5, so rushing doubles
        /// the step rate. The two sounds alternate by step parity.
        /// </summary>
        private void PlayStepSound() {
            float speed = GetMoveSpeed();
            if (speed <= 4) {
                f_footStepCounter = 10;
            } else {
                f_footStepCounter = 5;
            }
            
            ++f_footStepType;
            if ((f_footStepType % 2) == 0) {
                PlaySound(Define.SE_WALK_BAKARANT_1, 0.5f, Sound.Effect.Channel.Error);
            } else {
                PlaySound(Define.SE_WALK_BAKARANT_2, 0.5f, Sound.Effect.Channel.Error);
            }
        }
    }
}
