/*
 * Base class for dialogs run as a phase-driven task. Open moves the dialog from idle through an
 * opening animation into menu selection, where each tick scans the buttons and records any that
 * report Decided. Close plays the closing animation, hides the sprite and returns to idle.
 * Message, title and button labels are held in fields and pushed to the sprite by UpdateText only
 * when a phase starts. Subclasses override the phase handlers and sprite hooks to change the
 * behaviour.
 */
using UnityEngine;

namespace Evlelia{
public abstract class Dialog : Task{

	/// <summary>
	/// The values OK through Shop index both name tables below, so the enum order must match the
	/// array order. Num sizes f_menuLabels, and None means no choice.
	/// </summary>
	public enum Menu{
		None	= -1,

		OK,
		Yes,
		No,
		Cancel,
		A,
		B,
		C,
		D,

		Shop,

		Num,
	}

	protected const int PHASE_IDLE	= 0;

	protected const int PHASE_OPEN			= 1;
	protected const int PHASE_MENU_SELECT	= 2;
	protected const int PHASE_MENU_DECIDE	= 3;
	protected const int PHASE_CLOSE			= 4;

	/// <summary>
	/// Text part for each Menu value, in enum order; Cancel maps to text_close, and UpdateText
	/// walks the whole array.
	/// </summary>
	protected static string[] MenuTextNames = new string[]{
		"text_ok",
		"text_yes",
		"text_no",
		"text_close",


		"text_1",
		"text_2",
		"text_3",
		"text_4",

		"text_shop"
	};

	/// <summary>
	/// Button part for each Menu value, in the same order as MenuTextNames. _MenuSelect and the
	/// menu show, hide and position calls index it by the enum.
	/// </summary>
	private static string[] MenuButtonNames = new string[]{
		"button_ok",
		"button_yes",
		"button_no",
		"button_close",


		"button_1",
		"button_2",
		"button_3",
		"button_4",

		"button_shop"
	};



	protected MenuSprite f_sprite;							// 2D画像

	protected bool f_menuDecided;

	protected Vector3 f_position = new Vector3();

	protected Vector3 f_baseScale = new Vector3();

	protected Menu f_selectedMenu = Menu.None;

	protected int f_renderTarget = 10;

	protected string f_message = string.Empty;

	protected string f_title = string.Empty;

	protected string[] f_menuLabels = new string[(int)Menu.Num];

	// -------------------------------------------------------
	protected Dialog()
	{
	}

	// -------------------------------------------------------
	public override void OnAwake()
	{
		SetName( "Dialog" );
		SetPauseGroup( PauseGroup.D, false );

		// ラベルを初期化
		for( int i = 0; i < f_menuLabels.Length; ++i ){
			f_menuLabels[i] = string.Empty;
		}

		// Full-screen size computed once here and reapplied to the base part on every
		// PlayAnimation call.
		f_baseScale.x = Screen.width * display.GetScreenScale();
		f_baseScale.y = Screen.height * display.GetScreenScale();
		f_baseScale.z = 1f;

		CreateSprite();
	}

	// -------------------------------------------------------
	public override void OnStart(){
	}

	// -------------------------------------------------------
	public override void OnUpdate(){
		switch(GetPhase()){
		case PHASE_IDLE:
			_Idle();
			break;

		case PHASE_OPEN:
			_Open();
			break;

		case PHASE_MENU_SELECT:
			_MenuSelect();
			break;

		case PHASE_MENU_DECIDE:
			_MenuDecide();
			break;

		case PHASE_CLOSE:
			_Close();
			break;
		}//switch;
	}

	// -------------------------------------------------------
	public override void OnDestroy(){
		DeleteSprite();
	}

	// -------------------------------------------------------
	protected virtual void CreateSprite(){
		if( f_sprite == null ){
			f_sprite = (MenuSprite)graphic.AddMenuSprite( typeof(MenuSprite) );
			f_sprite.SetName( "Dialog_sprite" );
			f_sprite.SetRenderTarget( 10, true );
			f_sprite.SetTextFilterMode( MenuSprite.TextFilterMode.Point );
			f_sprite.SetPosition( 0, 0, Define.Z_DIALOG );
			f_sprite.Hide();
		}
	}

	// -------------------------------------------------------
	protected virtual void DeleteSprite(){
		if( f_sprite != null ){
			graphic.RemoveSprite( f_sprite );
			f_sprite = null;
		}
	}

	// -------------------------------------------------------
	protected virtual void _Idle(){
	}

	// -------------------------------------------------------
	protected virtual void _Open(){
		// The first tick shows the sprite and starts the open animation; every tick after that
		// waits for the animation to end.
		if( GetPhaseTime() == 0 ){
			f_sprite.Show();
			f_sprite.SetRenderTarget( f_renderTarget, true );
			PlayAnimation( "open" );
			UpdateText();
		}

		if( f_sprite.IsAnimating() == false ){
			SetPhase( PHASE_MENU_SELECT );
		}
	}

	// -------------------------------------------------------
	protected virtual void _MenuSelect(){
		if( GetPhaseTime() == 0 ){
			f_selectedMenu = Menu.None;
			f_menuDecided = false;

			f_sprite.EnableButton();

			PlayAnimation( "wait" );
			UpdateText();
		}

		// There is no break, so if several buttons report Decided in one tick, the highest Menu
		// value wins. Moving on to PHASE_MENU_DECIDE is left to the caller or a subclass.
		for( int i = 0; i < (int)Menu.Num; ++i ){
			if( f_sprite.GetButtonStatus( MenuButtonNames[i] ) == MenuSprite.ButtonStatus.Decided ){
				f_selectedMenu = (Menu)i;
			}
		}
	}

	// -------------------------------------------------------
	protected virtual void _MenuDecide(){
		if( GetPhaseTime() == 0 ){
			f_sprite.DisableButton();
		}

		// Buttons are disabled on the first tick, and f_menuDecided turns true once the phase time
		// reaches 2; IsMenuDecided reports it.
		if( GetPhaseTime() >= 2 ){
			f_menuDecided = true;
		}

	}

	// -------------------------------------------------------
	protected virtual void _Close(){
		if( GetPhaseTime() == 0 ){
			PlayAnimation( "close" );
			UpdateText();
		}

		// Once the close animation ends, the sprite is hidden and the phase returns to idle, which
		// IsClosed reports.
		if( f_sprite.IsAnimating() == false ){
			f_sprite.Hide();
			SetPhase( PHASE_IDLE );
		}
	}





	// ダイアログを開く
	public void Open( int renderTarget = 10 ){
		f_renderTarget = renderTarget;
		SetPhase( PHASE_OPEN );
	}

	// ダイアログを閉じる
	public void Close( ){
		SetPhase( PHASE_CLOSE );
	}


	// ダイアログを開く途中かを返す
	public bool IsOpening()
	{
		return GetPhase() == PHASE_OPEN;
	}

	// ダイアログを開き終わったかを返す
	public bool IsOpened()
	{
		return GetPhase() == PHASE_MENU_SELECT || GetPhase() == PHASE_MENU_DECIDE;
	}

	// ダイアログを閉じる途中かを返す
	public bool IsClosing()
	{
		return GetPhase() == PHASE_CLOSE;
	}

	// ダイアログを閉じ終わったかを返す
	public bool IsClosed()
	{
		return GetPhase() == PHASE_IDLE;
	}




	public bool IsMenuDecided(){
		return f_menuDecided;
	}

	public Menu GetSelectedMenu(){
		return f_selectedMenu;
	}

	/// <summary>
	/// Clears the choice and returns to selection, whose first tick re-enables the buttons and
	/// replays the wait animation.
	/// </summary>
	public void ResetSelectedMenu()
	{
		f_menuDecided = false;
		f_selectedMenu = Menu.None;
		SetPhase( PHASE_MENU_SELECT );
	}

	// 表示位置を設定する
	public void SetPosition( float x, float y, float z ){
		f_sprite.SetPosition( x, y, z );
	}

	// 表示位置を設定する
	public void SetPosition( Vector3 position ){
		SetPosition( position.x, position.y, position.z );
	}

	/// <summary>
	/// The label is only stored here. The sprite shows it at the next UpdateText, which runs on the
	/// first tick of the open, select and close phases.
	/// </summary>
	public virtual void SetMenuLabel( Menu menu, string label ){
		f_menuLabels[(int)menu] = label;
	}

	public void SetMenuPosition( Menu menu, float x, float y=0 ){
		f_sprite.SetPositionOffset( x, y, 0, MenuButtonNames[(int)menu] );
	}

	public void ShowMenu( Menu menu ){
		f_sprite.Show( MenuButtonNames[(int)menu] );
	}
	public void HideMenu( Menu menu ){
		f_sprite.Hide( MenuButtonNames[(int)menu] );
	}

	public virtual void SetMessage( string message ){
		f_message = message;
	}

	public virtual void SetTitle( string title ){
		f_title = title;
	}


	// -------------------------------------------------------
	protected virtual void PlayAnimation( string animationName ){
		// After each animation starts, the base part is rescaled to the screen, set to 0.8 alpha
		// and given depth 110.
		f_sprite.PlayAnimation( animationName );
		f_sprite.SetScale( f_baseScale, "base" );
		f_sprite.SetAlpha( 0.8f, "base" );
		f_sprite.SetDepth( 110, true );
	}

	protected virtual void UpdateText(){
		f_sprite.SetText( f_message, "text_message" );

		for( int i = 0; i < f_menuLabels.Length; ++i ){
			f_sprite.SetText( f_menuLabels[i], MenuTextNames[i] );
		}
	}

	public void ShowShopButton(){
		f_sprite.Show( "button_shop" );
	}
	public void HideShopButton(){
		f_sprite.Hide( "button_shop" );
	}

};//class Dialog

}
