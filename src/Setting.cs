/*
 * Runs the settings screen as a Task that steps through numbered phases, with OnUpdate running one
 * phase handler per frame. OnStart copies the saved settings from Work.playData into private
 * fields, and the menu phase edits those copies. The function flags are the exception: they are
 * flipped on Work.playData directly. _Close writes the copies back and saves before exiting. One
 * MenuSprite, built hidden in OnAwake and filled from a prefab, holds every button, slider and
 * page table. The Update* helpers repaint it from the fields, and _MenuSelect calls them each time
 * it regains control. Page slides, dialogs and the shop run as their own phases and hand control
 * back to menu selection, except a confirmed return to title, which closes the screen.
 */
using System.Collections.Generic;

namespace Evlelia {
	/// <summary>
	/// Task subclass driven by the base class phase number (GetPhase/SetPhase) and phase time
	/// (GetPhaseTime); each handler below tests the phase time against 0 to run its one-time setup.
	/// </summary>
	public class Setting : Task {
		/// <summary>
		/// The one sprite that draws the whole screen: created hidden in OnAwake, given the prefab
		/// data in _ResourceLoad and released in OnDestroy. Every Update* helper writes to it by
		/// element name.
		/// </summary>
		private MenuSprite f_sprite = null;

		/// <summary>
		/// Values index ButtonNames, and _MenuSelect casts its loop counter back to Button, so the
		/// member order here must match the order of that array; Num only sizes the array.
		/// </summary>
		private enum Button {
			None				= -1,

			Prev				= 0,
			Next				= 1,
			Close				= 2,

			MessageSpeed_1		= 3,
			MessageSpeed_2		= 4,
			MessageSpeed_3		= 5,

			CharacterSmooth_1	= 6,
			CharacterSmooth_2	= 7,

			Title				= 8,

			Function_1			= 9,
			Function_2			= 10,
			Function_3			= 11,
			Function_4			= 12,
			Function_5			= 13,

			DirectionKeyType_A	= 14,
			DirectionKeyType_B	= 15,
			DirectionKeyType_CL	= 16,
			DirectionKeyType_CR	= 17,

			Num					= 18,
		}

		/// <summary>
		/// Page order is the left-to-right order of the tables. The value indexes TableNames, and
		/// UpdatePage multiplies it by the page width to get the scroll offset.
		/// </summary>
		public enum Page {
			Main		= 0,
			KeyConfig	= 1,
			Function_1	= 2,
			Function_2	= 3,
			Num			= 4,
		}

		/// <summary>
		/// Indexes SliderNames and the per-frame slider value array built in _MenuSelect.
		/// </summary>
		private enum Slider {
			BGM			= 0,
			SE			= 1,
			MoveTime	= 2,
			TurnTime	= 3,
			Num			= 4,
		}

		/// <summary>
		/// Indexes FunctionInfos; each member is one purchasable option listed on the function
		/// pages.
		/// </summary>
		private enum Function {
			DefenseUp		= 0,
			MoveSpeedUp		= 1,
			LifeGaugeShow	= 2,
			HammerPowerUp	= 3,
			AdRemove		= 4,
			Num				= 5,
		}

		/// <summary>
		/// Indexes FunctionStatusImageNames. As UpdateFunctionList decides it, Invalid means not
		/// purchased, Disable means purchased but switched off, and Enable means purchased and on.
		/// </summary>
		private enum FunctionStatus {
			Invalid	= 0,
			Disable	= 1,
			Enable	= 2,
			Num		= 3,
		}

		/// <summary>
		/// Pairs a function button's element name with the shop item number. The number is used
		/// both to look up its ShopItemInfo and to open the shop for that item.
		/// </summary>
		private class FunctionInfo {
			public string	buttonName;
			public int		storeItemType;
			public FunctionInfo( string buttonName, int storeItemType ) {
				this.buttonName		= buttonName;
				this.storeItemType	= storeItemType;
			}
		}

		/// <summary>
		/// Element names inside the loaded prefab, one per Button value and in the same order.
		/// _MenuSelect scans them in this order, so when several report Decided, the earliest one
		/// here wins that frame.
		/// </summary>
		private static string[] ButtonNames = new string[ (int)Button.Num ] {
			"button_prev",				// Prev
			"button_next",				// Next
			"button_close",				// Close
			"button_message_speed_1",	// MessageSpeed_1
			"button_message_speed_2",	// MessageSpeed_2
			"button_message_speed_3",	// MessageSpeed_3
			"button_character_smooth_1",// CharacterSmooth_1
			"button_character_smooth_2",// CharacterSmooth_2
			"button_title",				// Title
			"button_product_1",			// Function_1
			"button_product_2",			// Function_2
			"button_product_3",			// Function_3
			"button_product_4",			// Function_4
			"button_product_5",			// Function_5
			"button_dk_type_a",			// DirectionKeyType_A
			"button_dk_type_b",			// DirectionKeyType_B
			"button_dk_type_cl",		// DirectionKeyType_CL
			"button_dk_type_cr",		// DirectionKeyType_CR
		};
		/// <summary>
		/// Slider element names in Slider order: the first two hold the volumes, the last two the
		/// drag distances.
		/// </summary>
		private static string[] SliderNames = new string[ (int)Slider.Num ] {
			"slider_sound_volume_bgm",	// BGM
			"slider_sound_volume_se",	// SE
			"slider_move_time",			// MoveTime
			"slider_turn_time",			// TurnTime
		};
		/// <summary>
		/// Page table element names in Page order. UpdatePage moves each one horizontally, and
		/// UpdateDirectionKey writes its explanation into the KeyConfig table.
		/// </summary>
		private static string[] TableNames = new string[ (int)Page.Num ] {
			"table_1",	// Main
			"table_2",	// KeyConfig
			"table_3",	// Function_1
			"table_4",	// Function_2
		};
		/// <summary>
		/// Status image names in FunctionStatus order, set on the state element of each function
		/// button.
		/// </summary>
		private static string[] FunctionStatusImageNames = new string[ (int)FunctionStatus.Num ] {
			"product_state_none",	// Invalid
			"product_state_off",	// Disable
			"product_state_on",		// Enable
		};

		/// <summary>
		/// Phase numbers dispatched by OnUpdate; each SetPhase call restarts the phase time that
		/// the handlers check for their setup frame.
		/// </summary>
		private const int PHASE_RESOURCE_LOAD	= 0;
		private const int PHASE_OPEN			= 1;
		private const int PHASE_MENU_SELECT		= 2;
		private const int PHASE_PAGE_CHANGE		= 3;
		private const int PHASE_TITLE_CONFIRM	= 4;
		private const int PHASE_SHOP_CONFIRM	= 5;
		private const int PHASE_SHOP			= 7;
		private const int PHASE_NICONICO		= 8;
		private const int PHASE_CLOSE			= 9;

		/// <summary>
		/// Working copy of the volumes, with index 0 for BGM and 1 for SE. Each is stored as the
		/// slider value times 100 and truncated, so a slider at 0.5 is kept as 50.
		/// </summary>
		private int[]	f_soundVolumes	= new int[2];
		/// <summary>
		/// Working copies that are loaded in OnStart and reach Work.playData only in _Close.
		/// </summary>
		private MessageSpeed	f_messageSpeed;
		private TextResolution	f_textResolution;
		private DirectionKeyType f_directionKeyType;
		/// <summary>
		/// Drag distances stored as the slider value times 10 and truncated, so a slider at 0.3
		/// keeps 3 and its label shows "3".
		/// </summary>
		private int				f_moveStartDistance;
		private int				f_turnStartDistance;

		/// <summary>
		/// Current page, restored from and saved to currentPageOnSetting so the screen reopens on
		/// the page it was left on.
		/// </summary>
		private Setting.Page	f_page;

		/// <summary>
		/// EXIT_CODE_TITLE is passed to SetExitCode when the return to title is confirmed.
		/// </summary>
		public const int EXIT_CODE_GAME		= 0;
		public const int EXIT_CODE_TITLE	= 1;

		/// <summary>
		/// Button decided this frame, reset to None on every menu update; None matches no case in
		/// the selection switch.
		/// </summary>
		private Button		f_selectedButton	= Button.None;
		/// <summary>
		/// Shop item number set by an unpurchased function button and read by _Shop when it creates
		/// the shop task.
		/// </summary>
		private int			f_shopItemType;

		/// <summary>
		/// Shop item numbers per function. _MenuSelect and UpdateFunctionList repeat the same
		/// numbers (2, 3, 4, 8, 25) as indexes into shopItemPurchaseds, so the three places have to
		/// be changed together.
		/// </summary>
		private static FunctionInfo[] FunctionInfos = new FunctionInfo[ (int)Function.Num ] {
			new FunctionInfo( ButtonNames[(int)Button.Function_1], 2	),
			new FunctionInfo( ButtonNames[(int)Button.Function_2], 3	),
			new FunctionInfo( ButtonNames[(int)Button.Function_3], 4	),
			new FunctionInfo( ButtonNames[(int)Button.Function_4], 8	),
			new FunctionInfo( ButtonNames[(int)Button.Function_5], 25	),
		};

		//=========================================================================
		// Awake
		//=========================================================================
		public override void OnAwake() {
			SetName( "Setting" );
			SetPauseGroup( PauseGroup.C, false );
			// The sprite exists from wake-up but stays hidden; _Open shows it only after the
			// prefab has been loaded and applied.
			CreateSprite();
		}

		//=========================================================================
		// Start
		//=========================================================================
		public override void OnStart() {
			// Copy the saved settings into the working fields. Sliders and option buttons then
			// change only these copies until _Close writes them back.
			f_soundVolumes[0] = Work.playData.soundVolumes[0];
			f_soundVolumes[1] = Work.playData.soundVolumes[1];
			f_messageSpeed = Work.playData.messageSpeed;
			f_textResolution = Work.playData.textResolution;
			f_directionKeyType = Work.playData.directionKeyType;
			f_moveStartDistance = Work.playData.moveStartDistance;
			f_turnStartDistance = Work.playData.turnStartDistance;
			// The starting page comes from the saved page, so the first UpdatePage call places the
			// tables on it without animation.
			f_page = Work.playData.currentPageOnSetting;
		}

		//=========================================================================
		// Update
		//=========================================================================
		public override void OnUpdate() {
			// One handler per update, chosen by the current phase; a phase with no case does
			// nothing that frame.
			switch( GetPhase() ) {
				case PHASE_RESOURCE_LOAD:	_ResourceLoad();	break;
				case PHASE_OPEN:			_Open();			break;
				case PHASE_MENU_SELECT:		_MenuSelect();		break;
				case PHASE_PAGE_CHANGE:		_PageChange();		break;
				case PHASE_TITLE_CONFIRM:	_TitleConfirm();	break;
				case PHASE_SHOP_CONFIRM:	_ShopConfirm();		break;
				case PHASE_SHOP:			_Shop();			break;
				case PHASE_NICONICO:		_NicoNico();		break;
				case PHASE_CLOSE:			_Close();			break;
			}
		}

		//=========================================================================
		// Destroy
		//=========================================================================
		public override void OnDestroy() {
			// Releases the sprite even if the task is destroyed before _Close runs.
			DeleteSprite();
		}

		//=========================================================================
		// スプライトの生成
		//=========================================================================
		protected void CreateSprite() {
			// Guarded so that a repeated call keeps the existing sprite instead of adding a second
			// one.
			if( f_sprite == null ) {
				f_sprite = graphic.AddSprite( typeof( MenuSprite ), null ) as MenuSprite;
				f_sprite.SetName( "Setting_sprite" );
				f_sprite.SetRenderTarget( Define.LAYER_UI, true );
				f_sprite.SetTextFilterMode( MenuSprite.TextFilterMode.Point );
				f_sprite.SetPosition( 0.0f, 0.0f, Define.Z_SUB );
				// Hidden until _Open, so the sprite is not drawn before _ResourceLoad has given it
				// data.
				f_sprite.Hide();
			}
		}
		
		//=========================================================================
		// スプライトの削除
		//=========================================================================
		protected void DeleteSprite() {
			if( f_sprite != null ) {
				graphic.RemoveSprite( f_sprite );
				// Clearing the field makes a second DeleteSprite call do nothing and lets
				// CreateSprite build a new sprite.
				f_sprite = null;
			}
		}

		//=========================================================================
		// リソースロード
		//=========================================================================
		private void _ResourceLoad() {
			// The first frame starts the prefab load. Later frames poll until the loader is idle,
			// then set up the screen once and move on.
			if( GetPhaseTime() == 0 ) {
				resourceLoader.LoadRsPrefab( "MenuPrefabs/Subs/sub_setting", null );
			}
			else if( resourceLoader.IsLoading() == false ) {
				// The loaded prefab is applied first so that the named buttons, sliders and tables
				// it provides are in place for every call below.
				f_sprite.SetData( "MenuPrefabs/Subs/sub_setting" );
				f_sprite.PlayAnimation( "wait", true, null, null );
				// Scales the base element to the screen size in pixels times the display scale;
				// for example, a 1280x720 screen at scale 0.5 gives 640x360.
				f_sprite.SetScale( UnityEngine.Screen.width * display.GetScreenScale(), UnityEngine.Screen.height * display.GetScreenScale(), 1.0f, "base", null );

				// テキストの設定
				f_sprite.SetText( Data.GetText( 3020 ), "text_center" );

				// Place the pages with no animation (runTime 0) and paint every control from the
				// working fields while the sprite is still hidden.
				UpdatePage();
				UpdateFunctionList();
				UpdateSoundVolume();
				UpdateMessageSpeed();
				UpdateTextResolution();
				UpdateDirectionKey();
				UpdateMoveDistance();
				UpdateTurnDistance();

				SetPhase( PHASE_OPEN );
			}
		}

		//=========================================================================
		// オープン
		//=========================================================================
		private void _Open() {
			// Shows the sprite and starts the fade-in once; buttons stay inactive until the fade
			// ends and menu selection enables them.
			if( GetPhaseTime() == 0 ) {
				f_sprite.Show();
				Work.transition.FadeIn( 5 );
			}
			else if( Work.transition.IsPlaying() == false ) {
				// The menu phase is entered only after the transition reports it is no longer
				// playing.
				SetPhase( PHASE_MENU_SELECT );
			}
		}

		//=========================================================================
		// メニュー選択
		//=========================================================================
		private void _MenuSelect() {

			// Runs on every entry to this phase, whether from the opening, a page slide, a dialog
			// or the shop. EnableButton turns on every button first, and the helpers then disable
			// the current choices and the unpurchased functions. Calling them in this order keeps
			// the selected option unpressable. UpdateFunctionList here also shows a purchase just
			// made in the shop.
			if( GetPhaseTime() == 0 ) {
				f_sprite.EnableButton();
				UpdateSoundVolume();
				UpdateMessageSpeed();
				UpdateTextResolution();
				UpdateDirectionKey();
				UpdateMoveDistance();
				UpdateTurnDistance();
				UpdateFunctionList();
			}


			// スライダー
			float[] sliderValues = new float[ (int)Slider.Num ];
			// Sliders are read every frame and compared with the stored copies, so volume or label
			// work happens only when a value moves.
			for( int i = 0; i < (int)Slider.Num; ++i ) {
				sliderValues[i] = f_sprite.GetSliderValue( SliderNames[i] );
			}

			// BGM音量
			if( (sliderValues[0] * 100) != f_soundVolumes[0] ) {
				// Keep the volume as a truncated percentage (0.456 becomes 45) and pass the raw
				// value to the BGM stream at once, so the change is heard while dragging.
				f_soundVolumes[0] = (int)(sliderValues[0] * 100);
				sound.stream.SetMasterVolume( sliderValues[0] );
			}

			// SE音量
			if( ( sliderValues[1] * 100 ) != f_soundVolumes[1] ) {
				// Same handling for sound effects, applied to the effect player's master volume.
				f_soundVolumes[1] = (int)(sliderValues[1] * 100);
				sound.effect.SetMasterVolume( sliderValues[1] );
			}

			// 移動ボタンのドラッグ操作距離
			if( ( sliderValues[2] * 10 ) != f_moveStartDistance ) {
				// The distance is the slider value times 10, truncated (0.37 gives 3). The label
				// is refreshed here because UpdateMoveDistance is not called while dragging.
				f_moveStartDistance = (int)(sliderValues[2] * 10);
				f_sprite.SetText( "" + f_moveStartDistance, "text_move_time");
			}

			// 方向ボタンのドラッグ操作距離
			if( ( sliderValues[3] * 10 ) != f_turnStartDistance ) {
				// Same times-10 scaling for the turn distance and its label.
				f_turnStartDistance = (int)(sliderValues[3] * 10);
				f_sprite.SetText( "" + f_turnStartDistance, "text_turn_time");
			}

			// ボタン選択取得
			f_selectedButton = Button.None;
			// Scan in ButtonNames order and stop at the first button reported as Decided, so at
			// most one button acts per frame.
			for( int i = 0; i < (int)Button.Num; ++i ) {
				if( f_sprite.GetButtonStatus( ButtonNames[i] ) == MenuSprite.ButtonStatus.Decided ) {
					f_selectedButton = (Button)i;
					break;
				}
			}
			// The joypad B button counts as Close and overrides any button decided in the same
			// frame.
			if( input.joypad.IsButtonDown( Joypad.Button.B ) ) {
				f_selectedButton = Button.Close;
			}

			// ボタン選択
			switch( f_selectedButton ) {
				// Each option button sets its working value and repaints its group. The repaint
				// turns the new choice green and disables it.
				case Button.MessageSpeed_1:
					sound.effect.Play( Define.SE_DECISION );
					f_messageSpeed = MessageSpeed.Normal;
					UpdateMessageSpeed();
					break;

				case Button.MessageSpeed_2:
					sound.effect.Play( Define.SE_DECISION );
					f_messageSpeed = MessageSpeed.Fast;
					UpdateMessageSpeed();
					break;

				case Button.MessageSpeed_3:
					sound.effect.Play( Define.SE_DECISION );
					f_messageSpeed = MessageSpeed.Fastest;
					UpdateMessageSpeed();
					break;

				case Button.CharacterSmooth_1:
					sound.effect.Play( Define.SE_DECISION );
					f_textResolution = TextResolution.Low;
					UpdateTextResolution();
					break;

				case Button.CharacterSmooth_2:
					sound.effect.Play( Define.SE_DECISION );
					f_textResolution = TextResolution.High;
					UpdateTextResolution();
					break;

				case Button.DirectionKeyType_A:
					sound.effect.Play( Define.SE_DECISION );
					f_directionKeyType = DirectionKeyType.Follow;
					UpdateDirectionKey();
					break;

				case Button.DirectionKeyType_B:
					sound.effect.Play( Define.SE_DECISION );
					f_directionKeyType = DirectionKeyType.Fixed;
					UpdateDirectionKey();
					break;

				case Button.DirectionKeyType_CL:
					sound.effect.Play( Define.SE_DECISION );
					f_directionKeyType = DirectionKeyType.Fixed_L;
					UpdateDirectionKey();
					break;

				case Button.DirectionKeyType_CR:
					sound.effect.Play( Define.SE_DECISION );
					f_directionKeyType = DirectionKeyType.Fixed_R;
					UpdateDirectionKey();
					break;


				case Button.Function_1: {
					sound.effect.Play( Define.SE_DECISION );
					// A purchased function is toggled in place: ReverseFlag writes straight to
					// Work.playData, unlike the other settings, and the list is repainted. An
					// unpurchased function instead records its item number and opens the shop.
					if( Work.playData.shopItemPurchaseds[2] ) {
						Work.playData.ReverseFlag( 13 );
						UpdateFunctionList();
					} else {
						f_shopItemType = 2;
						SetPhase( PHASE_SHOP );
					}
					break;
				}

				case Button.Function_2: {
					sound.effect.Play( Define.SE_DECISION );
					if( Work.playData.shopItemPurchaseds[3] ) {
						Work.playData.ReverseFlag( 12 );
						UpdateFunctionList();
					} else {
						f_shopItemType = 3;
						SetPhase( PHASE_SHOP );
					}
					break;
				}

				case Button.Function_3: {
					sound.effect.Play( Define.SE_DECISION );
					if( Work.playData.shopItemPurchaseds[4] ) {
						Work.playData.ReverseFlag( 11 );
						UpdateFunctionList();
					} else {
						f_shopItemType = 4;
						SetPhase( PHASE_SHOP );
					}
					break;
				}

				case Button.Function_4: {
					sound.effect.Play( Define.SE_DECISION );
					if( Work.playData.shopItemPurchaseds[8] ) {
						Work.playData.ReverseFlag( 14 );
						UpdateFunctionList();
					} else {
						f_shopItemType = 8;
						SetPhase( PHASE_SHOP );
					}
					break;
				}

				case Button.Function_5: {
					sound.effect.Play( Define.SE_DECISION );
					if( Work.playData.shopItemPurchaseds[25] ) {
						Work.playData.ReverseFlag( 15 );
						UpdateFunctionList();
					} else {
						f_shopItemType = 25;
						SetPhase( PHASE_SHOP );
					}
					break;
				}

				case Button.Prev:
					sound.effect.Play( Define.SE_PAGE );
					{
						// Step back one page, clamped at Main. From KeyConfig (1) this gives Main
						// (0); on Main, 0 - 1 is raised back to 0.
						int i = (int)f_page;
						if( --i < (int)Page.Main ) {
							i = (int)Page.Main;
						}
						f_page = (Page)i;
						SetPhase( PHASE_PAGE_CHANGE );
					}
					break;
				
				case Button.Next:
					sound.effect.Play( Define.SE_PAGE );
					{
						// Step forward one page. UpdatePage hides Next on Function_2, so this
						// button is only offered on the pages before it.
						int i = (int)f_page;
						if( ++i >= (int)Page.Num ) {
							i = (int)Page.Num;
						}
						f_page = (Page)i;
						SetPhase( PHASE_PAGE_CHANGE );
					}
					break;

				// Close, also reached through joypad B, fades out and saves in _Close.
				case Button.Close:
					sound.effect.Play( Define.SE_CANCEL );
					SetPhase( PHASE_CLOSE );
					break;

				// The return to title happens only after the confirmation dialog in _TitleConfirm.
				case Button.Title:
					sound.effect.Play( Define.SE_DECISION );
					SetPhase( PHASE_TITLE_CONFIRM );
					break;
			}
			
			// The title button's visibility is reapplied every frame by page. It is always shown
			// on Main, and on the other pages it is hidden while Work.niconicoBroadcasting is
			// true.
			switch( f_page ) {
				case Page.Main:
					if( f_sprite.IsShown( "button_title" ) == false ) {
						f_sprite.Show( "button_title" );
					}
					break;
				
				case Page.KeyConfig:
				case Page.Function_1:
				case Page.Function_2:
					if( Work.niconicoBroadcasting ) {
						if( f_sprite.IsShown( "button_title" ) ) {
							f_sprite.Hide( "button_title" );
						}
					} else {
						if( f_sprite.IsShown( "button_title" ) == false ) {
							f_sprite.Show( "button_title" );
						}
					}
					break;
			}
		}
		
		//=========================================================================
		// ニコニコ生放送
		//=========================================================================
		private void _NicoNico() {
			// Disables the menu and, when Work.niconicoBroadcasting is false, opens the portal
			// view with fixed title, description and tag strings. The next update returns to menu
			// selection, whose first frame re-enables the buttons.
			if( GetPhaseTime() == 0 ) {
				f_sprite.DisableButton();

				if( Work.niconicoBroadcasting == false ) {
					NicoNico.SharedInstance.ShowPortalView( new List<string>(), "バカハザ ～少年バカボン × バイオハザード～", "iOS、Androidアプリ「バカハザ」実況配信中！", new List<string> { "ゲーム" , "実況", "バカハザ" } );
				}
			}
			else {
				SetPhase( PHASE_MENU_SELECT );
			}
		}

		//=========================================================================
		// ページ変更
		//=========================================================================
		private void _PageChange() {
			// Buttons are disabled while the tables slide with runTime 10. The phase hands back to
			// menu selection at phase time 10, matching that run time.
			if( GetPhaseTime() == 0 ) {
				f_sprite.DisableButton();
				UpdatePage( 10 );
			}
			
			if( GetPhaseTime() == 10 ) {
				SetPhase( PHASE_MENU_SELECT );
			}
		}

		//=========================================================================
		// タイトル確認
		//=========================================================================
		private void _TitleConfirm() {
			if( GetPhaseTime() == 0 ) {
				f_sprite.DisableButton();
				// The dialog is created as a task and stored in Work.yesNoDialog, which later
				// frames poll until a choice is decided.
				Work.yesNoDialog = AddTask( typeof( YesNoDialog ) ) as YesNoDialog;
				Work.yesNoDialog.SetMessage( Data.GetText( 1410 ) );
				Work.yesNoDialog.Open( 10 );
			}
			else if( Work.yesNoDialog.IsMenuDecided() ) {
				// Yes sets the title exit code and goes straight to the closing fade. No first
				// closes the dialog, waits until it reports closed, then ends it, clears the
				// shared reference and reopens the menu.
				switch( Work.yesNoDialog.GetSelectedMenu() ) {
					case Dialog.Menu.Yes:
						SetExitCode( EXIT_CODE_TITLE );
						SetPhase( PHASE_CLOSE );
						break;
					
					case Dialog.Menu.No:
						if( Work.yesNoDialog.IsOpened() ) {
							Work.yesNoDialog.Close();
						}
						else if( Work.yesNoDialog.IsClosed() ) {
							Work.yesNoDialog.Exit();
							Work.yesNoDialog = null;
							SetPhase( PHASE_MENU_SELECT );
						}
						break;
				}
			}
		}

		//=========================================================================
		// ショップ確認
		//=========================================================================
		private void _ShopConfirm() {
			// Same dialog pattern with custom Yes and No labels. Here the dialog is closed for
			// either answer, and the choice is acted on only after it reports closed.
			if( GetPhaseTime() == 0 ) {
				f_sprite.DisableButton();
				Work.yesNoDialog = AddTask( typeof( YesNoDialog ) ) as YesNoDialog;
				Work.yesNoDialog.SetMessage( Data.GetText( 1420 ) );
				Work.yesNoDialog.SetMenuLabel( Dialog.Menu.Yes, Data.GetText( 1421 ) );
				Work.yesNoDialog.SetMenuLabel( Dialog.Menu.No, Data.GetText( 1422 ) );
				Work.yesNoDialog.Open( 10 );
			}
			else if( Work.yesNoDialog.IsMenuDecided() ) {
				if( Work.yesNoDialog.IsOpened() ) {
					Work.yesNoDialog.Close();
				}
				else if( Work.yesNoDialog.IsClosed() ) {
					switch( Work.yesNoDialog.GetSelectedMenu() ) {
						case Dialog.Menu.Yes:
							SetPhase( PHASE_SHOP );
							break;
						
						case Dialog.Menu.No:
							SetPhase( PHASE_MENU_SELECT );
							break;
					}
					// Ended and cleared after either answer, so a later dialog phase can create a
					// fresh one.
					Work.yesNoDialog.Exit();
					Work.yesNoDialog = null;
				}
			}
		}
		
		//=========================================================================
		// ショップ
		//=========================================================================
		private void _Shop() {
			// Work.shop being null marks that the shop still has to be created for f_shopItemType;
			// later frames wait for it to report exited.
			if( Work.shop == null ) {
				Work.shop = AddTask( typeof( Shop ) ) as Shop;
				Work.shop.SetShopItemType( f_shopItemType );
			}
			else if( Work.shop.IsExited() ) {
				// Clearing the shared reference lets the next shop visit create a new shop, and
				// menu selection then refreshes the function list.
				Work.shop = null;
				SetPhase( PHASE_MENU_SELECT );
			}
		}

		//=========================================================================
		// クローズ
		//=========================================================================
		private void _Close() {
			// Settings are copied back and saved only after the fade-out ends. Both exits that
			// reach this phase, Close and a confirmed return to title, keep the edits.
			if( GetPhaseTime() == 0 ) {
				Work.transition.FadeOut( 5 );
			}
			else if( Work.transition.IsPlaying() == false ) {
				Work.playData.soundVolumes[0]		= f_soundVolumes[0];
				Work.playData.soundVolumes[1]		= f_soundVolumes[1];
				Work.playData.messageSpeed			= f_messageSpeed;
				Work.playData.textResolution		= f_textResolution;
				Work.playData.directionKeyType		= f_directionKeyType;
				Work.playData.moveStartDistance		= f_moveStartDistance;
				Work.playData.turnStartDistance		= f_turnStartDistance;
				Work.playData.currentPageOnSetting	= f_page;
				Work.playData.Save( 0 );

				// Exit comes after Save, so the task ends with Work.playData already updated.
				Exit();
			}
		}

		//=========================================================================
		// 音量の更新
		//=========================================================================
		private void UpdateSoundVolume() {
			// Converts stored percentages back to slider values (50 becomes 0.5), the inverse of
			// the scaling in _MenuSelect.
			float bgm	= f_soundVolumes[0] * 0.01f;
			float se	= f_soundVolumes[1] * 0.01f;
			f_sprite.SetSliderValue( bgm, SliderNames[0] );
			f_sprite.SetSliderValue( se,  SliderNames[1] );
		}

		//=========================================================================
		// 移動時間の更新
		//=========================================================================
		private void UpdateMoveDistance() {
			// Inverse of the times-10 scaling: a stored 3 puts the slider at 0.3 and the label at
			// "3".
			float time = f_moveStartDistance * 0.1f;
			f_sprite.SetSliderValue( time, SliderNames[2] );
			f_sprite.SetText( "" + f_moveStartDistance, "text_move_time" );
		}

		//=========================================================================
		// 回転時間の更新
		//=========================================================================
		private void UpdateTurnDistance() {
			float time = f_turnStartDistance * 0.1f;
			f_sprite.SetSliderValue( time, SliderNames[3] );
			f_sprite.SetText( "" + f_turnStartDistance, "text_turn_time" );
		}

		//=========================================================================
		// メッセージ速度の更新
		//=========================================================================
		private void UpdateMessageSpeed() {
			// Shows the current speed in green and disabled, leaving the other two white and
			// pressable; a value with no case changes nothing.
			switch( f_messageSpeed ) {
				case MessageSpeed.Normal:
					f_sprite.SetButtonColor( UnityEngine.Color.green,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.MessageSpeed_1] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.MessageSpeed_2] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.MessageSpeed_3] );
					f_sprite.DisableButton( ButtonNames[(int)Button.MessageSpeed_1] );
					f_sprite.EnableButton( ButtonNames[(int)Button.MessageSpeed_2] );
					f_sprite.EnableButton( ButtonNames[(int)Button.MessageSpeed_3] );
					break;
				
				case MessageSpeed.Fast:
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.MessageSpeed_1] );
					f_sprite.SetButtonColor( UnityEngine.Color.green,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.MessageSpeed_2] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.MessageSpeed_3] );
					f_sprite.EnableButton( ButtonNames[(int)Button.MessageSpeed_1] );
					f_sprite.DisableButton( ButtonNames[(int)Button.MessageSpeed_2] );
					f_sprite.EnableButton( ButtonNames[(int)Button.MessageSpeed_3] );
					break;
				
				case MessageSpeed.Fastest:
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal, ButtonNames[(int)Button.MessageSpeed_1] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal, ButtonNames[(int)Button.MessageSpeed_2] );
					f_sprite.SetButtonColor( UnityEngine.Color.green,	MenuSprite.ButtonStatus.Normal, ButtonNames[(int)Button.MessageSpeed_3] );
					f_sprite.EnableButton( ButtonNames[(int)Button.MessageSpeed_1] );
					f_sprite.EnableButton( ButtonNames[(int)Button.MessageSpeed_2] );
					f_sprite.DisableButton( ButtonNames[(int)Button.MessageSpeed_3] );
					break;
			}
		}

		//=========================================================================
		// 十字キー設定の更新
		//=========================================================================
		private void UpdateDirectionKey() {
			// Same highlight pattern for the four key layouts, plus a layout-specific explanation
			// written into the KeyConfig table's message element.
			switch( f_directionKeyType ) {
				case DirectionKeyType.Follow:
					f_sprite.SetButtonColor( UnityEngine.Color.green,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_A] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_B] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_CL] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_CR] );
					f_sprite.DisableButton( ButtonNames[(int)Button.DirectionKeyType_A] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_B] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_CL] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_CR] );
					f_sprite.SetText( Data.GetText( 3080 ), "text_message", TableNames[(int)Page.KeyConfig] );
					break;
				
				case DirectionKeyType.Fixed:
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_A] );
					f_sprite.SetButtonColor( UnityEngine.Color.green,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_B] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_CL] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_CR] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_A] );
					f_sprite.DisableButton( ButtonNames[(int)Button.DirectionKeyType_B] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_CL] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_CR] );
					f_sprite.SetText( Data.GetText( 3082 ), "text_message", TableNames[(int)Page.KeyConfig] );
					break;
				
				case DirectionKeyType.Fixed_L:
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_A] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_B] );
					f_sprite.SetButtonColor( UnityEngine.Color.green,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_CL] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_CR] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_A] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_B] );
					f_sprite.DisableButton( ButtonNames[(int)Button.DirectionKeyType_CL] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_CR] );
					f_sprite.SetText( Data.GetText( 3084 ), "text_message", TableNames[(int)Page.KeyConfig] );
					break;
				
				case DirectionKeyType.Fixed_R:
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_A] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_B] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_CL] );
					f_sprite.SetButtonColor( UnityEngine.Color.green,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.DirectionKeyType_CR] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_A] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_B] );
					f_sprite.EnableButton( ButtonNames[(int)Button.DirectionKeyType_CL] );
					f_sprite.DisableButton( ButtonNames[(int)Button.DirectionKeyType_CR] );
					f_sprite.SetText( Data.GetText( 3090 ), "text_message", TableNames[(int)Page.KeyConfig] );
					break;
			}

			// These three elements are disabled on every call. Because _MenuSelect calls this
			// after EnableButton, they stay inactive.
			f_sprite.DisableButton( "button_dk_type" );
			f_sprite.DisableButton( "button_turn_time" );
			f_sprite.DisableButton( "button_move_time" );
		}

		//=========================================================================
		// テキスト解像度の更新
		//=========================================================================
		private void UpdateTextResolution() {
			// Two-button version of the same highlight pattern, for text resolution.
			switch( f_textResolution ) {
				case TextResolution.Low:
					f_sprite.SetButtonColor( UnityEngine.Color.green,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.CharacterSmooth_1] );
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.CharacterSmooth_2] );
					f_sprite.DisableButton( ButtonNames[(int)Button.CharacterSmooth_1] );
					f_sprite.EnableButton( ButtonNames[(int)Button.CharacterSmooth_2] );
					break;
				
				case TextResolution.High:
					f_sprite.SetButtonColor( UnityEngine.Color.white,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.CharacterSmooth_1] );
					f_sprite.SetButtonColor( UnityEngine.Color.green,	MenuSprite.ButtonStatus.Normal,	ButtonNames[(int)Button.CharacterSmooth_2] );
					f_sprite.EnableButton( ButtonNames[(int)Button.CharacterSmooth_1] );
					f_sprite.DisableButton( ButtonNames[(int)Button.CharacterSmooth_2] );
					break;
			}
		}

		//=========================================================================
		// Functionの更新
		//=========================================================================
		private void UpdateFunction( Function function, FunctionStatus functionStatus ) {
			// Looks up the ShopItemInfo whose no equals the function's item number. The list must
			// contain that entry: Find returns null when nothing matches, and the lines below read
			// its fields.
			int storeItemType = FunctionInfos[(int)function].storeItemType;
			ShopItemInfo shopItemInfo = Data.GetShopItemInfoList().Find(( ShopItemInfo c ) => { return c.no == storeItemType; });

			f_sprite.Show( FunctionInfos[(int)function].buttonName );
			f_sprite.SetText( shopItemInfo.name,					"text_name",		FunctionInfos[(int)function].buttonName );
			f_sprite.SetText( shopItemInfo.featureDescription,	"text_description",	FunctionInfos[(int)function].buttonName );
			// The state image follows the status; for example, Enable uses
			// FunctionStatusImageNames[2].
			f_sprite.SetSprite( FunctionStatusImageNames[(int)functionStatus], "state", FunctionInfos[(int)function].buttonName );

			switch( functionStatus ) {
				// Not purchased: the icon name gets a _none suffix, and the button is gray and
				// disabled.
				case FunctionStatus.Invalid:
					f_sprite.SetSprite( shopItemInfo.spriteName + "_none", "icon", FunctionInfos[(int)function].buttonName );
					f_sprite.SetButtonColor( UnityEngine.Color.gray, MenuSprite.ButtonStatus.Normal, FunctionInfos[(int)function].buttonName );
					f_sprite.DisableButton( FunctionInfos[(int)function].buttonName );
					break;

				// Purchased but off: plain icon, white and pressable.
				case FunctionStatus.Disable:
					f_sprite.SetSprite( shopItemInfo.spriteName, "icon", FunctionInfos[(int)function].buttonName );
					f_sprite.SetButtonColor( UnityEngine.Color.white, MenuSprite.ButtonStatus.Normal, FunctionInfos[(int)function].buttonName );
					f_sprite.EnableButton( FunctionInfos[(int)function].buttonName );
					break;

				// Purchased and on: plain icon, green and pressable.
				case FunctionStatus.Enable:
					f_sprite.SetSprite( shopItemInfo.spriteName, "icon", FunctionInfos[(int)function].buttonName );
					f_sprite.SetButtonColor( UnityEngine.Color.green, MenuSprite.ButtonStatus.Normal, FunctionInfos[(int)function].buttonName );
					f_sprite.EnableButton( FunctionInfos[(int)function].buttonName );
					break;
			}
		}

		//=========================================================================
		// Functionの一覧を更新
		//=========================================================================
		private void UpdateFunctionList() {
			// Each function's status is Invalid when shopItemPurchaseds is false for its item, and
			// otherwise Enable or Disable by its paired flag. The item and flag pairs must match
			// the ones toggled in _MenuSelect.
			UpdateFunction( Function.DefenseUp,		Work.playData.shopItemPurchaseds[2] ? ( Work.playData.IsFlagSet( 13 )	? FunctionStatus.Enable : FunctionStatus.Disable ) : FunctionStatus.Invalid );
			UpdateFunction( Function.MoveSpeedUp,	Work.playData.shopItemPurchaseds[3] ? ( Work.playData.IsFlagSet( 12 )	? FunctionStatus.Enable : FunctionStatus.Disable ) : FunctionStatus.Invalid );
			UpdateFunction( Function.LifeGaugeShow,	Work.playData.shopItemPurchaseds[4] ? ( Work.playData.IsFlagSet( 11 )	? FunctionStatus.Enable : FunctionStatus.Disable ) : FunctionStatus.Invalid );
			UpdateFunction( Function.HammerPowerUp,	Work.playData.shopItemPurchaseds[8] ? ( Work.playData.IsFlagSet( 14 )	? FunctionStatus.Enable : FunctionStatus.Disable ) : FunctionStatus.Invalid );
			UpdateFunction( Function.AdRemove,		Work.playData.shopItemPurchaseds[25] ? ( Work.playData.IsFlagSet( 15 )	? FunctionStatus.Enable : FunctionStatus.Disable ) : FunctionStatus.Invalid );
		}

		//=========================================================================
		// ページの更新
		//=========================================================================
		private void UpdatePage( int runTime=0 ) {
			// Tables sit side by side 160 units apart, and all shift left by the current page's
			// offset. On KeyConfig (1) the offset is 160, so the four tables move to -160, 0, 160
			// and 320, putting table_2 at 0. runTime 0 places them at once; a positive runTime
			// animates with spring interpolation.
			float pageWidth = 160.0f;
			float totalWidth = pageWidth * (int)f_page;
			for( int i = 0; i < TableNames.Length; ++i ) {
				f_sprite.MovePosition( pageWidth * i - totalWidth, 0.0f, 0.0f, runTime, Mathf.InterpolationMode.Spring, Mathf.InterpolationLoopType.None, 0, TableNames[i] );
			}

			// ナビゲートボタンの表示更新
			if( f_page == Page.Main ) {
				// Prev is hidden on the first page and Next on the last, while the middle pages
				// show both.
				f_sprite.Hide( ButtonNames[(int)Button.Prev] );
				f_sprite.Show( ButtonNames[(int)Button.Next] );

				f_sprite.SetText( Data.GetText( 3020 ), "text_center" );
			}

			if( f_page == Page.KeyConfig || f_page == Page.Function_1 ) {
				f_sprite.Show( ButtonNames[(int)Button.Prev] );
				f_sprite.Show( ButtonNames[(int)Button.Next] );

				f_sprite.SetText( Data.GetText( 3020 ), "text_center" );
			}

			if( f_page == Page.Function_2 ) {
				f_sprite.Show( ButtonNames[(int)Button.Prev] );
				f_sprite.Hide( ButtonNames[(int)Button.Next] );

				f_sprite.SetText( Data.GetText( 3020 ), "text_center" );
			}
		}
	}
}
