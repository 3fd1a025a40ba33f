/*
 * Second grenade variant, with the same flow as the first but its own hit effect. Raising its
 * proficiency copies the new level to variants 1 and 3, so all three stay equal.
 */
using System;

namespace Evlelia
{
	public class GrenadeGun2 : Weapon
	{
		//ハンドグレネードタスクを作る
		public GrenadeGun2()
		{
		}

		//初期化処理を行う
		public override void OnAwake()
		{
			base.OnAwake();

			SetName("GrenadeGun_2");
			SetType(Weapon.Type.GrenadeGun_2);

			SetPositionOffset(0f, 15f, 0f, MapObject.Parts.Body);
		}

		//位置移動開始時処理を行う
		protected override void OnPositionMoveStart()
		{
			base.OnPositionMoveStart();

			PlaySound(Define.SE_GRENADE_GUN, 1f, Sound.Effect.Channel.Error);
		}

		//位置移動終了時処理を行う
		protected override void OnPositionMoveEnd()
		{
			if(f_hit == true)
			{
				f_targetStage.EntryMapChipEffect(MapChipEffect.Type.DamageAttack_4_2, f_position.x, f_position.y+12, 3900.1f, 30, true);
				UpProficiency();
			}

			Exit();
		}

		//レベルアップ処理を行う
		protected override void UpProficiency()
		{
			base.UpProficiency();

			//他の武器のレベルも上げる
			Work.playData.weaponProficiencies[(int)Type.GrenadeGun_1] = Work.playData.weaponProficiencies[(int)Type.GrenadeGun_2];
			Work.playData.weaponProficiencies[(int)Type.GrenadeGun_3] = Work.playData.weaponProficiencies[(int)Type.GrenadeGun_2];
		}
	}
}
