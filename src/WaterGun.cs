/*
 * A Weapon whose body is raised by 10 and that plays a sound on launch. When it reaches its end,
 * if the last hit check found a target, it spawns a damage effect 12 above its position and raises
 * proficiency. It always exits.
 */
using UnityEngine;

namespace Evlelia
{
	public class WaterGun : Weapon
	{
		public WaterGun()
		{
		}
		
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("WaterGun");
			SetType(Type.WaterGun);
			
			SetPositionOffset(0, 10, 0, Parts.Body);
		}
		
		protected override void OnPositionMoveStart()
		{
			base.OnPositionMoveStart();
			PlaySound(Define.SE_WATER_GUN, 1, Sound.Effect.Channel.Error);
		}
		
		protected override void OnPositionMoveEnd()
		{
			if(f_hit){
				f_targetStage.EntryMapChipEffect(MapChipEffect.Type.DamageAttack_2, f_position.x, f_position.y + 12, 3900 + 0.1f, 30, true);
				UpProficiency();
			}
			
			Exit();
		}
	}
}
