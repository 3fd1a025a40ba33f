/*
 * A Weapon that targets characters, moves at speed 12 and doesn't stop when it hits. It starts
 * hidden. Once it is 24 units from its start, it shows its body and stops moving. On each movement
 * update it damages characters on its current map chip. It exits when its phase time reaches 30.
 * Move-stop and move-end do nothing, so only phase time ends it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Evlelia
{
	public class Vomit : Weapon
	{
		/// <summary>
		/// Indexed by (int)f_direction, so the order must match the direction values.
		/// </summary>
		private static string[] AnimationNames = {
			"wait_b",
			"wait_f",
			"wait_l",
			"wait_r",
		};
		
		public Vomit()
		{
		}
		
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Vomit");
			SetType(Type.Vomit);
			
			f_target = Target.Character;
			
			SetPositionOffset(0, 0, 0, Parts.Body);
			
			SetMoveSpeed(12);
			
			f_quitAfterAttack = false;
		}
		
		/// <summary>
		/// Doesn't call the base, so there is no rotation toward the target and no immediate first
		/// update.
		/// </summary>
		protected override void OnPositionMoveStart()
		{
			f_pmEndEnabled = true;
			SetPositionOffset(0, 0, 0, Parts.Body);
			f_quitAfterAttack = false;
			Hide();
		}
		
		protected override void UpdateImage(Parts parts)
		{
			switch(parts){
			case Parts.Body:
				f_sprites[(int)Parts.Body].PlayAnimation(AnimationNames[(int)f_direction]);
				break;
			case Parts.Shadow:
				break;
			}
		}
		
		protected override void OnPositionMoveUpdateAfter()
		{
			float dis = Mathf.CalcDistance(f_pmStart.x, f_pmStart.y, f_position.x, f_position.y);
			// The threshold is two 12-unit steps from the start. Zeroing the vector holds the
			// vomit in place from then on.
			if(IsShown(Parts.Body) == false && dis >= 12 * 2){
				Show(Parts.Body);
				UpdateImage();
				f_pmVector.x = 0;
				f_pmVector.y = 0;
				f_pmVector.z = 0;
			}
			
			int mcno = GetMapChipNoOnPosition(Direction.Neutral, false);
			List<MapObject> mapObjectList = f_targetStage.GetMapObjectListOnMapChip(mcno, null, this);
			
			if(mapObjectList != null){
				// f_hit is reset only when the chip's object list isn't null.
				f_hit = false;
				foreach(MapObject mapObject in mapObjectList){
					if(CanAttack(mapObject)){
						mapObject.DamageFrom(this, DamageMode.OnSite, GetAttackPoint(), GetAttackTime());
						f_hit = true;
					}
				}
			}
			
			if(GetPhaseTime() >= 30){
				Exit();
			}
		}
		
		protected override void OnPositionMoveStop(int stopTime)
		{
		}
		
		protected override void OnPositionMoveEnd()
		{
		}
	}
}
