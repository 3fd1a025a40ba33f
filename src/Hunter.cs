/*
 * Makes a jumping enemy that moves only in decisions taken at chip centers. It wanders until the
 * target is within 96 units and ahead of it. It then pauses, rushes, and jumps once within 48
 * units. An adjacent landing attack knocks the target back. After an attack or damage it retreats
 * and either pauses or wanders before rushing again. f_height and f_gravity hold the jump arc,
 * which is drawn as a body offset.
 */
using UnityEngine;

namespace Evlelia
{
	public class Hunter : EnemyEx
	{
		private const float RUSH_DISTANCE = 96f;
		private const float JUMP_DISTANCE = 48f;
		private const float START_GRAVITY = 10f;
		private const float ADD_GRAVITY = 2f;
		private const int SPACE_OUT_TIME = 10;
		private float f_height;
		private float f_gravity;
		/// <summary>
		/// Set when a landing attack starts and cleared when the attack ends or is cancelled. While
		/// it is false and no jump is running, the body offset is held at 0.
		/// </summary>
		private bool f_ground;

		public Hunter ()
		{
		}
		
		public override void OnAwake ()
		{
			base.OnAwake ();
			SetName ("Hunter");
			SetType (Enemy.Type.Hunter);
			f_height = 0;
		}

		protected override void OnBehaviorUpdate ()
		{
			Behavior behavior = GetBehavior ();
			if (behavior == Behavior.Jump) {
				// Starting with gravity 10, the height runs 10, 18, 24, 28, 30, 30, 28, 24, 18,
				// 10, 0. The next value is -12, which is clamped to 0.
				f_height += f_gravity;
				f_gravity -= ADD_GRAVITY;

				if (f_height < 0f) {
					EnableExists ();
					f_height = 0f;
				}
				SetPositionOffset (0, f_height, 0, MapObject.Parts.Body);
			} else if (!f_ground) {
				f_height = 0f;
				SetPositionOffset (0, 0, 0, MapObject.Parts.Body);
			}

			if (IsInJustCenterOfMapChip ()) {
				float distance;

				if (f_target == null) {
					DecideTarget ();
					distance = GetDistanceBetweenPlayer ();
				} else {
					distance = GetDistanceBetweenCharacter (f_target);
				}

				// Stops any move in progress, so each case below starts a new step or keeps still.
				CancelMovePosition ();

				switch (behavior) {
				case Behavior.Wait:
					if (f_noticed) {
						Rush ();
					} else if (distance <= RUSH_DISTANCE && IsInSight ()) {
						f_noticed = true;
						CancelMovePosition ();
						SpaceOut (5);
					} else {
						int mapChipNo = GetMovableMapChipNoAtRandom (8);
						if (mapChipNo != -1) {
							MovePositionByRouteSearch (mapChipNo, true);
						}
					}
					break;
				case Behavior.Jump:
					{
						Direction dir = GetAdjacentDirectionToCharacter (f_target);
						if (dir != Direction.Num) {
							SetDirection (dir);
							f_ground = true;
							AttackTo (f_target, MapObject.DamageMode.KnockBack);
							f_height = 0f;
							EnableExists ();
							SetPositionOffset (0f, 0f, 0f, MapObject.Parts.Body);
						} else if (!MovePositionToCharacter (f_target)) {
							DecideTarget ();
							Wander ();
						} else {
							// Rushes again only once it has landed and the target is beyond jump
							// range. Otherwise it keeps chasing mid-jump.
							if (f_height <= 0 && distance > JUMP_DISTANCE) {
								Rush ();
							}
						}
					}
					break;
				case Behavior.Rush:
					{
						if (distance < JUMP_DISTANCE) {
							Jump ();
						} else if (!MovePositionToCharacter (f_target)) {
							DecideTarget ();
							Wander (1);
						}
					}
					break;
				case Behavior.Interval:
					{
						if (!IsPositionMoving ()) {
							EnableExists ();
							// Even odds: pause for SPACE_OUT_TIME decisions, or wander 1 plus
							// NextInt(2, 0) steps.
							if (Random.NextInt (100, 0) < 50) {
								SpaceOut (SPACE_OUT_TIME);
							} else {
								Wander (1 + Random.NextInt (2, 0));
							}
						}
					}
					break;
				case Behavior.SpaceOut:
					{
						if (--f_behaviorCounter <= 0) {
							EnableExists ();
							Rush ();
						}
					}
					break;
				case Behavior.Wander:
					{
						if (!IsPositionMoving ()) {
							int mapChipNo = GetMovableMapChipNoAtRandom (4);
							if (mapChipNo != -1) {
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

		protected override void OnAttackEnd ()
		{
			// The height is cleared before the base call, whose DecideTarget may pick a new
			// target. The retreat then starts from a grounded state.
			f_height = 0f;
			base.OnAttackEnd ();
			f_ground = false;
			Interval ();
		}

		protected override void OnAttackCancel (MapObject attackerMapObject)
		{
			base.OnAttackCancel (attackerMapObject);
			f_ground = false;
		}

		protected override void OnDamageStart (MapObject attackerMapObject, MapObject.DamageMode damageMode, int damagePoint)
		{
			f_height = 0f;
			f_gravity = 0f;
			SetPositionOffset (0f, 0f, 0f, MapObject.Parts.Body);
			base.OnDamageStart (attackerMapObject, damageMode, damagePoint);
		}

		protected override void OnDamageEnd ()
		{
			f_height = 0;
			base.OnDamageEnd ();
			Interval ();
		}

		/// <summary>
		/// These hide the EnemyEx versions, so calls from Hunter's own code also reset the jump
		/// offset and gravity.
		/// </summary>
		private new void Rush ()
		{
			base.Rush ();
			f_height = 0f;
			SetPositionOffset (0f, 0f, 0f, MapObject.Parts.Body);
			EnableExists ();
		}

		private new void Jump ()
		{
			f_height = 0;
			f_gravity = START_GRAVITY;
			SetPositionOffset (0f, 0f, 0f, MapObject.Parts.Body);
			base.Jump ();
		}

		private new void Interval ()
		{
			base.Interval ();
			f_height = 0;
			f_gravity = START_GRAVITY;
			// Maps the player-direction value to a step direction. A Neutral result makes no move.
			// A blocked move switches to a short wander.
			Direction[] dirs = new Direction[]{ Direction.Down, Direction.Up, Direction.Right, Direction.Left };
			Direction dir = GetDirectionPlayerPosition ();
			if (dir != Direction.Neutral) {
				if (!MovePositionByDirection (dirs [(int)dir])) {
					Wander (1 + Random.NextInt (2, 0));
				}
			}
		}
	}
}
