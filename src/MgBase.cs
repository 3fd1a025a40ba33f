using UnityEngine;
using System.Collections.Generic;

namespace Evlelia
{

/// <summary>
/// The base of the minigames that scripts open: a menu screen that opens, is played by taps on
/// its buttons or by the pad (a cursor moved over the buttons, A to press, B to back out), ends
/// with a result and closes.
/// </summary>
public abstract class MgBase : Task
{
	/// <summary>
	/// Numbered as the scripts' MG_RESULT_ defines.
	/// </summary>
	public enum Result
	{
		None	= -1,
		Success	= 0,
		Failure	= 1,
		Cancel	= 2,
	}
	
	protected const int PHASE_IDLE		= 0;
	protected const int PHASE_OPEN		= 1;
	protected const int PHASE_PLAY		= 2;
	protected const int PHASE_RESULT	= 3;
	protected const int PHASE_CLOSE		= 4;
	
	private const string CURSOR_PARTS_NAME = "cursor";
	
	protected MenuSprite	f_sprite;
	protected Result		f_result			= Result.None;
	/// <summary>
	/// The buttons in the order that the pad walks them, row by row.
	/// </summary>
	protected string[]		f_buttonNames		= new string[0];
	protected int			f_buttonColumnNum	= 1;
	protected int			f_cursor;
	
	public override void OnAwake()
	{
		SetName( "MgBase" );
		CreateSprite();
	}
	
	public override void OnUpdate()
	{
		switch( GetPhase() ) {
		case PHASE_IDLE:	_Idle();	break;
		case PHASE_OPEN:	_Open();	break;
		case PHASE_PLAY:	_Play();	break;
		case PHASE_RESULT:	_Result();	break;
		case PHASE_CLOSE:	_Close();	break;
		}
	}
	
	public override void OnDestroy()
	{
		DeleteSprite();
	}
	
	protected abstract string GetPrefabName();
	
	protected virtual void CreateSprite()
	{
		if( f_sprite == null ) {
			f_sprite = graphic.AddMenuSprite( typeof( MenuSprite ) );
			f_sprite.SetName( GetName() + "_sprite" );
			f_sprite.SetData( GetPrefabName() );
			f_sprite.SetRenderTarget( Define.LAYER_UI, true );
			f_sprite.SetTextFilterMode( MenuSprite.TextFilterMode.Point );
			f_sprite.SetPosition( 0, 0, -3100f );
			f_sprite.SetScale( Screen.width * display.GetScreenScale(), Screen.height * display.GetScreenScale(), 1, "base" );
			f_sprite.DisableButton();
			f_sprite.Hide();
		}
	}
	
	protected virtual void DeleteSprite()
	{
		if( f_sprite != null ) {
			graphic.RemoveSprite( f_sprite );
			f_sprite = null;
		}
	}
	
	protected virtual void _Idle()
	{
	}
	
	protected virtual void _Open()
	{
		if( GetPhaseTime() == 0 ) {
			f_sprite.Show();
			f_sprite.PlayAnimation( "open" );
			f_sprite.SetDepth( 100, true );
			UpdateDisplay();
		}
		if( f_sprite.IsAnimating() == false ) {
			SetPhase( PHASE_PLAY );
		}
	}
	
	/// <summary>
	/// The game itself is played in the classes that derive from this one.
	/// </summary>
	protected virtual void _Play()
	{
		if( GetPhaseTime() == 0 ) {
			f_sprite.EnableButton();
			f_sprite.PlayAnimation( "wait" );
			UpdateCursor();
		}
	}
	
	protected virtual void _Result()
	{
		if( GetPhaseTime() == 0 ) {
			f_sprite.DisableButton();
			UpdateDisplay();
		}
	}
	
	protected virtual void _Close()
	{
		if( GetPhaseTime() == 0 ) {
			f_sprite.DisableButton();
			f_sprite.PlayAnimation( "close" );
		}
		if( f_sprite.IsAnimating() == false ) {
			f_sprite.Hide();
			SetPhase( PHASE_IDLE );
		}
	}
	
	protected virtual void UpdateDisplay()
	{
	}
	
	/// <summary>
	/// The button pressed this frame, by a tap or by A on the cursor, or -1. The pad's direction
	/// keys move the cursor; it stops at the edges.
	/// </summary>
	protected int GetDecidedButton()
	{
		for( int i = 0; i < f_buttonNames.Length; i++ ) {
			if( f_sprite.GetButtonStatus( f_buttonNames[i] ) == MenuSprite.ButtonStatus.Decided ) {
				f_cursor = i;
				UpdateCursor();
				return i;
			}
		}
		if( f_buttonNames.Length == 0 ) {
			return -1;
		}
		
		int cursor = f_cursor;
		if( input.joypad.IsButtonDown( Joypad.Button.Left ) && cursor % f_buttonColumnNum > 0 ) {
			cursor--;
		}
		if( input.joypad.IsButtonDown( Joypad.Button.Right ) && cursor % f_buttonColumnNum < f_buttonColumnNum - 1 ) {
			cursor++;
		}
		if( input.joypad.IsButtonDown( Joypad.Button.Up ) ) {
			cursor -= f_buttonColumnNum;
		}
		if( input.joypad.IsButtonDown( Joypad.Button.Down ) ) {
			cursor += f_buttonColumnNum;
		}
		if( cursor != f_cursor && cursor >= 0 && cursor < f_buttonNames.Length ) {
			sound.effect.Play( Define.SE_SELECTION, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
			f_cursor = cursor;
			UpdateCursor();
		}
		if( input.joypad.IsButtonDown( Joypad.Button.A ) ) {
			return f_cursor;
		}
		return -1;
	}
	
	protected bool IsCancelKeyDown()
	{
		return input.joypad.IsButtonDown( Joypad.Button.B );
	}
	
	/// <summary>
	/// The keyed entry of a lock, whose buttons are keyNum keys, then delete, enter and cancel.
	/// Delete takes the last key back, enter decides by IsEntryRight, cancel (or the pad's B)
	/// backs out, and a key adds its number plus keyBase while the entry is shorter than entryMax.
	/// </summary>
	protected void PlayEntry( List<int> entry, int keyNum, int keyBase, int entryMax )
	{
		if( IsCancelKeyDown() ) {
			sound.effect.Play( Define.SE_CANCEL, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
			Finish( Result.Cancel );
			return;
		}
		
		int button = GetDecidedButton();
		if( button < 0 ) {
			return;
		}
		if( button == keyNum ) {
			sound.effect.Play( Define.SE_CANCEL, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
			if( entry.Count > 0 ) {
				entry.RemoveAt( entry.Count - 1 );
			}
			UpdateDisplay();
		}
		else if( button == keyNum + 1 ) {
			sound.effect.Play( Define.SE_DECISION, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
			Finish( IsEntryRight() ? Result.Success : Result.Failure );
		}
		else if( button == keyNum + 2 ) {
			sound.effect.Play( Define.SE_CANCEL, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
			Finish( Result.Cancel );
		}
		else {
			sound.effect.Play( Define.SE_SELECTION, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
			if( entry.Count < entryMax ) {
				entry.Add( button + keyBase );
			}
			UpdateDisplay();
		}
	}
	
	protected virtual bool IsEntryRight()
	{
		return false;
	}
	
	protected void UpdateCursor()
	{
		if( f_cursor >= 0 && f_cursor < f_buttonNames.Length ) {
			f_sprite.SetPosition( f_sprite.GetPosition( f_buttonNames[f_cursor] ), CURSOR_PARTS_NAME );
		}
	}
	
	protected void Finish( Result result )
	{
		f_result = result;
		SetPhase( PHASE_RESULT );
	}
	
	/// <summary>
	/// Opens with no result yet.
	/// </summary>
	public virtual void Open()
	{
		f_result = Result.None;
		f_cursor = 0;
		SetPhase( PHASE_OPEN );
	}
	public void Close()
	{
		SetPhase( PHASE_CLOSE );
	}
	public bool IsOpened()
	{
		return GetPhase() == PHASE_PLAY || GetPhase() == PHASE_RESULT;
	}
	public bool IsClosed()
	{
		return GetPhase() == PHASE_IDLE;
	}
	public Result GetResult()
	{
		return f_result;
	}
}

}
