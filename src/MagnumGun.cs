/*
 * Magnum shot: it uses the base movement and plays a firing sound; at move end it spawns a hit
 * effect and gains proficiency only when f_hit is set, then exits in every case.
 */
using System;

namespace Evlelia
{
	public class MagnumGun : Weapon
	{
		//マグナム銃を作る
		public MagnumGun()
		{
		}

		//初期化処理を行う
		public override void OnAwake()
		{
			base.OnAwake();

			SetName("MagnumGun");
			SetType(Weapon.Type.MagnumGun);
		}

		//位置移動開始時処理を行う
		protected override void OnPositionMoveStart()
		{
			base.OnPositionMoveStart();

			PlaySound(Define.SE_MAGNUM_GUN, 1f, Sound.Effect.Channel.Error);
		}

		//位置移動終了時処理を行う
		protected override void OnPositionMoveEnd()
		{
			if(f_hit == true)
			{
				f_targetStage.EntryMapChipEffect(MapChipEffect.Type.DamageAttack_5, f_position.x, f_position.y+12, 3900.1f, 30, true);
				UpProficiency();
			}

			Exit();
		}
	}
}
