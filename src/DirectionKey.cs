using UnityEngine;

namespace Evlelia
{

/// <summary>
/// The on-screen direction pad that follows the finger or stays put, lit in the direction that
/// the player is pressing.
/// </summary>
public class DirectionKey : Task
{
	/// <summary>
	/// Indexed by Direction; Neutral (-1) shows the pad with nothing pressed.
	/// </summary>
	private static readonly string[] AnimationNames = { "up", "down", "left", "right" };
	private const string NEUTRAL_ANIMATION_NAME = "neutral";
	
	private StillSprite	f_sprite;
	private Vector3		f_position		= new Vector3();
	private Direction	f_direction		= Direction.Neutral;
	private bool		f_shown;
	
	public override void OnAwake()
	{
		SetName( "DirectionKey" );
		SetPauseGroup( Task.PauseGroup.I, false );
		CreateSprite();
		UpdateImage();
	}
	
	public override void OnDestroy()
	{
		DeleteSprite();
	}
	
	public void SetPosition( float x, float y, float z )
	{
		f_position.x = x;
		f_position.y = y;
		f_position.z = z;
		f_sprite.SetPosition( x, y, z );
	}
	public Vector3 GetPosition()
	{
		return f_position;
	}
	
	/// <summary>
	/// Only the four straight directions light a key; any other shows the pad at rest.
	/// </summary>
	public void SetDirection( Direction direction )
	{
		if( direction < Direction.Neutral || direction > Direction.Right ) {
			direction = Direction.Neutral;
		}
		if( f_direction != direction ) {
			f_direction = direction;
			UpdateImage();
		}
	}
	
	public void Show()
	{
		f_shown = true;
		f_sprite.Show();
	}
	public void Hide()
	{
		f_shown = false;
		f_sprite.Hide();
	}
	public bool IsShown()
	{
		return f_shown;
	}
	
	private void UpdateImage()
	{
		f_sprite.PlayAnimation( ( f_direction == Direction.Neutral ) ? NEUTRAL_ANIMATION_NAME : AnimationNames[(int)f_direction] );
	}
	
	private void CreateSprite()
	{
		if( f_sprite == null ) {
			f_sprite = graphic.AddSprite( typeof( StillSprite ) ) as StillSprite;
			f_sprite.SetRenderTarget( Sprite.RenderTarget.FieldFront );
			f_sprite.SetName( "DirectionKey_StillSprite" );
			f_sprite.SetData( "SpritePrefabs/Systems/direction_key" );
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
