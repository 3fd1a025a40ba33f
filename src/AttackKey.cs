using UnityEngine;

namespace Evlelia
{

/// <summary>
/// The on-screen attack button. Entered as Normal it stays shown where it is put; entered as
/// Attack it flashes pressed for a moment and then goes back to what it was, shown as Normal or
/// hidden.
/// </summary>
public class AttackKey : Task
{
	public enum Type
	{
		Normal,
		Attack,
	}
	
	private const int	ATTACK_TIME		= 10;
	private const float	POSITION_Z		= -800.0f;
	
	private static readonly string[] AnimationNames = { "normal", "attack" };
	
	private StillSprite	f_sprite;
	private Vector3		f_position		= new Vector3( 0, 0, POSITION_Z );
	private bool		f_normalShown;
	private int			f_attackTime;
	private bool		f_shown;
	
	public override void OnAwake()
	{
		SetName( "AttackKey" );
		SetPauseGroup( Task.PauseGroup.I, false );
		CreateSprite();
	}
	
	public override void OnUpdate()
	{
		if( f_attackTime > 0 ) {
			if( --f_attackTime == 0 ) {
				if( f_normalShown ) {
					UpdateImage();
				} else {
					Hide();
				}
			}
		}
	}
	
	public override void OnDestroy()
	{
		DeleteSprite();
	}
	
	public void Entry( float x, float y, Type type )
	{
		f_position.x = x;
		f_position.y = y;
		f_sprite.SetPosition( f_position.x, f_position.y, f_position.z );
		if( type == Type.Attack ) {
			f_attackTime = ATTACK_TIME;
		} else {
			f_normalShown = true;
		}
		UpdateImage();
		Show();
	}
	public void Entry( Vector2 position, Type type )
	{
		Entry( position.x, position.y, type );
	}
	
	public Vector3 GetPosition()
	{
		return f_position;
	}
	
	public void Show()
	{
		f_shown = true;
		f_sprite.Show();
	}
	/// <summary>
	/// Also ends a flash and forgets the Normal entry.
	/// </summary>
	public void Hide()
	{
		f_shown = false;
		f_normalShown = false;
		f_attackTime = 0;
		f_sprite.Hide();
	}
	public bool IsShown()
	{
		return f_shown;
	}
	
	private void UpdateImage()
	{
		// Entry comes every frame in the fixed layouts, so a running animation is not restarted.
		string animationName = AnimationNames[(int)( ( f_attackTime > 0 ) ? Type.Attack : Type.Normal )];
		if( f_sprite.GetAnimationName() != animationName ) {
			f_sprite.PlayAnimation( animationName );
		}
	}
	
	private void CreateSprite()
	{
		if( f_sprite == null ) {
			f_sprite = graphic.AddSprite( typeof( StillSprite ) ) as StillSprite;
			f_sprite.SetRenderTarget( Sprite.RenderTarget.FieldFront );
			f_sprite.SetName( "AttackKey_StillSprite" );
			f_sprite.SetData( "SpritePrefabs/Systems/attack_key" );
			f_sprite.SetPosition( f_position.x, f_position.y, f_position.z );
			f_sprite.Hide();
		}
	}
	
	private void DeleteSprite()
	{
		if( f_sprite != null ) {
			graphic.RemoveSprite( f_sprite );
			f_sprite = null;
		}
	}
}

}
