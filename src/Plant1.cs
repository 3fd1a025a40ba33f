/*
 * Makes a fixed plant that strikes the player on its own row within 2 chips, then waits
 * ATTACK_WAIT_TIME updates before striking again. It records the player's facing at the strike.
 * When the attack ends it shoves the player one chip that way at speed 8 and then restores the
 * speed captured when it woke. Damage returns it straight to the wait phase.
 */
using UnityEngine;

namespace Evlelia
{
	public class Plant1 : Enemy
	{
		private const int ATTACK_WAIT_TIME = 15;
		/// <summary>
		/// Cooldown. After a strike sets it to 15, it counts down once per update, so the next
		/// strike can come on the 16th update at a chip center.
		/// </summary>
		int f_counter;
		float f_playerDefaultSpeed;
		Direction f_playerDirection;

		public Plant1 ()
		{
		}

		public override void OnAwake ()
		{
			base.OnAwake ();
			SetName ("Plant1");
			SetType (Enemy.Type.Plant1);
			f_playerDefaultSpeed = Work.player.GetMoveSpeed ();
			f_started = true;
			Show ();
			DisableExists ();
			DisableHit ();
			f_knockBackEnabled = false;
		}

		public override void OnStart ()
		{
			Hide (MapObject.Parts.Shadow);
		}

		protected override void OnBehaviorUpdate ()
		{
			if (GetAction () == MapObject.Action.Dead_1 || GetAction () == MapObject.Action.Dead_2) {
				DisableExists ();
				return;
			}
			
			if (f_counter <= 0 && IsInJustCenterOfMapChip ()) {
				float distance = GetDistanceBetweenPlayer ();
				Direction dir = GetAdjacentDirectionToPlayer ();
				Position playerPos = Work.player.GetPositionOfMapChip ();
				Position pos = GetPositionOfMapChip ();

				// Same row and at most 2 chips apart. For example, a plant at x 10 reaches a
				// player at x 8 through x 12.
				if ((playerPos.y == pos.y && Mathf.Abs (playerPos.x - pos.x) <= 2)) {
					f_playerDirection = Work.player.GetDirection ();
					AttackTo (Work.player, MapObject.DamageMode.OnSite);
					f_counter = ATTACK_WAIT_TIME;
				}
			} else {
				f_counter--;
			}
		}

		public virtual bool DamageFrom (MapObject attackerMapObject, MapObject.DamageMode damageMode, int damagePoint, int damageTime, bool forced)
		{
			return false;
		}

		protected override void _Damage()
		{
			SetPhase (PHASE_WAIT_AND_MOVE, false);
		}

		protected override void _Attack ()
		{
			// Phase timing. The strike starts at phase time 0 and lands at f_attackTimeLag with 30
			// damage time. It ends at lag plus 10, where the lag is reset to 5, so the next hit
			// lands at 5 and ends at 15.
			if (GetPhaseTime () == 0) {
				OnAttackStart (Work.player, f_attackPoint, f_attackItemType);
			}
			if (GetPhaseTime () == f_attackTimeLag) {
				OnAttackHit (Work.player, f_attackPoint, f_attackItemType);
				Work.player.DamageFrom (this, MapObject.DamageMode.OnSite, f_attackPoint, 30, true);
			}
			if (GetPhaseTime () == f_attackTimeLag + 10) {
				f_targetMapObject = null;
				f_attackPoint = 0;
				f_attackItemType = 0;
				f_attackTimeLag = 5;
				OnAttackEnd ();
				SetPhase (PHASE_WAIT_AND_MOVE, false);
			}
			UpdatePositionMove ();
		}

		protected override void OnAttackEnd ()
		{
			int[] dirX = new int[4]{ 0, 0, 1, -1 };
			int[] dirY = new int[4]{ 1, -1, 0, 0 };

			base.OnAttackEnd ();
			Position playerPos = Work.player.GetPositionOfMapChip ();
			// Index 0 moves y plus 1, 1 moves y minus 1, 2 moves x plus 1 and 3 moves x minus 1.
			// The index is the numeric value of the facing recorded at the strike.
			playerPos.x += dirX [(int)f_playerDirection];
			playerPos.y += dirY [(int)f_playerDirection];

			// The player's speed is raised only for this move. It is then restored to the speed
			// read in OnAwake, not to the speed it had just before.
			Work.player.SetMoveSpeed (8f);
			Work.player.MovePositionOfMapChip (playerPos.x, playerPos.y, true, Work.stage.GetMapObjectList());
			Work.player.SetDirection (f_playerDirection, false);
			Work.player.SetMoveSpeed (f_playerDefaultSpeed);
		}
	}
}
