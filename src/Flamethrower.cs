/*
 * Short-range flame burst. At move start it hides itself and plays a sound. On each update it
 * shows and fades the body once it is 24 units from its start, almost stops its motion there, and
 * damages every attackable object on its current map chip. It exits once the phase has lasted 30
 * ticks.
 */
using System;
using System.Collections.Generic;

namespace Evlelia
{
	public class Flamethrower : Weapon
	{
		//方向毎のアニメーション名
		private static string[]	AnimationNames = new string[]{"wait_b", "wait_f", "wait_l", "wait_r"};

		//火炎放射器タスクを作る
		public Flamethrower()
		{
		}

		//初期化処理を行う
		public override void OnAwake()
		{
			base.OnAwake();

			SetName("Flamethrower");
			SetType(Weapon.Type.Flamethrower);

			SetMoveSpeed(8f);

			SetPositionOffset(0f, 14f, 0f, MapObject.Parts.Body);
		}

		//位置移動開始時処理を行う
		protected override void OnPositionMoveStart()
		{
			// OnPositionMoveStop and OnPositionMoveEnd are empty here, so the only Exit call in
			// this class is the phase-time check in OnPositionMoveUpdateAfter.
			f_pmEndEnabled	= false;
			Hide();

			PlaySound(74, 1f, Sound.Effect.Channel.Error);
		}

		//イメージ更新処理を行う
		protected override void UpdateImage(MapObject.Parts parts)
		{
			switch(parts)
			{
			case MapObject.Parts.Body:
				f_sprites[(int)MapObject.Parts.Body].PlayAnimation(AnimationNames[(int)f_direction], 0);
				break;
			case MapObject.Parts.Shadow:
				break;
			}
		}

		//位置移動更新後処理を行う
		protected override void OnPositionMoveUpdateAfter()
		{
			float		distance	= Mathf.CalcDistance(f_pmStart.x, f_pmStart.y, f_position.x, f_position.y);
			if(IsShown(MapObject.Parts.Body) == false)
			{
				if(distance >= 24f)
				{
					Show(MapObject.Parts.Body);
				}

				// This is issued on every update while the body is hidden, including the update
				// that shows it; after that it is not issued again.
				f_sprites[(int)MapObject.Parts.Body].MoveAlpha(0f, 30);
			}

			if(distance >= 24f)
			{
				// Scaling by 0.005 on every update all but halts the burst: a speed of 8 becomes
				// 0.04, then 0.0002.
				f_pmVector.x *= 0.005f;
				f_pmVector.y *= 0.005f;
				f_pmVector.z *= 0.005f;
			}

			//攻撃した敵から経験値を得る
			int						mapChipNo	= GetMapChipNoOnPosition(Direction.Neutral, false);
			List<MapObject>			mapObjectList = f_targetStage.GetMapObjectListOnMapChip(mapChipNo, null, this);
			if(mapObjectList != null)
			{
				// Reset on every update, so the effect and the proficiency gain below reflect only
				// this update's hits.
				f_hit							= false;

				foreach(MapObject mapObject in mapObjectList)
				{
					if(CanAttack(mapObject) == true)
					{
						mapObject.DamageFrom(this, MapObject.DamageMode.OnSite, GetAttackPoint(), GetAttackTime());
						f_hit	= true;
					}
				}

				if(f_hit == true)
				{
					f_targetStage.EntryMapChipEffect(MapChipEffect.Type.DamageAttack_6, f_position.x, f_position.y+12, 3900.1f, 30, true);
					UpProficiency();
				}
			}

			//消える
			if(GetPhaseTime() >= 30)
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
