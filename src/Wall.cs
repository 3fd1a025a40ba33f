/*
 * Drives a scripted wall that advances down the map one chip row at a time and shoves the player
 * and party ahead of it. On chip centres f_count rises each update. At 50 a moving-wall effect is
 * placed ahead, and past 60 the wall steps one row further and plays an earthquake sound. On
 * reaching row 9 it sets flag 170191, drops party members to 1 life and deals 1000 on-site damage
 * to them and the player. PushPlayer runs on every update. Incoming damage does nothing, and its
 * attack phase always hits Work.player.
 */
using UnityEngine;
using System.Collections.Generic;

using CharacterInfo = Evlelia.CharacterInfo;
using ItemInfo = Evlelia.ItemInfo;
using WeaponInfo = Evlelia.WeaponInfo;

namespace Evlelia {
    public class Wall : Enemy {
        /// <summary>
        /// Chip-centred updates since the last step; 50 places the effect, and the 61st triggers
        /// the step.
        /// </summary>
        private int f_count;
        
        /// <summary>
        /// The player's speed at the wall's creation; it restores the player and every party member
        /// after a push.
        /// </summary>
        private float f_playerDefaultSpeed;
        /// <summary>
        /// Facing applied to the player after each push.
        /// </summary>
        private Direction f_playerDirection;
        /// <summary>
        /// Channel of the latest earthquake sound, used to stop it.
        /// </summary>
        private Sound.Effect.Channel f_channel;
        private bool f_soundPlayed;
        
        public Wall() : base() {
        }
        
        public override void OnAwake() {
            base.OnAwake();
            
            SetName("Wall");
            SetType(Enemy.Type.Wall);
            f_playerDefaultSpeed = Work.player.GetMoveSpeed();
            
            // Raises the body part by 50 on the third offset axis.
            SetPositionOffset(0, 0, 50, MapObject.Parts.Body);
            DisableHit();
            
            f_knockBackEnabled = false;
        }
        
        /// <summary>
        /// Fixed attack power of 1000 and a slow 0.5 move speed, set without calling the base
        /// OnStart.
        /// </summary>
        public override void OnStart() {
            f_attackPoint = 1000;
            f_moveSpeed = 0.5f;
        }
        
        /// <summary>
        /// Stops a playing earthquake sound and clears the wall's map chip effects when the wall
        /// goes away.
        /// </summary>
        public override void OnDestroy() {
            base.OnDestroy();
            
            if (f_soundPlayed) {
                sound.effect.Stop(f_channel, 0, SoundObject.FadeMode.OutStop);
            }
            
            Work.stage.RemoveMapChipEffect();
        }
        
        /// <summary>
        /// Stops any move and puts the wall back on chip (4, 4).
        /// </summary>
        public override void Reset() {
            CancelMovePosition();
            SetPositionOfMapChip(4, 4);
        }
        
        protected override void OnBehaviorUpdate() {
            if (IsInJustCenterOfMapChip()) {
                // Pre-increment: the step happens on the 61st chip-centred update, after which
                // f_count restarts at 0.
                if (++f_count > 60) {
                    Position mpos = GetPositionOfMapChip();
                    // The wall moves one chip row on, which in world space is one chip depth lower
                    // in y; past row 9 pos stays unchanged, so MovePosition keeps it in place.
                    mpos.y += 1;
                    Vector3 pos = GetPosition();
                    if (mpos.y <= 9) {
                        pos.y -= Define.MAP_CHIP_SIZE_D;
                    }
                    // Reaching row 9 is the crushing step.
                    if (mpos.y == 9) {
                        Work.playData.SetFlag(Data.GetFlagInfoByDefine(170191).no);
                        for (int i = 0; i < Define.PARTY_MEMBER_NUM; i++) {
                            Character character = Work.partyMembers[i];
                            if (character == null) { continue; }
                            // Life is set to 1 first, so the 1000-point hit lands on a member with
                            // one point left.
                            character.SetLifePoint(1);
                            character.DamageFrom(this, MapObject.DamageMode.OnSite, 1000, 30);
                        }
                        Work.player.DamageFrom(this, MapObject.DamageMode.OnSite, 1000, 30);
                        f_channel = sound.effect.Play(Define.SE_EARTHQUAKE, false, 0, 0, 0, Sound.Effect.Channel.Error);
                        MovePosition(pos.x, pos.y, pos.z);
                        f_soundPlayed = false;
                        f_count = 0;
                        sound.effect.Stop(f_channel, 0, SoundObject.FadeMode.OutStop);
                    } else {
                        f_channel = sound.effect.Play(Define.SE_EARTHQUAKE, false, 0, 0, 0, Sound.Effect.Channel.Error);
                        MovePosition(pos.x, pos.y, pos.z);
                    }
                    f_count = 0;
                }
                // Ten updates before the next step, the effect is placed one chip depth below the
                // wall, where it moves next, offset two chip widths to the right.
                if (f_count == 50) {
                    Work.stage.RemoveMapChipEffect();
                    Work.stage.EntryMapChipEffect(MapChipEffect.Type.MoveWall_1, f_position.x + Define.MAP_CHIP_SIZE_W * 2, f_position.y - Define.MAP_CHIP_SIZE_D, 3899.1f, 0, true);
                }
            }
            
            // Runs every update, not only on chip centres, so the push keeps pace with the wall's
            // movement.
            PushPlayer();
        }
        
        /// <summary>
        /// Starts the attack phase only when the game allows attacks. A non-null target must exist
        /// and be waiting/moving or attacking; a null target starts the attack anyway. With a time
        /// lag of 0 the hit lands on the first phase tick.
        /// </summary>
        public bool AttackTo(MapObject targetMapObject, int attackPoint, int attackItemType, List<MapObject> excludeMapObjectListAtRS = null, List<MapObject> excludeMapObjectListAtMove = null) {
            if (Work.game.CanAttack()) {
                f_targetMapObject = targetMapObject;
                f_attackPoint = attackPoint;
                f_attackItemType = attackItemType;
                f_attackTimeLag = 0;
                
                if (targetMapObject != null) {
                    if (targetMapObject.IsExistsEnabled()) {
                        if (targetMapObject.IsWaitAndMove() ||
                            targetMapObject.IsAttack()) {
                            SetPhase(PHASE_ATTACK, false);
                            return true;
                        }
                    }
                } else {
                    SetPhase(PHASE_ATTACK, false);
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Stops a playing earthquake sound when an attack starts.
        /// </summary>
        protected override void OnAttackStart(MapObject targetMapObject, int attackPoint, int attackItemType) {
            if (f_soundPlayed) {
                sound.effect.Stop(f_channel, 0, SoundObject.FadeMode.OutStop);
            }
            f_soundPlayed = false;
        }
        /// <summary>
        /// Attack timeline: phase time 0 starts the attack, f_attackTimeLag applies the hit to
        /// Work.player, and 10 ticks later the attack state is cleared and the wall returns to
        /// wait-and-move. With lag 0 the hit lands at tick 0 and the end comes at tick 10.
        /// </summary>
        protected override void _Attack()
        {
            if (GetPhaseTime() == 0) {
                OnAttackStart(Work.player, f_attackPoint, f_attackItemType);
            }
            if (f_attackTimeLag == GetPhaseTime()) {
                OnAttackHit(Work.player, f_attackPoint, f_attackItemType);
                Work.player.DamageFrom(this, MapObject.DamageMode.OnSite, f_attackPoint);
            }
            if (f_attackTimeLag + 10 == GetPhaseTime()) {
                f_targetMapObject = null;
                f_attackPoint = 0;
                f_attackItemType = 0;
                f_attackTimeLag = 5;
                
                OnAttackEnd();
                SetPhase(PHASE_WAIT_AND_MOVE, false);
            }
            UpdatePositionMove();
        }
        
        /// <summary>
        /// True when the player's world y is greater than the wall's y minus one chip depth.
        /// </summary>
        private bool IsContinuous() {
            Vector3 pPos = Work.player.GetPosition();
            Vector3 pos = GetPosition();
            if (pPos.y > pos.y - Define.MAP_CHIP_SIZE_D) {
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// Takes no damage and reports false for every hit sent through this method.
        /// </summary>
        public virtual bool DamageFrom(MapObject attackerMapObject, MapObject.DamageMode damageMode = MapObject.DamageMode.OnSite, int damagePoint = 0, int damageTime = 30) {
            return false;
        }

        /// <summary>
        /// Any damage phase is left at once for wait-and-move.
        /// </summary>
        protected override void _Damage()
        {
            SetPhase(PHASE_WAIT_AND_MOVE, false);
        }
        
        private void PushPlayer() {
            Position mpos = GetPositionOfMapChip();
            Vector3 pos = GetPosition();
            
            // Push destination is two chip rows past the wall's own row.
            int nextY = mpos.y + 2;
            
            // The player is only moved while the destination row is 9 or less; speed is set to 8
            // around the move and then restored to the stored value.
            if (IsContinuous()) {
                Position playerMapChip = Work.player.GetPositionOfMapChip();
                Work.player.CancelMovePosition();
                Work.player.SetMoveSpeed(8);
                if (nextY <= 9) {
                    Work.player.MovePositionOfMapChip(playerMapChip.x, nextY, true, Work.stage.GetMapObjectList());
                }
                Work.player.SetDirection(f_playerDirection, false);
                Work.player.SetMoveSpeed(f_playerDefaultSpeed);
            }
            
            for (int i = 0; i < Define.PARTY_MEMBER_NUM; i++) {
                Character character = Work.partyMembers[i];
                if (character == null) { continue; }
                Vector3 cPos = character.GetPosition();
                Position cMpos = character.GetPositionOfMapChip();
                // Members use the same one-chip-depth test as IsContinuous but may be pushed up to
                // row 10. The chip below each member is saved in the party chip list before the
                // move.
                if (cPos.y > pos.y - Define.MAP_CHIP_SIZE_D) {
                    character.CancelMovePosition();
                    character.SetMoveSpeed(8);
                    if (nextY <= 10) {
                        int mapChipNo = character.GetMapChipNoOnPosition(Direction.Down);
                        Work.playData.partyMemberMapChipNos[i] = mapChipNo;
                        character.MovePositionOfMapChip(cMpos.x, nextY, true, Work.stage.GetMapObjectList());
                    }
                    character.SetMoveSpeed(f_playerDefaultSpeed);
                }
            }
        }
    }
}
