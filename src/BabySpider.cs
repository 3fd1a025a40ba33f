/*
 * Drives a small spawned enemy that scatters, wanders and rushes at its target, and removes itself
 * from the enemy table when its death ends. OnBehaviorUpdate raises f_diffuseCount by one per
 * update up to 60, and uses that count to hold back attacks, a play-data event and contact damage
 * during the first updates. Its behaviour switch runs only when the spider is centred on a map
 * chip. Most movement calls pass the stage's character and enemy list, so spiders avoid chips held
 * by others. Damage and attack endings go to Interval, which steps away from the player, and
 * OnDeadEnd calls Kill to clear the enemy's slot.
 */
using UnityEngine;

namespace Evlelia
{
    public class BabySpider : EnemyEx
    {
        /// <summary>
        /// Beyond this distance a non-adjacent rush uses route search to reach the target's chip;
        /// within it, a direct chip move is used.
        /// </summary>
        private const float RUSH_DISTANCE = 64.0f;
        private const int TURN_TIME = 5;
        private const float DIRECT_ATTACK_DISTANCE = 96.0f;

        /// <summary>
        /// Countdown set by the Rotate and Wander wrappers and decremented by their cases.
        /// </summary>
        private int f_waitCount = 0;
        private int f_turnCount = 0;
        private bool f_attacked = false;
        /// <summary>
        /// Updates since spawn, capped at 60: attacks need at least 20, and the event check and
        /// contact damage at the end need at least 10.
        /// </summary>
        private int f_diffuseCount = 0;
        public BabySpider()
        {
        }

        /**
         * 初期化
         */
        public override void OnAwake()
        {
            base.OnAwake();

            SetName(typeof(BabySpider).Name);
            
            SetType(Enemy.Type.BabySpider);
            DisableExists(); 
            SetShadowSize(MapObject.ShadowSize.Small);
            f_damageEffectType = MapChipEffect.Type.DamageSpider_1;
            f_damageEffectTime = 30;
            f_deadEffectType = MapChipEffect.Type.DamageSpider_1;
            f_deadEffectType = MapChipEffect.Type.None;
            // Death and damage effects each last 30 updates.
            f_deadEffectTime = 30;
        }

        /// <summary>
        /// Empty override, so the base start-up logic is not run for this enemy.
        /// </summary>
        public override void OnStart()
        {
        }

        /**
         * ビヘイビア更新
         */
        protected override void OnBehaviorUpdate()
        {
            if (f_diffuseCount < 60){

                ++f_diffuseCount;
            }
            
            // Distance is measured on every update, not only at chip centres, because the contact
            // check at the end of the method also uses it.
            float distancePlayer;
            if (f_target == null) {
                DecideTarget();
                distancePlayer = GetDistanceBetweenPlayer();
            }
            else {
                distancePlayer = GetDistanceBetweenCharacter(f_target);
            }
            
            if (IsInJustCenterOfMapChip()) {
                switch (GetBehavior()) {
                    case Behavior.Wait:
                        
                        // A spider in Wait scatters at once to a random nearby chip.
                        SpaceOut();
                        break;
                    case Behavior.Rush:{
                        Direction direction = GetAdjacentDirectionToCharacter(f_target);
                        if (direction != Direction.Num){

                            // When adjacent it attacks on a roll below 20 out of 100, only while
                            // the target stands still and at least 20 updates have passed;
                            // otherwise it presses onto the target's chip.
                            if(Random.NextInt(100)<20 && !f_target.IsPositionMoving() && f_diffuseCount >= 20){
                                AttackTo(f_target, DamageMode.OnSite);
                            }else{
                                MovePositionToCharacter(f_target, Direction.Neutral, false); 
                            }
                        }else if(distancePlayer > RUSH_DISTANCE) {

                            // Far away: the route search is made only when the target is on a
                            // valid chip and that chip is free of others.
                            int mapChipDirCentre = f_target.GetMapChipNoOnPosition(Direction.Neutral,false);
                            if (mapChipDirCentre != -1 &&  CanMove(mapChipDirCentre,Direction.Neutral,Work.stage.GetCharacterAndEnemyList()))
                            {
                                MovePositionByRouteSearch(mapChipDirCentre,true,Work.stage.GetCharacterAndEnemyList());
                            }
                            
                        }else{
                            // Near but not adjacent: it moves straight to the target's chip, under
                            // the same checks.
                            int mapChipDirCentre = f_target.GetMapChipNoOnPosition(Direction.Neutral,false);
                            if (mapChipDirCentre != -1 && CanMove(mapChipDirCentre,Direction.Neutral,Work.stage.GetCharacterAndEnemyList())){

                                MovePositionByMapChipNo(mapChipDirCentre,true,Work.stage.GetCharacterAndEnemyList());
                            }
                        }
                        break;
                    }
                    case Behavior.Interval:
                        if (!IsPositionMoving()) {
                        
                            // Interval turns into wandering as soon as the step away has finished.
                            Wander();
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
                                // TURN_TIME+3 = 8 quarter turns, two full circles, are needed
                                // before rushing.
                                if (f_turnCount >= (TURN_TIME+3)){
                                    Rush();
                                }
                            }
                        }
                        break;
                    case Behavior.SpaceOut:
                        if (!IsPositionMoving()) {
                            Wander();
                        }
                        break;
                    case Behavior.Wander:
                        if (!IsPositionMoving()) {
                            int mapChipNo = GetMovableMapChipNoAtRandom(4);
                            if (mapChipNo != -1 && CanMove(mapChipNo,Direction.Neutral,Work.stage.GetCharacterAndEnemyList())) {

                                 MovePositionByRouteSearch(mapChipNo , true, Work.stage.GetCharacterAndEnemyList());
                            }
                            
                            // The wrapper sets only a small count, so the spider goes back to Rush
                            // after very few idle wander updates.
                            if (--f_waitCount <= 0) {
                                // 追いかける
                                Rush();
                            }
                        }
                        break;
                }
            }
            
            // Nothing below runs during the first 10 updates.
            if (f_diffuseCount < 10){
                return;
            }
            
            {
                FlagInfo info = Data.GetFlagInfoByDefine(110670);

			    // The flag is checked again on every update, so the event is requested on each
			    // update while the flag stays unset.
			    if (!Work.playData.IsFlagSet(info.no)) {

                    Work.game.PlayEvent(110670);
                }
            }
            
            
            // When the target is moving and less than 10 units away, the spider takes 300 damage
            // from it.
            if ( distancePlayer < 10f&&f_target.IsPositionMoving())
            {
                DamageFrom(f_target, DamageMode.OnSite, 300);
            }
            
        }
        protected override void OnDamageEnd()
        {
            base.OnDamageEnd();
            
            Interval();
        }

        protected override void OnAttackEnd()
        {
            base.OnAttackEnd();

            Interval(); // 直ぐ離れる
        }

        protected override void OnDeadEnd()
        {
            // Base death handling is not called; the spider only removes itself.
            Kill();
        }

        /**
         * 回転
         */
        private void Rotate()
        {
            // The base Rotate runs first, then the wrapper's counts are set.
            Rotate(0);
            f_waitCount = TURN_TIME;
            f_turnCount = 0;
        }

        /**
         * 徘徊
         */
        private void Wander()
        {
            Wander(0);
            // Wander count is a small random value, read by the Wander case.
            f_waitCount = Random.NextInt(2);
        }
        /**
         * 散開
         */
        private void SpaceOut()
        {
            SpaceOut(0);

            // After switching to SpaceOut it moves at once to a random free chip, if one is found.
            int mapChipNo = GetMovableMapChipNoAtRandom(3);
            if (mapChipNo != -1 && CanMove(mapChipNo,Direction.Neutral,Work.stage.GetCharacterAndEnemyList())) {
                MovePositionByMapChipNo(mapChipNo, true,Work.stage.GetCharacterAndEnemyList());
            }
        }

        /**
         * 間隔
         */
        private void Interval()
        {
            base.Interval();

            Direction direction = GetDirectionPlayerPosition();
           if (direction != Direction.Neutral) {
                // The step goes in the reverse of the player's direction, away from the player.
                MovePositionByDirection(GetReverseDirection(direction));
            }
        }

        /**
         * 殺す
         */
        private void Kill()
        {
            // 削除
            for (int i = 0; i < Define.ENEMY_NUM; ++i) {
                // Every slot is checked; the matching one is removed from the stage list, its task
                // exits, and the slot is cleared so it reads empty.
                if (Work.enemies[i] == this) {
                    Work.stage.RemoveMapObjectFromList(this);

                    Work.enemies[i].Exit();
                    Work.enemies[i] = null;
                }
            }
        }
    }
}
