/*
 * Runs a simpler brute with the same chip-centred loop. Wait turns into Rotate near the target,
 * Rotate into Rush, and Rush into Charge once adjacent, ending in a knock-back attack. Wander
 * takes over briefly when a route fails, and SpaceOut follows a missed charge or a finished attack
 * before Waiting again. Speed is brought back to the OnStart value on wait, attack and damage end,
 * and footsteps are paced from the current speed. On death it starts event 111790 once unless that
 * flag is already set.
 */
using UnityEngine;

using CharacterInfo = Evlelia.CharacterInfo;
using ItemInfo = Evlelia.ItemInfo;
using WeaponInfo = Evlelia.WeaponInfo;

namespace Evlelia {
    public class Tyrant : EnemyEx {
        /// <summary>
        /// Closer than this, a waiting brute starts rotating instead of walking toward the target.
        /// </summary>
        private const float ATTACK_DISTANCE = 72;
        /// <summary>
        /// Number of chip-centred updates of wind-up before a charge strikes.
        /// </summary>
        private const int CHARGE_TIME = 5;
        /// <summary>
        /// A rushing brute at this distance or more gives up and returns to Wait.
        /// </summary>
        private const float WAIT_DISTANCE = 128;
        
        /// <summary>
        /// Speed read in OnStart; the speed resets in this class all restore this value.
        /// </summary>
        private float f_defaultSpeed;
        private int f_footStepCounter;
        private int f_footStepType;
        /// <summary>
        /// Stops _Dead from restarting the wipe-out event after PlayEvent has succeeded once.
        /// </summary>
        private bool f_eventDone;
        
        public Tyrant() : base() {
        }
        
        public override void OnAwake() {
            base.OnAwake();
            
            SetName("Tyrant");
            SetType(Enemy.Type.Tyrant);
            
            f_knockBackEnabled = false;
        }
        
        public override void OnStart() {
            base.OnStart();
            f_defaultSpeed = GetMoveSpeed();
        }
        
        protected override void OnDeadEnd() {
            base.OnDeadEnd();
        }
        
        protected override void _Dead()
        {
            base._Dead();
            
            // Matching one exact phase time plays the fall sound once during the death phase.
            if (GetPhaseTime() == 10) {
                sound.effect.PlayOneShot(Define.SE_FELL, 1.0f);
            }
            FlagInfo flagInfo = Data.GetFlagInfoByDefine(111790);
            // If PlayEvent returns false, f_eventDone stays false, so a later call tries again.
            if (!Work.playData.IsFlagSet(flagInfo.no)) {
                // 全滅イベントをスキップした場合、終了時にイベントを起動する
                if (!f_eventDone) {
                    if (Work.game.PlayEvent(111790)) {
                        f_eventDone = true;
                    }
                }
            }
        }
        
        protected override void OnPositionMoveUpdateBefore() {
            base.OnPositionMoveUpdateBefore();
            
            // Post-decrement pacing: a step plays when the counter passes zero, then PlayStepSound
            // reloads it from the speed.
            if (f_footStepCounter-- <= 0) {
                PlayStepSound();
            }
        }
        
        protected override void OnBehaviorUpdate() {
            // Only on an exact chip centre; the route is cancelled so each decision starts from a
            // whole chip.
            if (IsInJustCenterOfMapChip()) {
                CancelMovePosition();
                
                float distance;
                // With no target, DecideTarget picks one and this update measures the distance to
                // the player.
                if (f_target == null) {
                    DecideTarget();
                    distance = GetDistanceBetweenPlayer();
                } else {
                    distance = GetDistanceBetweenCharacter(f_target);
                }
                switch (GetBehavior()) {
                case Behavior.Wait:
                    if (distance < ATTACK_DISTANCE) {
                        // Near the target it rotates for 15 updates before rushing.
                        Rotate(15);
                    } else {
                        // An unreachable target makes it wander for one step instead.
                        if (!MovePositionToCharacter(f_target)) {
                            Wander(1);
                        }
                    }
                    break;
                case Behavior.Rotate:
                    if (--f_behaviorCounter <= 0) {
                        Rush();
                    }
                    break;
                case Behavior.Rush:
                    // Direction.Num means the target is not adjacent.
                    Direction direction = GetAdjacentDirectionToCharacter(f_target);
                    if (direction != Direction.Num) {
                        Charge(CHARGE_TIME);
                    } else if (distance >= WAIT_DISTANCE) {
                        SetMoveSpeed(f_defaultSpeed);
                        Wait();
                    } else {
                        direction = GetNearestPlayerDirection();
                        if (!MovePositionToCharacter(f_target)) {
                            Wander(1);
                        }
                    }
                    break;
                case Behavior.Charge:
                    if (--f_behaviorCounter <= 0) {
                        // If the target left the adjacent chip during the wind-up, it backs off
                        // for 5 updates.
                        direction = GetAdjacentDirectionToCharacter(f_target);
                        if (direction != Direction.Num) {
                            SetDirection(direction, false);
                            AttackTo(f_target, MapObject.DamageMode.KnockBack);
                        } else {
                            SpaceOut(5);
                        }
                    }
                    break;
                case Behavior.Wander:
                    // Each time it stops, it picks a random movable chip (nothing when -1) and
                    // counts one wander step; at zero it returns to Wait.
                    if (!IsPositionMoving()) {
                        int mapChipNo = GetMovableMapChipNoAtRandom(4);
                        if (mapChipNo != -1) {
                            MovePositionByRouteSearch(mapChipNo, true, null, null, false);
                        }
                        if (--f_behaviorCounter <= 0) {
                            Wait();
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
        
        protected override void OnAttackStart(MapObject targetMapObject, int attackPoint, int attackItemType) {
            base.OnAttackStart(targetMapObject, attackPoint, attackItemType);
            SetMoveSpeed(f_defaultSpeed);
        }
        
        protected override void OnAttackEnd() {
            base.OnAttackEnd();
            
            SetMoveSpeed(f_defaultSpeed);
            // After every attack it holds back for 10 updates before waiting again.
            SpaceOut(10);
        }
        
        protected override void OnDamageEnd() {
            base.OnDamageEnd();
            SetMoveSpeed(f_defaultSpeed);
            // Any hit resets speed and drops the brute back to Wait.
            Wait();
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
        
        private void Rush() {
            base.Rush();
        }
        
        private void Intimidation() {
            base.Intimidation();
            
            SetAction(MapObject.Action.Special_3, false);
        }
        
        private void Wait() {
            base.Wait();
            SetMoveSpeed(f_defaultSpeed);
        }
        
        private void PlayStepSound() {
            float speed = GetMoveSpeed();
            // Integer division: speed 2 gives a reload of 5, speed 3 gives 3, speed 4 gives 2, so
            // faster brutes step more often.
            f_footStepCounter = 10 / (int)speed;
            
            ++f_footStepType;
            if ((f_footStepType % 2) == 0) {
                PlaySound(Define.SE_WALK_BAKARANT_1, 0.5f, Sound.Effect.Channel.Error);
            } else {
                PlaySound(Define.SE_WALK_BAKARANT_2, 0.5f, Sound.Effect.Channel.Error);
            }
        }
    }
}
