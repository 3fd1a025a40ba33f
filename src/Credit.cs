/*
 * Shows a full-screen credits screen as a task. On awake it creates one menu sprite, and the
 * player's text resolution sets that sprite's render target, text filter and coordinate scale.
 * OnUpdate then loads the matching credits prefab and applies it to the sprite, after which the
 * task sits in its wait phase. Callers drive two named parts of the sprite, the credit text and
 * the picture, through setters, move animations, alpha fades and show/hide calls. IsLoaded turns
 * true only after the prefab data is on the sprite, so callers should poll it before touching
 * those parts.
 */
using UnityEngine;

namespace Evlelia{
public class Credit : Task{

	/// <summary>
	/// _PrefabLoad picks between these two from f_textResolution: Low takes the first, any other
	/// value the _hr one.
	/// </summary>
	private const string PREFAB_NAME 	= "MenuPrefabs/Systems/credit";
	private const string PREFAB_NAME_HR = "MenuPrefabs/Systems/credit_hr";

	/// <summary>
	/// The phases run in this order, and IsLoaded tests for PHASE_WAIT.
	/// </summary>
	private const int PHASE_PREFAB_LOAD	= 0;
	private const int PHASE_WAIT		= 1;

	private MenuSprite f_sprite;						// 2D画像
	private TextResolution f_textResolution;
	private string f_prefabName;
	/// <summary>
	/// Multiplier for the x and y of every text and picture position: 1 for Low text resolution, 4
	/// for High. For example, SetPositionOfText(10, 20, z) on High places the text at (40, 80, z).
	/// Z is never scaled, and the value stays 1 if the resolution is neither Low nor High.
	/// </summary>
	private float f_scale = 1;

	//--------------------------------------------------------------------------------
	public Credit(){
	}

	//--------------------------------------------------------------------------------
	public override void OnAwake(){
		SetName( "Credit" );
		SetPauseGroup( PauseGroup.C, false );

		// Read before CreateSprite, which switches on this value to choose render target, filter
		// and scale.
		f_textResolution = Work.playData.textResolution;

		CreateSprite();
	}

	//--------------------------------------------------------------------------------
	public override void OnDestroy(){
		// The sprite is created in OnAwake and released only here.
		graphic.RemoveSprite( f_sprite );
	}


	//--------------------------------------------------------------------------------
	public override void OnUpdate(){
		switch( GetPhase() ){
		case PHASE_PREFAB_LOAD:
			_PrefabLoad();
			break;

		case PHASE_WAIT:
			_Wait();
			break;
		}
	}

	//--------------------------------------------------------------------------------
	private void _PrefabLoad(){
		// The first tick of the phase starts the load, and later ticks poll the loader until it is
		// idle.
		if( GetPhaseTime() == 0 ){
			f_prefabName = (f_textResolution == TextResolution.Low) ? PREFAB_NAME : PREFAB_NAME_HR;
			resource.LoadRsPrefab( f_prefabName );

		}else if( resourceLoader.IsLoading() == false ){
			// 完成
			f_sprite.SetData( f_prefabName );
			// 常にフルスクリーンに
			f_sprite.SetScale( Screen.width * display.GetScreenScale(), Screen.height * display.GetScreenScale(), 1 );

			// Runs on the first tick where the loader reports idle, after the data and full-screen
			// scale are applied; the SetPhase below is what makes IsLoaded return true.
			f_sprite.SetDepth(-10, true);

			// 待ちに
			SetPhase( PHASE_WAIT );
		}
	}

	//--------------------------------------------------------------------------------
	private void _Wait(){
	}



	//--------------------------------------------------------------------------------
	private void CreateSprite(){
		if( f_sprite == null ){
			// The null check means a repeated call keeps the existing sprite.
			f_sprite = (MenuSprite)graphic.AddMenuSprite( typeof(MenuSprite) );
			f_sprite.SetName( "Credit_MenuSprite" );
			f_sprite.SetPosition( 0, 0, -3100f );

			// Low renders to target 10 with point filtering; High renders to target 11 with
			// bilinear filtering and a position scale of 4.
			switch( f_textResolution ){
			case TextResolution.Low:
				f_sprite.SetRenderTarget( 10, true );
				f_sprite.SetTextFilterMode( MenuSprite.TextFilterMode.Point );
				f_scale = 1;
				break;
			
			case TextResolution.High:
				f_sprite.SetRenderTarget( 11, true );
				f_sprite.SetTextFilterMode( MenuSprite.TextFilterMode.Bilinear );
				f_scale = 4;
				break;
			}
		}
	}

	//--------------------------------------------------------------------------------
	// クレジット内容を表示
	public void SetText( string text ){
		// Every text_credit and picture call below goes through f_sprite, which gets its prefab
		// data only when loading ends, so these calls belong after IsLoaded is true.
		f_sprite.SetText( text, "text_credit" );
	}
	//--------------------------------------------------------------------------------
	// クレジット文字テキストの表示位置を設定
	public void SetPositionOfText( Vector3 position ){
		SetPositionOfText(position.x, position.y, position.z);
	}
	//--------------------------------------------------------------------------------
	// クレジット文字テキストの表示位置を設定
	public void SetPositionOfText( float x, float y, float z ){
		// x and y are multiplied by f_scale, and z is passed through unchanged.
		f_sprite.SetPosition( x * f_scale, y * f_scale, z, "text_credit" );
	}

	//--------------------------------------------------------------------------------
	// クレジット文字テキストの表示位置のアニメーション
	public void MovePositionOfText( float x, float y, float z, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0 ){
		// The target x and y are scaled the same way as in SetPositionOfText; time, mode, loop
		// type and delay go straight to MovePosition.
		f_sprite.MovePosition( x * f_scale, y * f_scale, z, time, mode, loopType, delay, "text_credit" );
	}

	//--------------------------------------------------------------------------------
	// クレジット文字テキストの表示位置のアニメイション中か
	public bool IsPositionMovingOfText(){
		// Poll this to wait for a MovePositionOfText animation to end.
		return f_sprite.IsPositionMoving( "text_credit" );
	}


	//--------------------------------------------------------------------------------
	// クレジット文字テキストの透過度を設定
	public void SetAlphaOfText( float alpha ){
		f_sprite.SetAlpha( alpha, "text_credit" );
	}

	//--------------------------------------------------------------------------------
	// クレジット文字テキストの透過度のアニメーション
	public void MoveAlphaOfText( float alpha, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0 ){
		f_sprite.MoveAlpha( alpha, time, mode, loopType, delay, "text_credit" );
	}
	//--------------------------------------------------------------------------------
	// クレジット文字テキストの透過度のアニメイション中か
	public bool IsAlphaMovingOfText(){
		return f_sprite.IsAlphaMoving( "text_credit" );
	}


	//--------------------------------------------------------------------------------
	// クレジット文字テキストの表示
	public void ShowText(){
		f_sprite.Show( "text_credit" );
	}

	//--------------------------------------------------------------------------------
	// クレジット文字テキストの非表示
	public void HideText(){
		f_sprite.Hide( "text_credit" );
	}


	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	// クレジット写真を表示
	public void SetPicture( int pictureNo ){
		// The number is zero-padded to at least two digits: 3 gives picture_03, 12 gives
		// picture_12 and 123 gives picture_123.
		f_sprite.SetSprite( "picture_"+string.Format("{0:D2}", pictureNo), "picture" );
	}
	//--------------------------------------------------------------------------------
	// クレジット写真の表示位置を設定
	public void SetPositionOfPicture( Vector3 position ){
		SetPositionOfPicture(position.x, position.y, position.z);
	}
	//--------------------------------------------------------------------------------
	// クレジット写真の表示位置を設定
	public void SetPositionOfPicture( float x, float y, float z ){
		// Same scaling as the text: x and y by f_scale, z as given.
		f_sprite.SetPosition( x * f_scale, y * f_scale, z, "picture" );
	}

	//--------------------------------------------------------------------------------
	// クレジット写真の表示位置のアニメーション
	public void MovePositionOfPicture( float x, float y, float z, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0 ){
		f_sprite.MovePosition( x * f_scale, y * f_scale, z, time, mode, loopType, delay, "picture" );
	}

	//--------------------------------------------------------------------------------
	// クレジット写真の表示位置のアニメイション中か
	public bool IsPositionMovingOfPicture(){
		return f_sprite.IsPositionMoving( "picture" );
	}


	//--------------------------------------------------------------------------------
	// クレジット写真の透過度を設定
	public void SetAlphaOfPicture( float alpha ){
		f_sprite.SetAlpha( alpha, "picture" );
	}

	//--------------------------------------------------------------------------------
	// クレジット写真の透過度のアニメーション
	public void MoveAlphaOfPicture( float alpha, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0 ){
		f_sprite.MoveAlpha( alpha, time, mode, loopType, delay, "picture" );
	}
	//--------------------------------------------------------------------------------
	// クレジット写真の透過度のアニメイション中か
	public bool IsAlphaMovingOfPicture(){
		return f_sprite.IsAlphaMoving( "picture" );
	}


	//--------------------------------------------------------------------------------
	// クレジット写真の表示
	public void ShowPicture(){
		f_sprite.Show( "picture" );
	}

	//--------------------------------------------------------------------------------
	// クレジット写真の非表示
	public void HidePicture(){
		f_sprite.Hide( "picture" );
	}

	//--------------------------------------------------------------------------------
	// クレジット部（文字、写真）が表示できる状態かを返す
	public bool IsLoaded()
	{
		// True only in PHASE_WAIT, which is entered after the prefab data, scale and depth have
		// been applied.
		return GetPhase() == PHASE_WAIT ? true : false;
	}
}
}
