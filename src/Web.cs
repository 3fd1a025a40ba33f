using UnityEngine;

namespace Evlelia
{
	/// <summary>
	/// A Weapon aimed at characters whose body grows from 0.3 to full scale over 30 ticks. It skips
	/// the base launch steps. Once stopped, it fades out over 15 ticks from stop time 30 and exits
	/// at stop time 45.
	/// </summary>
	public class Web : Weapon
	{
		public Web()
		{
		}
		
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Web");
			SetType(Type.Web);
			
			f_target = Target.Character;
			
			f_sprites[(int)Parts.Body].SetScale(0.3f, 0.3f, 1);
			f_sprites[(int)Parts.Body].MoveScale(1, 1, 1, 30);
			SetPositionOffset(0, 0, 0, Parts.Body);
		}
		
		protected override void OnPositionMoveStart()
		{
			f_pmEndEnabled = false;
		}
		
		protected override void OnPositionMoveStop(int stopTime)
		{
			if(stopTime == 30){
				f_sprites[(int)Parts.Body].MoveAlpha(0, 15);
			}
			if(stopTime == 45){
				Exit();
			}
		}
	}
}
