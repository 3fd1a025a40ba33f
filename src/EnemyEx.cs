/*
 * Drives a tile-based enemy through a set of behavior states for subclasses to act on. Each helper
 * method records a state in f_behavior, and some also set an animation action or pick a new
 * target. Subclasses read the state through GetBehavior in their per-update decision code. Every
 * update, an enemy that has stopped off a chip center is snapped back onto the chip under it.
 * DecideTarget is run again after damage and after attacks, so the target is re-chosen after each
 * exchange.
 */
using UnityEngine;

namespace Evlelia
{
	public class EnemyEx : Enemy
	{
		protected enum Behavior
		{
			Wait,
			Rush,
			Intimidation,
			Rotate,
			Wander,
			Interval,
			SpaceOut,
			PlayDead,
			Fall,
			Jump,
			Climb,
			Charge,
			Dying,
			Vomit,
			Rush2
		};
		/// <summary>
		/// The current state. Only the helper methods below write it; subclasses switch on it
		/// through GetBehavior.
		/// </summary>
		private Behavior f_behavior;
		protected float f_defaultMoveSpeed;
		protected bool f_noticed;
		/// <summary>
		/// Shared by Rotate, Wander, SpaceOut and Charge. The subclasses decrement it once per
		/// decision and change state when it reaches 0 or below.
		/// </summary>
		protected int f_behaviorCounter;
		/// <summary>
		/// Set back to 0 by every DecideTarget call.
		/// </summary>
		protected int f_stayCounter;
		protected bool f_targetting;

		/// <summary>
		/// Starts on the player, so a distance can be measured before DecideTarget has run.
		/// </summary>
		protected Character f_target = Work.player;
		public EnemyEx ()
		{
		}

		public override void OnAwake ()
		{
			base.OnAwake ();
		}

		public override void OnStart ()
		{
			base.OnStart ();
			f_defaultMoveSpeed = f_moveSpeed;
			f_noticed = false;
		}

		public override void OnUpdate ()
		{
			base.OnUpdate ();
			// Snapping to the chip under the position puts a stopped enemy back on a chip center,
			// where the subclasses' IsInJustCenterOfMapChip-gated decisions can run again.
			if (!IsPositionMoving () && !IsInJustCenterOfMapChip ()) {
				int mapChipNo = GetMapChipNoOnPosition (Direction.Neutral, false);
				SetPositionByMapChipNo (mapChipNo);
			}
		}

		/// <summary>
		/// Makes the body visible, clears its offset (such as a jump height) and stops any move in
		/// progress.
		/// </summary>
		protected override void OnDeadStart ()
		{
			base.OnDeadStart ();
			Show (MapObject.Parts.Body);
			SetPositionOffset (0f, 0f, 0f, MapObject.Parts.Body);
			CancelMovePosition ();
		}

		protected override void OnDeadEnd ()
		{
			base.OnDeadEnd ();
			Show (MapObject.Parts.Body);
			SetPositionOffset (0f, 0f, 0f, MapObject.Parts.Body);
		}

		/// <summary>
		/// Clears the offset for Parts.Num, snaps back onto the current chip and then picks the
		/// nearest target again.
		/// </summary>
		protected override void OnDamageEnd ()
		{
			base.OnDamageEnd ();
			SetPositionOffset (0f, 0f, 0f, MapObject.Parts.Num);
			int mapChipNo = GetMapChipNoOnPosition (Direction.Neutral, false);
			SetPositionByMapChipNo (mapChipNo);
			DecideTarget ();
		}

		protected override void OnAttackCancel (MapObject attackerMapObject)
		{
			base.OnAttackCancel (attackerMapObject);
			SetPositionOffset (0f, 0f, 0f, MapObject.Parts.Num);
		}

		protected override void OnAttackEnd ()
		{
			base.OnAttackEnd ();
			DecideTarget ();
		}

		protected Behavior GetBehavior ()
		{
			return f_behavior;
		}

		protected void Wait ()
		{
			f_behavior = Behavior.Wait;
		}

		protected void Rush ()
		{
			DecideTarget ();
			f_behavior = Behavior.Rush;
			SetAction (MapObject.Action.Move, false);
		}

		protected void Rush2 ()
		{
			f_behavior = Behavior.Rush2;
			SetAction (MapObject.Action.Wait, false);
		}

		protected void Rotate (int count = 0)
		{
			f_behaviorCounter = count;
			f_behavior = Behavior.Rotate;
			SetAction (MapObject.Action.Move, false);
		}
		
		protected void Intimidation ()
		{
			f_behavior = Behavior.Intimidation;
		}

		/// <summary>
		/// The subclasses test --f_behaviorCounter &lt;= 0, so a count of 0 or 1 ends the wander on
		/// its first decision pass.
		/// </summary>
		protected void Wander (int count = 0)
		{
			f_behaviorCounter = count;
			f_behavior = Behavior.Wander;
			SetAction (MapObject.Action.Move, false);
		}

		protected void Interval ()
		{
			f_behavior = Behavior.Interval;
			SetAction (MapObject.Action.Move, false);
		}

		protected void SpaceOut (int count = 0)
		{
			f_behaviorCounter = count;
			f_behavior = Behavior.SpaceOut;
			SetAction (MapObject.Action.Wait, false);
		}

		protected void PlayDead ()
		{
			f_behavior = Behavior.PlayDead;
			SetAction (MapObject.Action.Dead_1, false);
		}
		
		protected void Fall ()
		{
			f_behavior = Behavior.Fall;
			SetAction (MapObject.Action.Wait, false);
			DecideTarget ();
		}

		protected void Climb ()
		{
			f_behavior = Behavior.Climb;
		}

		protected void Jump ()
		{
			f_behavior = Behavior.Jump;
			DecideTarget ();
		}

		protected void Charge (int count = 0)
		{
			f_behavior = Behavior.Charge;
			f_behaviorCounter = count;
		}

		protected void Dying ()
		{
			f_behavior = Behavior.Dying;
		}

		protected void Vomit (Direction direction)
		{
			f_behavior = Behavior.Vomit;
			DecideTarget ();
		}

		/// <summary>
		/// Returns the opposite of GetDirectionPlayerPosition (Left gives Right, Up gives Down).
		/// Any other value gives Neutral.
		/// </summary>
		protected Direction GetNearestPlayerDirection ()
		{
			Direction dir = GetDirectionPlayerPosition ();
			switch (dir) {
			case Direction.Left:
				return Direction.Right;
			case Direction.Right:
				return Direction.Left;
			case Direction.Up:
				return Direction.Down;
			case Direction.Down:
				return Direction.Up;
			default:
				return Direction.Neutral;
				
			}
		}

		/// <summary>
		/// Direction.Num is dropped here, so a call with "no direction" leaves the current facing
		/// unchanged.
		/// </summary>
		public override void SetDirection (Direction direction, bool forced = false)
		{
			if (direction == Direction.Num) {
				return;
			}
			base.SetDirection (direction, forced);
		}

		/// <summary>
		/// Starts with the player and its distance. A party member replaces it only when strictly
		/// closer. For example, player 80, member 40 and member 60 gives the 40 member.
		/// </summary>
		protected virtual void DecideTarget ()
		{
			float distance = GetDistanceBetweenPlayer ();
			f_target = Work.player;
            
			for (int i = 0; i < Define.PARTY_MEMBER_NUM; i++) {
				Character member = Work.partyMembers [i];
				
				if (member == null) {
					continue;
				}
				
				float dis = GetDistanceBetweenCharacter (member);
				
				// A distance of 0 never wins, and on a tie the earlier candidate stays.
				if (dis < distance && dis > 0) {
					distance = dis;
					f_target = member;
				}
			}

			f_stayCounter = 0;
		}

		/// <summary>
		/// True only when the target is strictly ahead along the facing axis, whatever its offset
		/// on the other axis. Up counts toward smaller y, so an enemy at y 5 facing Up sees a
		/// target at y 3. Neutral and other directions give false.
		/// </summary>
		protected bool IsInSight ()
		{
			Direction dir = GetDirection ();
			Position pos = GetPositionOfMapChip ();
			Position target_pos = f_target.GetPositionOfMapChip ();

			switch (dir) {
			case Direction.Up:
				if (pos.y > target_pos.y) {
					return true;
				}
				break;
			case Direction.Down:
				if (pos.y < target_pos.y) {
					return true;
				}
				break;
			case Direction.Left:
				if (pos.x > target_pos.x) {
					return true;
				}
				break;
			case Direction.Right:
				if (pos.x < target_pos.x) {
					return true;
				}
				break;
			default:
				break;
			}
			return false;
		}

		protected void StopCharacters ()
		{
			Work.player.CancelMovePosition ();
            
			for (int i = 0; i < Define.PARTY_MEMBER_NUM; i++) {
				Character member = Work.partyMembers [i];
				
				if (member == null) {
					continue;
				}
				
				member.CancelMovePosition ();
			}
		}

		/// <summary>
		/// Each baby goes into the first empty enemy slot. When no slot is empty, that baby is not
		/// added.
		/// </summary>
		protected void AddBabySpider (int count)
		{
			Position pos = GetPositionOfMapChip ();
			int width = f_size.w / Define.MAP_CHIP_SIZE_W;

			for (int i = 0; i < count; i++) {
				for (int j = 0; j < Define.ENEMY_NUM; j++) {
					if (Work.enemies [j] == null) {
						// When AddEnemy returns null, the inner loop goes on to try the next empty
						// slot.
						Enemy baby = Work.game.AddEnemy (Enemy.Type.BabySpider);
						if (baby != null) {
							Work.enemies [j] = baby;
							Work.stage.AddMapObjectToList (baby);
							// width is the size in chips, and the baby starts on the middle
							// column. For example, a width of 3 chips gives an offset of (3-1)/2 =
							// 1.
							baby.SetPositionOfMapChip (pos.x + (width - 1) / 2, pos.y);
							Vector3 p = baby.GetPosition ();
							p.z = Define.Z_ENEMY;
							baby.SetPosition (p);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Picks a random movable chip near a row-major chip number. It makes up to 100 tries and
		/// returns -1 when there is no stage or every try fails.
		/// </summary>
		protected int GetMovableMapChipNoAtRandomFromDefault (int defaultPosition, int range)
		{
			if (f_targetStage == null) {
				return -1;
			}

			for (int i = 0; i < 100; i++) {
				Size size = f_targetStage.GetMapSize (Stage.Layer.FloorAndWall);
				// Decodes the chip number. For example, 45 on a 20-wide map gives x 5, y 2.
				int x = defaultPosition % size.w;
				int y = defaultPosition / size.w;
				// The random value is added to a start shifted back by half the range. With a
				// range of 4, x starts 2 to the left.
				x = x - range / 2 + Random.NextInt (range, 0);
				y = y - range / 2 + Random.NextInt (range, 0);
				if (CanMove (x, y, Direction.Neutral, null)) {
					// Re-encodes the chip as a row-major number.
					return y * size.w + x;
				}
			}

			return -1;
		}
	}
}
