/*
 * Makes a fixed plant that strikes the player whenever the player is adjacent on any side, after
 * setting the player's no-damage time to 0. It then waits ATTACK_WAIT_TIME updates before it can
 * strike again. When the attack ends, it moves the player one chip to smaller y at speed 8, turns
 * the player Down and restores the speed captured when it woke.
 */
using UnityEngine;

namespace Evlelia
{
	public class Plant2 : Enemy
	{
		private const int ATTACK_WAIT_TIME = 15;
		int f_counter;
		float f_playerDefaultSpeed;

		public Plant2 ()
		{
		}
		
		public override void OnAwake ()
		{
			base.OnAwake ();
			SetName ("Plant2");
			SetType (Enemy.Type.Plant2);
			DisableExists ();
			f_counter = 0;
			f_playerDefaultSpeed = Work.player.GetMoveSpeed ();
			f_started = true;
			Show ();
			DisableHit ();
			f_knockBackEnabled = false;
		}
		
		public override void OnStart ()
		{
			Hide (MapObject.Parts.Shadow);
		}
		
		protected override void OnBehaviorUpdate ()
		{
			Direction dir = GetAdjacentDirectionToPlayer ();
			// A strike sets the counter to 15, and the same update takes it to 14. The next strike
			// can come 15 updates later.
			if (dir != Direction.Num && f_counter <= 0) {
				SetDirection (dir);
				Work.player.SetNoDamageTime (0);
				AttackTo (Work.player, MapObject.DamageMode.OnSite);
				f_counter = ATTACK_WAIT_TIME;
			} 
			if (f_counter > 0) {
				f_counter--;
			}
		}

		protected override void _Attack()
		{
			if (GetPhaseTime () == 0) {
				OnAttackStart (Work.player, f_attackPoint, f_attackItemType);
			}
			if (GetPhaseTime () == f_attackTimeLag) {
				OnAttackHit (Work.player, f_attackPoint, f_attackItemType);
				Work.player.DamageFrom (this, MapObject.DamageMode.OnSite, f_attackPoint, 30, true);
			}
			// Ends the attack at lag plus 10 phase time and resets the lag to 5 for the next
			// strike.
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
			base.OnAttackEnd ();
			Position playerPos = Work.player.GetPositionOfMapChip ();
			// Always moves the player one chip toward smaller y, whichever side the player was
			// attacked from.
			playerPos.y--;
			Work.player.SetMoveSpeed (8f);
			Work.player.MovePositionOfMapChip (playerPos.x, playerPos.y, true, Work.stage.GetMapObjectList());
			Work.player.SetDirection (Direction.Down, false);
			Work.player.SetMoveSpeed (f_playerDefaultSpeed);
		}

		protected override void _Damage()
        {
			SetPhase (PHASE_WAIT_AND_MOVE, false);
        }
	}
}
