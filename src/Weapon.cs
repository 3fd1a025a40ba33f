/*
 * Base projectile for map weapons. SetType loads the stats and prefab for a weapon kind and clamps
 * the proficiency settings. Shot places the weapon at its start and moves it toward its end. Each
 * movement update reveals the body once it is 12 units out and damages attackable objects on its
 * map chip. Movement stops on a hit when f_quitAfterAttack is set, or on an unmovable or closed
 * chip. The weapon exits when it leaves the screen, when movement stops or when movement ends.
 * Subclasses change this through the virtual hooks and the f_target and f_quitAfterAttack fields.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Evlelia
{
	public class Weapon : MapObject
	{
		/// <summary>
		/// Indexed by (int)Type: there are 13 entries, one for each value from None to Web, and
		/// some kinds share a prefab.
		/// </summary>
		private static string[] PrefabNames = {
			"weapon_00",
			"weapon_01",
			"weapon_01",
			"weapon_02",
			"weapon_03",
			"weapon_04",
			"weapon_05",
			"weapon_06",
			"weapon_07",
			"weapon_08",
			"weapon_08",
			"weapon_09",
			"weapon_10",
		};
		
		/// <summary>
		/// Chooses which kinds of MapObject CanAttack accepts.
		/// </summary>
		protected enum Target
		{
			Enemy,
			Character,
			All,
			
			Num,
		}
		
		public enum Type
		{
			None,
			
			Hammer,
			WaterGun,
			ShotGun,
			GrenadeGun_1,
			GrenadeGun_2,
			GrenadeGun_3,
			MagnumGun,
			Flamethrower,
			RocketLauncher,
			InfiniteRocketLauncher,
			Vomit,
			Web,
			
			Num,
		}
		
		private const string PREFAB_DIRECTORY_NAME = "SpritePrefabs/Weapons/";
		
		protected Weapon.Type f_type = Type.None;
		protected Target f_target = Target.Enemy;
		
		protected bool f_hit = false;
		
		/// <summary>
		/// The divisor in GetAttackPoint: the number of proficiency points needed per percent of
		/// attack.
		/// </summary>
		protected int f_proficiencyPoint = 0;
		protected int f_proficiencyMin = 0;
		protected int f_proficiencyMax = 100;
		
		protected bool f_quitAfterAttack = true;
		
		public Weapon()
		{
		}
		
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("Weapon");
			
			SetSize(24, 24, 24);
			DisableHit();
			
			SetPositionOffset(0, 12, 0, Parts.Body);
		}
		
		protected override void UpdateImage(Parts parts)
		{
			switch(parts){
			case Parts.Body:
				f_sprites[(int)Parts.Body].PlayAnimation("wait_r");
				break;
			case Parts.Shadow:
				break;
			}
		}
		
		public override void SetAction(Action action, bool forced = false)
		{
			UpdateImage();
		}
		
		protected override void OnPositionMoveStart()
		{
			base.OnPositionMoveStart();
			float rotate = Mathf.CalcAngle(f_pmStart.x, f_pmStart.y, f_pmEnd.x, f_pmEnd.y);
			f_sprites[(int)Parts.Body].SetRotation(0, 0, rotate);
			// Hides the weapon and runs one update at once, so an object on the starting chip is
			// hit on the launch tick.
			f_pmEndEnabled = false;
			Hide();
			OnPositionMoveUpdateAfter();
		}
		
		protected override void OnPositionMoveUpdateBefore()
		{
		}
		
		protected override void OnPositionMoveUpdateAfter()
		{
			float dis = Mathf.CalcDistance(f_pmStart.x, f_pmStart.y, f_position.x, f_position.y);
			if(IsShown(Parts.Body) == false && dis >= 12){
				Show(Parts.Body);
			}
			
			int mcno = GetMapChipNoOnPosition(Direction.Neutral, false);
			List<MapObject> mapObjectList = f_targetStage.GetMapObjectListOnMapChip(mcno, null, this);
			
			if(mapObjectList != null){
				f_hit = false;
				foreach(MapObject mapObject in mapObjectList){
					if(CanAttack(mapObject)){
						mapObject.DamageFrom(this, DamageMode.OnSite, GetAttackPoint(), GetAttackTime());
						f_hit = true;
						OnWeaponHit(mapObject);
					}
				}
				
				// Zeroing the vector stops the movement. The return skips the wall and screen
				// checks.
				if(f_quitAfterAttack && f_hit){
					f_pmVector.x = 0;
					f_pmVector.y = 0;
					f_pmVector.z = 0;
					return;
				}
			}
			
			MapChip mapChip = f_targetStage.GetMapChip(mcno, Stage.Layer.FloorAndWall);
			if(mapChip != null){
				if(mapChip.movableDirection == MapChip.MovableDirection.Unmovable || mapChip.closed){
					f_pmVector.x = 0;
					f_pmVector.y = 0;
					f_pmVector.z = 0;
					return;
				}
			}
			
			if(IsInScreen() == false){
				Exit();
			}
		}
		
		protected override void OnPositionMoveStop(int stopTime)
		{
			Exit();
		}
		
		protected override void OnPositionMoveEnd()
		{
			Exit();
		}
		
		protected virtual void OnWeaponHit(MapObject mapObject)
		{
		}
		
		public void SetType(Type type)
		{
			// Setting the same type again does nothing.
			if(f_type != type){
				SetName("Weapon - " + type);
				
				f_type = type;
				
				WeaponInfo wi = Data.GetWeaponInfoBySerialNo((int)f_type);
				
				if(wi != null){
					f_proficiencyPoint = wi.proficiencyPoint;
					f_proficiencyMax = wi.proficiencyMax;
					f_proficiencyMin = wi.proficiencyMin;
				}else{
					// Without weapon info, min and max are both 100, so the attack stays fixed at
					// 100 percent.
					f_proficiencyPoint = 1;
					f_proficiencyMax = 100;
					f_proficiencyMin = 100;
				}
				
				// Keeping the point at 1 or more prevents division by zero in GetAttackPoint.
				if(f_proficiencyPoint <= 0){
					f_proficiencyPoint = 1;
				}
				if(f_proficiencyMin < 0){
					f_proficiencyMin = 0;
				}
				if(f_proficiencyMax < f_proficiencyMin){
					f_proficiencyMax = f_proficiencyMin;
				}
				
				SetPartsPrefab(Parts.Body,  PREFAB_DIRECTORY_NAME + PrefabNames[(int)f_type]);
				SetPartsPrefab(Parts.Shadow, "SpritePrefabs/Enemies/enemy_shadow");
				
				if(wi != null){
					f_originalAttackPoint = wi.power;
					f_attackPoint = f_originalAttackPoint;
					
					// The info speed is scaled by 0.01 and capped at 10; for example, 1500 gives
					// 15, which is cut to 10.
					f_originalMoveSpeed = (float)wi.speed * 0.01f;
					if(f_originalMoveSpeed >= 10){
						f_originalMoveSpeed = 10;
					}
					f_moveSpeed = f_originalMoveSpeed;
					
					f_attackTimeLag = wi.shotLagTime;
					f_attackTime = wi.durationTime;
				}
				
				Hide(Parts.Shadow);
				
				SetPhase(PHASE_PREFAB_LOAD);
			}
		}
		
		public Type GetType()
		{
			return f_type;
		}
		
		public void Shot(Vector3 startPosition, Vector3 endPosition)
		{
			startPosition.z = Define.Z_WEAPON;
			endPosition.z = Define.Z_WEAPON;
			
			SetPosition(startPosition);
			MovePosition(endPosition);
			
			SetDirection(GetDirectionTargetPosition(endPosition), false);
		}
		
		public void Shot(int startMapChipNo, int endMapChipNo)
		{
			// The end chip is converted first, so the weapon is left at the start position when
			// Shot runs.
			SetPositionByMapChipNo(endMapChipNo);
			Vector3 endPosition = GetPosition();
			
			SetPositionByMapChipNo(startMapChipNo);
			Vector3 startPosition = GetPosition();
			
			Shot(startPosition, endPosition);
		}
		
		public override bool CanAttack(MapObject mapObject)
		{
			if(mapObject != null && mapObject.IsHitEnabled()){
				// The target must be hit-enabled and in a wait/move, damage or attack state.
				if(mapObject.IsWaitAndMove() || mapObject.IsDamage() || mapObject.IsAttack()){
					switch(f_target){
					case Target.Enemy:
						if(mapObject is Enemy){
							return true;
						}
						break;
					case Target.Character:
						if(mapObject is Character){
							return true;
						}
						break;
					case Target.All:
						return true;
					}
				}
			}
			
			return false;
		}
		
		public override int GetAttackPoint()
		{
			switch(f_type){
			case Type.Hammer:
			case Type.WaterGun:
			case Type.ShotGun:
			case Type.GrenadeGun_1:
			case Type.GrenadeGun_2:
			case Type.GrenadeGun_3:
			case Type.MagnumGun:
			case Type.Flamethrower:
				// For these kinds, percentage = min + proficiency / point, capped at max. For
				// example, proficiency 250, point 5 and min 50 give 100 percent; integer division
				// then truncates the result.
				int proficiency = Work.playData.weaponProficiencies[(int)f_type];
				int percentage = f_proficiencyMin + (int)(((float)proficiency / (float)f_proficiencyPoint));
				if(percentage > f_proficiencyMax){
					percentage = f_proficiencyMax;
				}
				return f_attackPoint * percentage / 100;
			}
			return f_attackPoint;
		}
		
		protected virtual void UpProficiency()
		{
			Work.playData.weaponProficiencies[(int)f_type]++;
			// Capped at 99999.
			if(Work.playData.weaponProficiencies[(int)f_type] >= 99999){
				Work.playData.weaponProficiencies[(int)f_type] = 99999;
			}
		}
	}
}
