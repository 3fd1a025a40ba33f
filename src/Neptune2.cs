/*
 * Makes a circling enemy that acts only at chip centers. In Wait it laps a fixed rectangle of
 * chips until the target is within 96 units. It then closes in and attacks in place when adjacent.
 * After an attack or damage it wanders a random number of steps and rushes again. Unlike Neptune1,
 * it plays no event and does not call DisableHit.
 */
using UnityEngine;

namespace Evlelia
{
	public class Neptune2 : EnemyEx
	{
		private const float RUSH_DISTANCE = 96f;
		private const float DIRECT_ATTACK_DISTANCE = 48f;

		public Neptune2 ()
		{
		}

		public override void OnAwake ()
		{
			base.OnAwake ();
			SetName ("Neptune2");
			SetType (Enemy.Type.Neptune2);
			f_started = true;
		}

		protected override void OnBehaviorUpdate ()
		{
			if (IsInJustCenterOfMapChip ()) {
				float distance;
				
				if (f_target == null) {
					DecideTarget ();
					distance = GetDistanceBetweenPlayer ();
				} else {
					distance = GetDistanceBetweenCharacter (f_target);
				}
				// Stops any move in progress, so each case issues at most one new step.
				CancelMovePosition ();
				switch (GetBehavior()) {
				case Behavior.Wait:
					{
						if (distance <= RUSH_DISTANCE) {
							Rush ();
						} else {
							MoveCircleAround ();
						}
					}
					break;
				case Behavior.Rush:
					{
						Direction dir = GetAdjacentDirectionToCharacter (f_target);
						if (dir != Direction.Num) {
							SetDirection (dir);
							AttackTo (f_target, MapObject.DamageMode.OnSite);
						} else {
							MovePositionToCharacter (f_target);
						}
					}
					break;
				case Behavior.Interval:
					{
						if (!IsPositionMoving ()) {
							// A count of 0 or 1 ends the wander on its first pass, because
							// --f_behaviorCounter <= 0 holds.
							Wander (Random.NextInt (3, 0));
						}
					}
					break;
				case Behavior.Wander:
					{
						if (!IsPositionMoving ()) {
							int mapChipNo = GetMovableMapChipNoAtRandom (4);
							// Checks that the chip itself is movable, not only that one was found.
							if (mapChipNo != -1 && CanMove (mapChipNo, Direction.Neutral)) {
								MovePositionByRouteSearch (mapChipNo, true);
							}
							
							if (--f_behaviorCounter <= 0) {
								Rush ();
							}
						}
					}
					break;
				default:
					break;
				}
			}
		}
		
		protected override void OnDamageEnd ()
		{
			base.OnDamageEnd ();
			Interval ();
		}
		
		protected override void OnAttackEnd ()
		{
			base.OnAttackEnd ();
			Interval ();
		}
		
		/// <summary>
		/// Same lap as Neptune1. Left edge x &lt;= 3 goes Down, bottom y &gt;= 18 goes Right, right
		/// edge x &gt;= 15 goes Up, and the top band y &lt;= 6 goes Left. All other chips go Right.
		/// </summary>
		private void MoveCircleAround ()
		{
			Position pos = GetPositionOfMapChip ();
			if (pos.x <= 3) {
				if (pos.y >= 18) {
					MovePositionByDirection (Direction.Right);
				} else {
					MovePositionByDirection (Direction.Down);
				}
			} else if (pos.x >= 15) {
				if (pos.y <= 6) {
					MovePositionByDirection (Direction.Left);
				} else {
					MovePositionByDirection (Direction.Up);
				}
			} else {
				if (pos.y <= 6) {
					MovePositionByDirection (Direction.Left);
				} else {
					MovePositionByDirection (Direction.Right);
				}
			}
		}
	}
}
