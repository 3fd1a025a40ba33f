/*
 * Drives a flying enemy that bobs up and down and keeps rushing its target. Each update lifts the
 * body by RUSH_HEIGHT plus a sine wave of amplitude 4. On chip centres, Wait turns at once into
 * Rush, and after 70 rush updates it may attack an adjacent target, otherwise it closes in.
 * Attacks and damage both end in Interval, which flies to a random chip and rushes again once it
 * stops.
 */
using UnityEngine;

using CharacterInfo = Evlelia.CharacterInfo;
using ItemInfo = Evlelia.ItemInfo;
using WeaponInfo = Evlelia.WeaponInfo;

namespace Evlelia {
    public class Wasp : EnemyEx {
        /// <summary>
        /// Base hover height, half a chip's height.
        /// </summary>
        private const float RUSH_HEIGHT = Define.MAP_CHIP_SIZE_H / 2;
        /// <summary>
        /// Beyond three chip widths the wasp route-searches toward the target; within it, it flies
        /// straight for the target's chip.
        /// </summary>
        private const float DIRECT_ATTACK_DISTANCE = Define.MAP_CHIP_SIZE_W * 3;
        
        private int f_waitCount;
        /// <summary>
        /// Phase of the bob; starting at (id % 6) * 10 gives values 0 to 50, so wasps with
        /// different ids bob out of step.
        /// </summary>
        private int f_flyCount;
        /// <summary>
        /// Counts rush updates and is not reset here, so once past 70 every later rush update may
        /// attack.
        /// </summary>
        private int f_attackStartCount;
        
        public Wasp() : base() {
        }
        
        public override void OnAwake() {
            base.OnAwake();
            
            SetName("Wasp");
            SetType(Enemy.Type.Wasp);
            
            // The wasp starts out not existing.
            DisableExists();
            
            SetShadowSize(MapObject.ShadowSize.Small);
            
            f_damageEffectType = MapChipEffect.Type.DamageBee_1;
            f_damageEffectTime = 0;
            f_deadEffectType = MapChipEffect.Type.DamageBee_2;
            f_deadEffectTime = 0;
            
            f_started = true;
        }
        
        public override void OnStart() {
            // Only sets the bob phase; the base OnStart is not called.
            f_flyCount = (f_uniqueID % 6) * 10;
        }
        
        protected override void OnBehaviorUpdate() {
            // Mathf.Sin works in radians, so f_flyCount * 30 steps the wave by 30 radians per
            // update.
            SetPositionOffset(0, RUSH_HEIGHT + (Mathf.Sin((f_flyCount++ * 30)) * 4), 0, MapObject.Parts.Body);
            
            if (IsInJustCenterOfMapChip()) {
                float distance;
                if (f_target == null) {
                    DecideTarget();
                    distance = GetDistanceBetweenPlayer();
                } else {
                    distance = GetDistanceBetweenCharacter(f_target);
                }
                switch (GetBehavior()) {
                case Behavior.Wait:
                    Rush();
                    break;
                case Behavior.Rush:
                    // Attacks only when the target is adjacent and Random.NextInt(30, 0) returns
                    // 0.
                    if (++f_attackStartCount >= 70) {
                        Direction direction = GetAdjacentDirectionToCharacter(f_target);
                        if (direction != Direction.Num && Random.NextInt(30, 0) == 0) {
                            SetDirection(direction, false);
                            AttackTo(f_target, MapObject.DamageMode.OnSite);
                        } else {
                            if (distance > DIRECT_ATTACK_DISTANCE) {
                                // Starts the buzz only if channel G is not already playing, so it
                                // is not restarted on every move.
                                if (!sound.effect.IsPlaying(Sound.Effect.Channel.G)) {
                                    PlaySound(Define.SE_BEEBUZZ, 1.0f, Sound.Effect.Channel.G);
                                }
                                MovePositionToCharacter(f_target);
                            } else {
                                // Near targets get a direct move to their chip; -1 means the
                                // target has no valid chip, so it does not move.
                                int mapChipNo = f_target.GetMapChipNoOnPosition();
                                if (mapChipNo != -1) {
                                    if (!sound.effect.IsPlaying(Sound.Effect.Channel.G)) {
                                        PlaySound(Define.SE_BEEBUZZ, 1.0f, Sound.Effect.Channel.G);
                                    }
                                    MovePositionByMapChipNo(mapChipNo, true, Work.stage.GetMapObjectList());
                                }
                            }
                        }
                    }
                    break;
                case Behavior.Interval:
                    // Once stopped, it faces an adjacent target (ignoring Neutral and Num) before
                    // rushing again.
                    if (!IsPositionMoving()) {
                        Direction direction = GetAdjacentDirectionToCharacter(f_target);
                        if (direction != Direction.Neutral && direction != Direction.Num) {
                            SetDirection(direction, false);
                        }
                        Rush();
                    }
                    break;
                }
            }
        }
        
        protected override void OnDamageEnd() {
            base.OnDamageEnd();
            // Clears the hover offset after a hit before moving away.
            SetPositionOffset(0, 0, 0, MapObject.Parts.Body);
            Interval();
        }
        
        protected override void OnAttackEnd() {
            base.OnAttackEnd();
            Interval();
        }
        
        protected override void OnDeadStart() {
            base.OnDeadStart();
        }
        
        private void Rush() {
            base.Rush();
        }
        
        private void Interval() {
            base.Interval();
            // Picks a random movable chip and flies to it; nothing happens when none is found
            // (-1).
            int mapChipNo = GetMovableMapChipNoAtRandom(6);
            if (mapChipNo != -1) {
                MovePositionByMapChipNo(mapChipNo, true, Work.stage.GetMapObjectList());
            }
        }
    }
}
