/*
 * Hammer strike that is never visible. At move start it plays a sound, sets its body offset and
 * hides, and UpdateImage keeps the body at zero alpha. On each update it damages attackable
 * objects on its map chip, with an effect and a proficiency gain for each target. It exits after
 * 30 units of travel or 8 ticks of phase time, whichever comes first.
 */
using System;
using System.Collections.Generic;

namespace Evlelia
{
	public class Hammer : Weapon
	{
		//ハンマーを作る
		public Hammer()
		{
		}

		//初期化処理を行う
		public override void OnAwake()
		{
			base.OnAwake();

			SetName("Hammer");
			SetType(Weapon.Type.Hammer);

			SetMoveSpeed(8f);
		}

		//位置移動開始時処理を行う
		protected override void OnPositionMoveStart()
		{
			PlaySound(Define.SE_HAMMER, 1f, Sound.Effect.Channel.Error);

			SetPositionOffset(0f, 12f, 0f, MapObject.Parts.Body);

			f_pmEndEnabled	= false;
			Hide();
		}

		//イメージ更新処理を行う
		protected override void UpdateImage(MapObject.Parts parts)
		{
			switch(parts)
			{
			case MapObject.Parts.Body:
				f_sprites[(int)MapObject.Parts.Body].PlayAnimation("wait_r", 0);
				f_sprites[(int)MapObject.Parts.Body].SetAlpha(0f);
				break;
			case MapObject.Parts.Shadow:
				break;
			}
		}

		//位置移動更新後処理を行う
		protected override void OnPositionMoveUpdateAfter()
		{
			float	distance	= Mathf.CalcDistance(f_pmStart.x, f_pmStart.y, f_position.x, f_position.y);
			// This check comes before the hit scan, so the update that reaches 30 units deals no
			// damage.
			if(distance >= 30f)
			{
				Exit();
				return;
			}

			//攻撃した敵から経験値を得る
			int						mapChipNo	= GetMapChipNoOnPosition(Direction.Neutral, false);
			List<MapObject>			mapObjectList = f_targetStage.GetMapObjectListOnMapChip(mapChipNo, null, this);
			if(mapObjectList != null)
			{
				foreach(MapObject mapObject in mapObjectList)
				{
					if(CanAttack(mapObject) == true)
					{
						f_hit = true;

						int					attackPoint	= GetAttackPoint();
						// With the power-up flag set, the hit knocks back for double damage and
						// passes no attack time; for example, attack 6 deals 12. Otherwise the
						// target is damaged on the spot.
						if(Work.playData.IsFlagSet(Define.FLAG_HAMMER_POWER_UP_ENABLED) == true)
						{
							mapObject.DamageFrom(this, MapObject.DamageMode.KnockBack, attackPoint*2);
						}
						else
						{
							mapObject.DamageFrom(this, MapObject.DamageMode.OnSite, attackPoint, GetAttackTime());
						}

						f_targetStage.EntryMapChipEffect(MapChipEffect.Type.DamageAttack_1, f_position.x, f_position.y+12, 3900.1f, 30, true);
						UpProficiency();
					}
				}
			}

			//消える
			if(GetPhaseTime() >= 8)
			{
				Exit();
			}
		}

		//位置移動中止時処理を行う
		protected override void OnPositionMoveStop(int stopTime)
		{
		}

		//位置移動終了時処理を行う
		protected override void OnPositionMoveEnd()
		{
		}
	}
}
