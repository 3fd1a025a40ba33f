/*
 * Drives an enemy that starts hidden high above the floor and drops once its target comes within
 * FALL_DISTANCE. OnAwake raises the body offset and disables hits unless a play-data flag is
 * already set. OnBehaviorUpdate acts only when the enemy sits at the exact centre of a map chip,
 * and steps a state machine from Wait through Fall into Wander, Rush, Interval, Intimidation and
 * Rotate. The private Intimidation, Rotate and Wander wrappers call the base behaviour switch and
 * then load f_waitCount, which the matching cases count down to decide when to Rush again.
 */
using UnityEngine;

namespace Evlelia
{
    public class Adder : EnemyEx
    {
        /// <summary>
        /// Distance at or below which a waiting enemy starts to fall; it is compared with the
        /// distance to the target, or to the player when no target was held.
        /// </summary>
        private const float FALL_DISTANCE = 48.0f;
        /// <summary>
        /// Height a fall starts from; each Fall update subtracts the current gravity (2, 3, 4,
        /// ...), so 2+3+...+14 = 104 passes 100 and the enemy lands on the thirteenth Fall update.
        /// </summary>
        private const float START_HEIGHT = 100.0f;
        /// <summary>
        /// Updates between quarter turns while rotating, also used as the first wait that Interval
        /// passes to Rotate.
        /// </summary>
        private const int TURN_TIME = 8;
        private const float START_GRAVITY = 2.0f;
        private const float ADD_GRAVITY = 1.0f;
        const int INTIMIDATION_RATE = 30;
        
        
        /// <summary>
        /// Countdown shared by Intimidation, Rotate and Wander: each wrapper sets it and the
        /// matching case decrements it only while the enemy is not moving.
        /// </summary>
        private int f_waitCount = 0;
        /// <summary>
        /// Quarter turns made since Rotate began; four make a full circle, after which the enemy
        /// rushes.
        /// </summary>
        private int f_turnCount = 0;
        /// <summary>
        /// Centred updates spent adjacent to the target during Rush; it is reset only when a fall
        /// starts, so once it reaches 3 every later adjacent update tries to attack.
        /// </summary>
        private int f_attackWaitCount = 0;
        /// <summary>
        /// Vertical body offset: 2000 keeps the enemy out of play before the flag is set,
        /// START_HEIGHT begins a fall, and 0 means landed.
        /// </summary>
        private float f_height = 0.0f;
        private float f_gravity = 0.0f;
 
        public Adder()
        {
        }

        /**
         * 初期化
         */
        public override void OnAwake()
        {
            base.OnAwake();

            SetName(typeof(Adder).Name);
            
            SetType(Enemy.Type.Adder);
            

            {
                FlagInfo info = Data.GetFlagInfoByDefine(112010);

			    // With the flag set the enemy starts on the floor with hits enabled; otherwise it
			    // is lifted to 2000 and cannot be hit until it lands.
			    if (Work.playData.IsFlagSet(info.no)) {
                    f_height =0;
                } else {
                    f_height = 2000;
                    DisableHit();
                }
            }
            // Only the Body part is offset; the enemy's map position stays where it is.
            SetPositionOffset(0f,f_height,0f,MapObject.Parts.Body);
            f_noticed = false;
            DisableExists();
        }

        /**
         * ビヘイビア更新
         */
        protected override void OnBehaviorUpdate()
        {
            // Decisions are made only at chip centres, so a move between chips finishes before the
            // next decision.
            if (IsInJustCenterOfMapChip()) {
                float distancePlayer;
                // With no target one is chosen, but on this update the distance is measured to the
                // player rather than to the new target.
                if (f_target == null) {
                    DecideTarget();
                    distancePlayer = GetDistanceBetweenPlayer();
                }
                else {
                    distancePlayer = GetDistanceBetweenCharacter(f_target);
                }
                // Pending movement is cancelled before the switch, so any case that wants to move
                // must ask for it again.
                CancelMovePosition();
                
                switch (GetBehavior()) {
                    case Behavior.Wait:
                        
                        // The fall always restarts from START_HEIGHT, even when OnAwake left the
                        // height at 0.
                        if (distancePlayer <= FALL_DISTANCE){
                            f_noticed = true;
                            f_height = START_HEIGHT;
                            f_gravity = START_GRAVITY;
                            SetPositionOffset(0f,f_height,0,MapObject.Parts.Body);
                            Fall();
                            f_attackWaitCount = 0;
                        }
                        break;
                    case Behavior.Fall:
                        f_height -= f_gravity;
                        // Height is clamped to 0 so the body never ends below the floor; hits are
                        // enabled only on this landing update.
                        if (f_height <= 0){
                            f_height = 0;
                            PlaySound(Define.SE_FELL);
                            Wander(1 + Random.NextInt(2));
                            EnableHit();
                        }
                        // Gravity still grows on the landing update, but that value is replaced by
                        // START_GRAVITY when the next fall starts.
                        f_gravity = f_gravity + ADD_GRAVITY;
                        SetPositionOffset(0f, f_height, 0f, MapObject.Parts.Body);
                        break;
                    case Behavior.Rush:
                        // Direction.Num means the target is not adjacent.
                        Direction direction1 = GetAdjacentDirectionToCharacter(f_target);
                        if (direction1 != Direction.Num){
                            // The break skips the move below, so an adjacent enemy holds position,
                            // faces the target and attacks on a roll below 15 out of 100.
                            if (++f_attackWaitCount >= 3 ){
                                SetDirection(direction1);
                                if(Random.NextInt(100) < 15){
                                    AttackTo(f_target, DamageMode.OnSite);
                                }
                                break;
                            }
                        }
                         // When not adjacent, or still waiting for the third adjacent update, it
                         // closes in; if that move fails it wanders for a count of 3.
                         if (!MovePositionToCharacter(f_target, Direction.Neutral, false)) {
                            Wander(3);
                        }
                        break;
                        
                    case Behavior.Interval:
                        if (!IsPositionMoving()) {
                            int r = Random.NextInt(100);
                            // Roll out of 100: below INTIMIDATION_RATE (30) intimidates, 30 to 59
                            // wanders, 60 and up rotates.
                            if (r < INTIMIDATION_RATE){
                                Intimidation();
                            }else if (r < 60){
                                Wander(3 + Random.NextInt(3));
                            }else {
                                Rotate(TURN_TIME);
                            }
                        }
                        break;
                    case Behavior.Intimidation:
                        if (!IsPositionMoving()) {
                            // Intimidation holds for the count set by the wrapper, then switches
                            // to Rush.
                            if (--f_waitCount <= 0) {
                                Rush();
                            }
                        }
                        break;
                    case Behavior.Rotate:
                        if (!IsPositionMoving()) {
                            if (--f_waitCount <= 0) {
                                f_waitCount = TURN_TIME;
                                f_turnCount++;
                                // Directions 0 to 3 form a cycle: adding one and taking mod 4
                                // turns to the next, so 3 wraps to 0.
                                int direction = (int)GetDirection();
                                direction++;
                                direction %= 4;
                                direction1 = (Direction)direction;                                
                                SetDirection(direction1);
                                if (f_turnCount >= 4){
                                    Rush();
                                }
                            }
                        }
                        break;
                    case Behavior.Wander:
                        if (!IsPositionMoving()) {
                            // Each idle Wander update walks to a random movable chip by route
                            // search, while the countdown decides when to rush.
                            int mapChipNo = GetMovableMapChipNoAtRandom(4);
                            if (mapChipNo != -1) {
                                 MovePositionByRouteSearch(mapChipNo , true, null, null);
                            }
                            
                            if (--f_waitCount <= 0) {
                                Rush();
                            }
                        }
                        break;
                }
            }
        }

        /**
         * ダメージ終了
         */
        protected override void OnDamageEnd()
        {
            base.OnDamageEnd();

            // After damage the enemy takes one step from the player through Interval.
            Interval();
        }

        protected override void OnAttackEnd()
        {
            base.OnAttackEnd();
            // After attacking it wanders for a count of 3 plus a random extra before rushing
            // again.
            Wander(3 + Random.NextInt(3));
        }
        /**
         * 威圧
         */
        private void Intimidation()
        {
            base.Intimidation();

            // The Intimidation case waits out this count, at least 10 idle updates, facing the
            // player, before it rushes.
            f_waitCount = 10 + Random.NextInt(10);

            Direction direction = GetDirectionPlayerPosition();
            SetDirection(direction);
        }
        /**
         * 回転
         */
        private void Rotate(int count)
        {
            base.Rotate();

            f_waitCount = count;
            // Resetting the turn count makes the Rotate case perform a fresh set of four quarter
            // turns.
            f_turnCount = 0;
        }

        /**
         * 徘徊
         */
        private void Wander(int count)
        {
            base.Wander();

            f_waitCount = count;
        }

        /**
         * 間隔
         */
        private void Interval()
        {
            base.Interval();
            
            // Speed goes back to its default before the step below.
            f_moveSpeed = f_defaultMoveSpeed;

            // Indexed by the numeric value of the player's direction; the entry picked is the
            // direction of the single step taken.
            Direction[] directions = {Direction.Down , Direction.Up , Direction.Right , Direction.Left};
            Direction direction = GetDirectionPlayerPosition();
            // Neutral gives no single direction, so no step is taken.
            if (direction != Direction.Neutral) {

                MovePositionByDirection(directions[(int)direction]);
            }
        }
    }
}
