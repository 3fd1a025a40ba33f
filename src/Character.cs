using UnityEngine;

namespace Evlelia
{

/// <summary>
/// A person on the map: the player, the party members and the people met on the way. The type
/// picks the row of the character sheet that gives the prefab, the life and the footsteps.
/// </summary>
public class Character : MapObject
{
	/// <summary>
	/// Numbered as the scripts' CHARACTER_ defines and as the serial numbers of the sheet. Null
	/// is the empty party slot, the same value as None.
	/// </summary>
	public enum Type
	{
		None		= 0,
		Bakabon,
		Ahona,
		Ahoya,
		Bakatsura,
		Nakajii,
		Hinmitsu,
		Papa,
		Mama,
		Hajime,
		Uguisu,
		Fushigi,
		Marune,
		Sankaku,
		Kakugari,
		Nagai,
		Minimatsu,
		Gyoza,
		Ramen,
		Rerere,
		Koinu,
		Omawari,
		Shitsuji,
		KoinuSwim,
		Num,
		Null		= None,
	}
	
	/// <summary>
	/// The order of StatusView's condition images.
	/// </summary>
	public enum Condition
	{
		Fine,
		Normal,
		Caution,
		Danger,
		Poison,
	}
	
	private const string PREFAB_DIRECTORY_NAME	= "SpritePrefabs/Characters/";
	private const string SHADOW_PREFAB_NAME		= "character_shadow";
	private const string GAUGE_PREFAB_NAME		= "SpritePrefabs/Systems/lifegauge";
	
	private const int SAVE_PARAM_TYPE			= 0;
	private const int SAVE_PARAM_LIFE_POINT		= 1;
	private const int SAVE_PARAM_POISONED		= 2;
	private const int SAVE_PARAM_NUM			= 16;
	
	private Type	f_type						= Type.None;
	private bool	f_footStepSoundEnabled		= false;
	private int[]	f_footStepSoundNos			= { Data.SOUND_NO_UNSET, Data.SOUND_NO_UNSET };
	private int		f_footStepCount;
	
	public override void OnAwake()
	{
		base.OnAwake();
		SetName( "Character" );
	}
	
	/// <summary>
	/// Loads the row of the type: its prefab, its life (full) and its footsteps. The character is
	/// busy until the prefabs are loaded.
	/// </summary>
	public void SetType( Type type )
	{
		if( f_type == type ) {
			return;
		}
		f_type = type;
		SetName( "Character - " + type );
		
		CharacterInfo characterInfo = Data.GetCharacterInfoBySerialNo( (int)type );
		if( characterInfo != null ) {
			SetPartsPrefab( Parts.Body, PREFAB_DIRECTORY_NAME + characterInfo.prefabName );
			f_lifePointMax = characterInfo.lifePoint;
			f_lifePoint = f_lifePointMax;
			f_footStepSoundNos[0] = characterInfo.footstepsSoundNo1;
			f_footStepSoundNos[1] = characterInfo.footstepsSoundNo2;
		}
		SetPartsPrefab( Parts.Shadow, PREFAB_DIRECTORY_NAME + SHADOW_PREFAB_NAME );
		SetPartsPrefab( Parts.Gauge, GAUGE_PREFAB_NAME );
		
		SetPhase( PHASE_PREFAB_LOAD, false );
	}
	public new Type GetType()
	{
		return f_type;
	}
	
	/// <summary>
	/// Poison comes first; otherwise the quarter of the life that is left.
	/// </summary>
	public Condition GetCondition()
	{
		if( f_poisoned ) {
			return Condition.Poison;
		}
		if( f_lifePoint * 4 > f_lifePointMax * 3 ) {
			return Condition.Fine;
		}
		if( f_lifePoint * 4 > f_lifePointMax * 2 ) {
			return Condition.Normal;
		}
		if( f_lifePoint * 4 > f_lifePointMax ) {
			return Condition.Caution;
		}
		return Condition.Danger;
	}
	
	/// <summary>
	/// level 0 to 1; 0 takes the mask off the body.
	/// </summary>
	public void SetMaskLevel( float level )
	{
		BKStillSprite sprite = f_sprites[(int)Parts.Body] as BKStillSprite;
		if( sprite != null ) {
			if( level > 0 ) {
				sprite.EnableMask();
			} else {
				sprite.DisableMask();
			}
			sprite.SetMaskLevel( level );
		}
	}
	
	public void EnableFootStepSound()
	{
		f_footStepSoundEnabled = true;
	}
	public void DisableFootStepSound()
	{
		f_footStepSoundEnabled = false;
	}
	
	public override int[] GetSaveParam()
	{
		int[] saveParam = new int[SAVE_PARAM_NUM];
		saveParam[SAVE_PARAM_TYPE]			= (int)f_type;
		saveParam[SAVE_PARAM_LIFE_POINT]	= f_lifePoint;
		saveParam[SAVE_PARAM_POISONED]		= f_poisoned ? 1 : 0;
		return saveParam;
	}
	/// <summary>
	/// Brings back the life and the poison that the character had when it left the last map.
	/// </summary>
	public override void SetSaveParam( int[] saveParam )
	{
		if( saveParam != null && saveParam.Length == SAVE_PARAM_NUM && saveParam[SAVE_PARAM_TYPE] == (int)f_type ) {
			SetLifePoint( saveParam[SAVE_PARAM_LIFE_POINT] );
			f_poisoned = saveParam[SAVE_PARAM_POISONED] != 0;
		}
	}
	
	/// <summary>
	/// The body sprite can take a mask (SetMaskLevel).
	/// </summary>
	protected override void CreateSprite()
	{
		if( f_sprites == null ) {
			f_sprites = new StillSprite[3];
			for( int i=0; i<f_sprites.Length; i++ ) {
				f_sprites[i] = graphic.AddSprite( typeof( BKStillSprite ), null ) as StillSprite;
				f_sprites[i].SetRenderTarget( 8, true );
				f_sprites[i].SetName( GetName() + "_StillSprite_" + i );
			}
		}
		CreateFeelingSprite();
	}
	
	protected override void OnPositionMapChipChanged( int mapChipNo, bool moving )
	{
		if( f_targetStage == null ) {
			return;
		}
		EntryMapChipEffect();
		if( moving && IsInScreen() ) {
			EntryMapChipSound();
			if( f_footStepSoundEnabled ) {
				int soundNo = f_footStepSoundNos[f_footStepCount++ % 2];
				if( soundNo != Data.SOUND_NO_UNSET ) {
					PlaySound( soundNo, 1.0f, Sound.Effect.Channel.Error );
				}
			}
		}
	}
	
	protected override void OnDamageStart( MapObject attackerMapObject, MapObject.DamageMode damageMode, int damagePoint )
	{
		base.OnDamageStart( attackerMapObject, damageMode, damagePoint );
		
		SetAction( Action.Damage, true );
		AddLifePoint( -damagePoint );
		
		// Knocked one chip away in the attacker's direction, keeping its own facing.
		if( damageMode == DamageMode.KnockBack && f_knockBackEnabled && attackerMapObject != null && f_targetStage != null ) {
			f_moveSpeed = 8f;
			Direction direction = GetDirection();
			MovePositionByDirection( attackerMapObject.GetDirection(), false );
			SetDirection( direction );
		}
	}
	protected override void OnDamageEnd()
	{
		base.OnDamageEnd();
		if( f_lifePoint > 0 ) {
			SetAction( Action.Wait );
		}
	}
	
	/// <summary>
	/// Strikes or shoots with the equipped weapon at the target, or straight ahead without one.
	/// An empty gun is loaded from the bag instead, and the next attack shoots.
	/// </summary>
	public override bool AttackTo( MapObject targetMapObject, DamageMode damageMode=DamageMode.OnSite )
	{
		int itemType = Work.game.GetEquippedItemType();
		if( itemType == 0 || !IsWaitAndMove() ) {
			return false;
		}
		if( !Work.game.CanEquippedItemShot() ) {
			return Work.game.ReloadEquippedItem();
		}
		base.AttackTo( targetMapObject, damageMode );
		SetDirection( targetMapObject );
		f_attackItemType = itemType;
		f_attackEnabled = true;
		return true;
	}
	protected override void OnWeaponShot( MapObject targetMapObject, int attackItemType )
	{
		Vector3 start = GetPosition();
		Vector3 end = start;
		if( targetMapObject != null ) {
			end = targetMapObject.GetPosition();
		} else {
			// Eight chips ahead; the map's y grows upward.
			switch( f_direction ) {
			case Direction.Up:		end.y += 192;	break;
			case Direction.Down:	end.y -= 192;	break;
			case Direction.Left:	end.x -= 192;	break;
			case Direction.Right:	end.x += 192;	break;
			}
		}
		Work.game.ShotWeapon( attackItemType, start, end );
		Work.game.ConsumeEquippedItem();
	}
	/// <summary>
	/// Any live enemy on the screen can be locked as the target.
	/// </summary>
	public override bool CanAttack( MapObject mapObject )
	{
		return mapObject is Enemy && mapObject.IsHitEnabled() && !mapObject.IsDead() && mapObject.IsInScreen();
	}
	
	/// <summary>
	/// Poison takes one point at a time and leaves the last one.
	/// </summary>
	protected override void OnPoisonDamage()
	{
		if( f_lifePoint > 1 ) {
			AddLifePoint( -1 );
		}
	}
	
	protected override void OnDeadStart()
	{
		SetAction( Action.Dead_1 );
		CancelMovePosition();
	}
	protected override void OnDeadEnd()
	{
		if( f_action != Action.Dead_2 ) {
			SetAction( Action.Dead_2 );
		}
	}
}

}
