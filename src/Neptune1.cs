/*
 * Makes a circling enemy. It laps a fixed rectangle of chips until the target is within 96 units,
 * then chases and attacks in place when adjacent. After each attack or damage it wanders a random
 * number of steps before rushing again. The first time the player comes close, it plays a flagged
 * event. It calls DisableHit when it wakes.
 */
using UnityEngine;

namespace Evlelia
{
	public class Neptune1 : EnemyEx
	{
		private const float RUSH_DISTANCE = 96f;
		private const float DIRECT_ATTACK_DISTANCE = 48f;

		public Neptune1 ()
		{
		}

		public override void OnAwake ()
		{
			base.OnAwake ();
			SetName ("Neptune1");
			SetType (Enemy.Type.Neptune1);
			DisableHit ();
			f_started = true;
		}

		protected override void OnBehaviorUpdate ()
		{
			// While the flag is unset and the player is within 96 units, the event is played again
			// on every update.
			FlagInfo info = Data.GetFlagInfoByDefine (110740);
			if (!Work.playData.IsFlagSet (info.no)) {
				float distance = GetDistanceBetweenPlayer ();
				if (distance < RUSH_DISTANCE) {
					Work.game.PlayEvent (110740);
				}
			}

			if (IsInJustCenterOfMapChip ()) {
				float distance;
				
				if (f_target == null) {
					DecideTarget ();
					distance = GetDistanceBetweenPlayer ();
				} else {
					distance = GetDistanceBetweenCharacter (f_target);
				}
				CancelMovePosition ();
				switch (GetBehavior()) {
				case Behavior.Wait:
					{
						// Only the Wait state circles. Once it rushes, it stays in Rush until an
						// attack or damage ends and starts an interval.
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
							// NextInt(3, 0) may give 0; Wander then rushes after one step, since
							// --f_behaviorCounter reaches 0 or below.
							Wander (Random.NextInt (3, 0));
						}
					}
					break;
				case Behavior.Wander:
					{
						if (!IsPositionMoving ()) {
							int mapChipNo = GetMovableMapChipNoAtRandom (4);
							// Also checks that the random chip number itself can be moved onto
							// before searching a route to it.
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
		/// Laps the rectangle bounded by x 3 and 15 and y 6 and 18. For example, from (10, 20) it
		/// moves Right until x reaches 15, then Up until y is 6 or less, then Left to x 3, then
		/// Down until y reaches 18.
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
