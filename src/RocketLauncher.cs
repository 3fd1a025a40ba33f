/*
 * Rocket that uses the base movement, plays a launch sound and exits at move end.
 * f_quitAfterAttack starts cleared, and OnWeaponHit sets it only for certain enemy types. Every
 * hit raises proficiency, and every hit except on SuperTyrant spawns a hit effect.
 */
using System;

namespace Evlelia
{
	public class RocketLauncher : Weapon
	{
		//ロケットランチャータスクを作る
		public RocketLauncher()
		{
		}

		//初期化処理を行う
		public override void OnAwake()
		{
			base.OnAwake();

			SetName("RocketLauncher");
			SetType(Weapon.Type.RocketLauncher);

			SetPositionOffset(0f, 15f, 0f, MapObject.Parts.Body);

			f_quitAfterAttack					= false;
		}

		//位置移動開始時処理を行う
		protected override void OnPositionMoveStart()
		{
			base.OnPositionMoveStart();

			PlaySound(Define.SE_ROCKET_LAUNCHER, 1f, Sound.Effect.Channel.Error);
		}

		//位置移動終了時処理を行う
		protected override void OnPositionMoveEnd()
		{
			Exit();
		}

		//攻撃がマップオブジェクトに当たった時の処理を行う
		protected override void OnWeaponHit(MapObject mapObject)
		{
			// Targets that are not enemies, and enemy types not listed, keep normalAttack true and
			// leave f_quitAfterAttack unchanged.
			bool			normalAttack = true;
			if(mapObject is Enemy)
			{
				Enemy		enemy		= (Enemy)mapObject;
				switch(enemy.GetType())
				{
				// SuperTyrant sets the quit flag and also suppresses the hit effect below; the
				// other listed types only set the flag.
				case Enemy.Type.SuperTyrant:
					normalAttack	= false;
					f_quitAfterAttack = true;
					break;

				case Enemy.Type.Yawn1_1:
				case Enemy.Type.Yawn1_2:
				case Enemy.Type.Yawn1_3:
				case Enemy.Type.Yawn1_4:
				case Enemy.Type.Yawn1_5:
				case Enemy.Type.Yawn1_6:
				case Enemy.Type.Yawn2_1:
				case Enemy.Type.Yawn2_2:
				case Enemy.Type.Yawn2_3:
				case Enemy.Type.Yawn2_4:
				case Enemy.Type.Yawn2_5:
				case Enemy.Type.Yawn2_6:
				case Enemy.Type.Plant42_1:
				case Enemy.Type.Plant42_2:
				case Enemy.Type.Plant42_3:
				case Enemy.Type.Plant42_4:
				case Enemy.Type.Plant42_5:
				case Enemy.Type.Plant42_6:
				case Enemy.Type.BlackTiger:
				case Enemy.Type.Tyrant:
					f_quitAfterAttack = true;
					break;
				}
			}

			//boss特殊処理
			if(normalAttack == true)
			{
				f_targetStage.EntryMapChipEffect(MapChipEffect.Type.DamageAttack_7, f_position.x, f_position.y+12, 3900.1f, 30, true);
			}

			// Runs on every hit, including hits that spawn no effect.
			UpProficiency();
		}
	}
}
