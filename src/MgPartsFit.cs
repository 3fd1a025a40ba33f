using UnityEngine;

namespace Evlelia
{

/// <summary>
/// The parts-fitting game: the script lays meat parts out on the screen, and each one is fitted
/// into its slot, by the script or by the player tapping it (or pressing A on it). It is done
/// when every part laid out has reached its slot.
/// </summary>
public class MgPartsFit : MgBase
{
	/// <summary>
	/// Numbered as the scripts' MG_PARTS_TYPE_ defines.
	/// </summary>
	public enum PartsType
	{
		None	= -1,
		Pork	= 0,
		Lamb,
		Chicken,
		Beef,
		Num,
	}
	
	private const int FIT_TIME = 20;
	
	/// <summary>
	/// Each part is also its own button.
	/// </summary>
	private static readonly string[] PartsNames = {
		"parts_pork",
		"parts_lamb",
		"parts_chicken",
		"parts_beef",
	};
	private static readonly string[] SlotNames = {
		"slot_pork",
		"slot_lamb",
		"slot_chicken",
		"slot_beef",
	};
	
	private bool[]		f_partsSet			= new bool[(int)PartsType.Num];
	private bool[]		f_partsFit			= new bool[(int)PartsType.Num];
	private Vector3[]	f_partsPositions	= new Vector3[(int)PartsType.Num];
	
	public override void OnAwake()
	{
		base.OnAwake();
		SetName( "MgPartsFit" );
		f_buttonNames = PartsNames;
		f_buttonColumnNum = PartsNames.Length;
	}
	
	protected override string GetPrefabName()
	{
		return "MenuPrefabs/Games/mg_parts_fit";
	}
	
	/// <summary>
	/// The parts start where the prefab puts them, hidden until they are set.
	/// </summary>
	protected override void CreateSprite()
	{
		base.CreateSprite();
		for( int i = 0; i < PartsNames.Length; i++ ) {
			f_partsPositions[i] = f_sprite.GetPosition( PartsNames[i] );
			f_sprite.Hide( PartsNames[i] );
		}
	}
	
	protected override void _Play()
	{
		base._Play();
		
		int button = GetDecidedButton();
		if( button >= 0 && f_partsSet[button] && !f_partsFit[button] ) {
			FitParts( (PartsType)button );
		}
	}
	
	private bool IsValid( PartsType type )
	{
		return type > PartsType.None && type < PartsType.Num;
	}
	
	/// <summary>
	/// Lays the part out in its starting place; an unknown type is not taken.
	/// </summary>
	public void SetParts( PartsType type )
	{
		if( !IsValid( type ) ) {
			return;
		}
		int no = (int)type;
		f_partsSet[no] = true;
		f_partsFit[no] = false;
		f_sprite.CancelMovePosition( PartsNames[no] );
		f_sprite.SetPosition( f_partsPositions[no], PartsNames[no] );
		f_sprite.Show( PartsNames[no] );
	}
	
	/// <summary>
	/// Takes the part off the screen.
	/// </summary>
	public void ResetParts( PartsType type )
	{
		if( !IsValid( type ) ) {
			return;
		}
		int no = (int)type;
		f_partsSet[no] = false;
		f_partsFit[no] = false;
		f_sprite.CancelMovePosition( PartsNames[no] );
		f_sprite.SetPosition( f_partsPositions[no], PartsNames[no] );
		f_sprite.Hide( PartsNames[no] );
	}
	
	/// <summary>
	/// Moves a part that is laid out into its slot.
	/// </summary>
	public void FitParts( PartsType type )
	{
		if( !IsValid( type ) || !f_partsSet[(int)type] || f_partsFit[(int)type] ) {
			return;
		}
		int no = (int)type;
		f_partsFit[no] = true;
		sound.effect.Play( Define.SE_DECISION, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
		f_sprite.MovePosition( f_sprite.GetPosition( SlotNames[no] ), FIT_TIME, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None, 0, PartsNames[no] );
	}
	
	/// <summary>
	/// True when some part is laid out and every one laid out sits in its slot.
	/// </summary>
	public bool IsPartsFit()
	{
		bool set = false;
		for( int i = 0; i < (int)PartsType.Num; i++ ) {
			if( f_partsSet[i] ) {
				set = true;
				if( !f_partsFit[i] || f_sprite.IsPositionMoving( PartsNames[i] ) ) {
					return false;
				}
			}
		}
		return set;
	}
}

}
