/*
 * Runs the save/load slot screen as a per-frame phase machine. OnUpdate dispatches on the current
 * phase, and each phase handler does its setup when the phase time is 0 and later moves on with
 * SetPhase. The flow loads the prefab, may show a review request, fades in, and then waits for
 * button input. That input leads to page changes, yes/no confirmations, a shop, an error dialog or
 * the timed saving sequence, and finally a fade-out and exit with an exit code. SetMode must be
 * called before the open phase, and dialogs and the shop are shared through Work fields, where
 * null means none is open.
 */
using System;
using System.Collections.Generic;

namespace Evlelia
{
	public class TypeWriter : Task
	{
		/// <summary>
		/// Load disables empty slots and offers a new game. Save needs an item check before
		/// confirming. AnytimeSave and GameClearedSave go straight to the confirmation, and
		/// GameClearedSave also sets the cleared flag and keeps item 46.
		/// </summary>
		public enum Mode
		{
			Save,
			AnytimeSave,
			GameClearedSave,
			Load,
			Num
		}

		private enum Slot
		{
			A,
			B,
			C,
			Num
		}
		/// <summary>
		/// Values from Close to NewGame are indexes into ButtonNames, so the two must keep the same
		/// order. Slot_1 to Slot_3 are consecutive, so a button's slot offset is its value minus
		/// Slot_1.
		/// </summary>
		private enum Menu
		{
			None = -1,
			Close,
			Prev,
			Next,
			Slot_1,
			Slot_2,
			Slot_3,
			Shop,
			NewGame,
			Num
		}

		static string[] ButtonNames = {
			"button_close",
			"button_prev",
			"button_next",
			"button_slot_1",
			"button_slot_2",
			"button_slot_3",
			"button_shop",
			"button_new",
		};
		static string[] SlotButtonNames = {
			"button_slot_1",
			"button_slot_2",
			"button_slot_3",
		};
		/// <summary>
		/// Indexed by digit value. Slot labels use index slot number plus one, so slots 0 to 8 show
		/// as 1 to 9.
		/// </summary>
		static string[] ZenkakuNumbers = {
			"０",
			"１",
			"２",
			"３",
			"４",
			"５",
			"６",
			"７",
			"８",
			"９",
		};
		static string[] PageNames = {
			"page_1",
			"page_2",
			"page_3",
		};
		/// <summary>
		/// Indexed by (int)f_mode, one entry per Mode value in declaration order; the three save
		/// modes share one subtitle.
		/// </summary>
		static string[] SubTitleNames = {
			"subtitle_save",
			"subtitle_save",
			"subtitle_save",
			"subtitle_load",
			"subtitle_newgame",
		};

		/// <summary>
		/// UpdateSlot raises f_pageMax to PAGE_MAX_EXTEND once shop item index 7 is purchased,
		/// giving 3 pages of 3 slots, which is 9 slots.
		/// </summary>
		private const int		PAGE_MAX_DEFAULT		= 1;
		private const int		PAGE_MAX_EXTEND			= 3;
		private const int		SLOT_PER_PAGE			= 3;

		public const int		EXIT_CODE_CANCELED		= 1;
		public const int		EXIT_CODE_LOADED		= 2;
		public const int		EXIT_CODE_SAVED			= 3;
		
		/// <summary>
		/// Phase numbers are not contiguous; SetMode relies on PHASE_RESOURCE_LOAD being below
		/// PHASE_OPEN.
		/// </summary>
		private const int		PHASE_RESOURCE_LOAD		= 0;
		private const int		PHASE_OPEN				= 1;
		private const int		PHASE_MENU_SELECT		= 2;
		private const int		PHASE_PAGE_CHANGE		= 3;
		private const int		PHASE_NEW_CONFIRM		= 5;
		private const int		PHASE_LOAD_CONFIRM		= 6;
		private const int		PHASE_SAVE_CONFIRM		= 7;
		private const int		PHASE_SAVING			= 8;
		private const int		PHASE_SAVE_ERROR		= 9;
		private const int		PHASE_SHOP				= 11;
		private const int		PHASE_CLOSE				= 13;
		private const int		PHASE_REVIEW			= 50;

		private MenuSprite		f_sprite;
		private int				f_pageMax				= PAGE_MAX_DEFAULT;
		private int				f_pageNo;
		/// <summary>
		/// Page shown by the previous UpdateSlot call; compared with f_pageNo to pick the slide
		/// direction.
		/// </summary>
		private int				f_lastPageNo;
		private Menu			f_selectedMenu			= Menu.None;
		private int				f_selectedSlotNo;
		private Mode			f_mode;
		/// <summary>
		/// Home positions of the three slot buttons, captured once the prefab is loaded.
		/// Page-change slides start offset from these and end on them.
		/// </summary>
		private UnityEngine.Vector3[]	f_slotButtonPositions	= new UnityEngine.Vector3[SLOT_PER_PAGE];

		private ReviewRequest	f_reviewRequest;

		public TypeWriter()
		{
		}

		public override void OnAwake()
		{
			SetName( "TypeWriter" );
			SetPauseGroup( PauseGroup.C );
			CreateSprite();
		}

		public override void OnStart()
		{
		}

		public override void OnUpdate()
		{
			switch( GetPhase() ) {
			case PHASE_RESOURCE_LOAD:	_ResourceLoad();	break;
			case PHASE_OPEN:			_Open();			break;
			case PHASE_MENU_SELECT:		_MenuSelect();		break;
			case PHASE_PAGE_CHANGE:		_PageChange();		break;
			case PHASE_NEW_CONFIRM:		_NewConfirm();		break;
			case PHASE_LOAD_CONFIRM:	_LoadConfirm();		break;
			case PHASE_SAVE_CONFIRM:	_SaveConfirm();		break;
			case PHASE_SAVING:			_Saving();			break;
			case PHASE_SAVE_ERROR:		_SaveError();		break;
			case PHASE_SHOP:			_Shop();			break;
			case PHASE_CLOSE:			_Close();			break;
			case PHASE_REVIEW:			_Review();			break;
			}
		}

		public override void OnDestroy()
		{
			DeleteSprite();
		}
		
		/// <summary>
		/// Creates the UI sprite only once and keeps it hidden; _Open shows it after the prefab
		/// data has been applied.
		/// </summary>
		protected void CreateSprite()
		{
			if( f_sprite == null ) {
				f_sprite = graphic.AddSprite( typeof(MenuSprite) ) as MenuSprite;
				f_sprite.SetName( "TypeWriter_sprite" );
				f_sprite.SetRenderTarget( Define.LAYER_UI, true );
				f_sprite.SetTextFilterMode( MenuSprite.TextFilterMode.Point );
				f_sprite.SetPosition( 0f, 0f, Define.Z_SUB );
				f_sprite.Hide();
			}
		}
		
		protected void DeleteSprite()
		{
			if( f_sprite != null ) {
				graphic.RemoveSprite( f_sprite );
				f_sprite = null;
			}
		}
		
		/// <summary>
		/// Starts the prefab load on the first frame, then polls each frame until loading ends
		/// before applying the data.
		/// </summary>
		private void _ResourceLoad()
		{
			if( GetPhaseTime() == 0 ) {
				resourceLoader.LoadRsPrefab( "MenuPrefabs/Subs/sub_typewriter" );
			}
			else if( !resourceLoader.IsLoading() ) {
				// 表示
				f_sprite.SetData( "MenuPrefabs/Subs/sub_typewriter" );
				f_sprite.PlayAnimation( "wait" );
				f_sprite.SetScale( UnityEngine.Screen.width*display.GetScreenScale(), UnityEngine.Screen.height*display.GetScreenScale(), 1f, "base" );
				f_sprite.Hide( "button_shop" );
				f_sprite.Hide( "button_new" );
				f_sprite.SetText( Data.GetText( 3040 ), "text_center", "button_shop" );
				f_sprite.SetText( Data.GetText( 3050 ), "text_new", "button_new" );		// いまあそんでいるじぶんが かこになります
				for( int slot=0; slot<SLOT_PER_PAGE; slot++ ) {
					f_slotButtonPositions[slot] = f_sprite.GetPosition( SlotButtonNames[slot] );
				}

				if( f_mode == Mode.Load ) {
					// A review prompt needs three things: not yet answered, at least one play, and
					// a playCount that is a multiple of 5. So playCount 10 goes to PHASE_REVIEW,
					// while 7 or 0 go to PHASE_OPEN.
					if( Work.playData.reviewAnswered || Work.playData.playCount == 0 || ( Work.playData.playCount % 5 ) != 0 ) {
						// アンケート済み or 初プレイ or アンケート誘わない日
						SetPhase( PHASE_OPEN );
					}
					else {
						// アンケート誘う
						SetPhase( PHASE_REVIEW );
					}
				}
				else {
					SetPhase( PHASE_OPEN );
				}
			}
		}

		private void _Open()
		{
			if( GetPhaseTime() == 0 ) {
				f_sprite.Show();
				// Clears all slot and title texts before the page is chosen and filled.
				Reset();
				if( Work.playData.currentSaveSlot != SaveSlot.None ) {
					// Opens on the page that holds the current slot, so slot 4 gives 4/3 = page 1.
					f_pageNo = (int)Work.playData.currentSaveSlot/SLOT_PER_PAGE;
				}
				else {
					f_pageNo = 0;
				}
				UpdateSubTitle();
				UpdateSlot();
				// The phase stays here until the 5-frame fade-in finishes.
				Work.transition.FadeIn( 5 );
			}
			else if( !Work.transition.IsPlaying() ) {
				SetPhase( PHASE_MENU_SELECT );
			}
		}

		private void _MenuSelect()
		{
			if( GetPhaseTime() == 0 ) {
				// チュートリアルメッセージ
				if( f_mode == Mode.Save ) {
					// While PlayTutorial returns true, the phase time is rewound to 0. This
					// first-frame block then runs again next frame, and the buttons are only
					// enabled once it returns false.
					if( Work.PlayTutorial( 180010 ) ) {
						SetPhaseTime( 0 );
						return;
					}
				}
				f_sprite.EnableButton();
				UpdateSlot();
			}
			f_selectedMenu = Menu.None;
			// The first decided button in Menu order wins; the B button then overrides any of them
			// with Close.
			for( int menu=0; menu<(int)Menu.Num; menu++ ) {
				if( f_sprite.GetButtonStatus( ButtonNames[menu] ) == MenuSprite.ButtonStatus.Decided ) {
					f_selectedMenu = (Menu)menu;
					break;
				}
			}
			if( input.joypad.IsButtonDown( Joypad.Button.B ) ) {
				f_selectedMenu = Menu.Close;
			}
			switch( f_selectedMenu ) {
			case Menu.Prev:
				sound.effect.Play( Define.SE_PAGE );
				// Pages wrap: prev from page 0 goes to f_pageMax - 1, and next past the last page
				// returns to 0.
				if( --f_pageNo < 0 ) {
					f_pageNo = f_pageMax - 1;
				}
				SetPhase( PHASE_PAGE_CHANGE );
				break;
			case Menu.Next:
				sound.effect.Play( Define.SE_PAGE );
				if( ++f_pageNo >= f_pageMax ) {
					f_pageNo = 0;
				}
				SetPhase( PHASE_PAGE_CHANGE );
				break;
			case Menu.Close:
				sound.effect.Play( Define.SE_CANCEL );
				SetExitCode( EXIT_CODE_CANCELED );
				SetPhase( PHASE_CLOSE );
				break;
			case Menu.Shop:
				sound.effect.Play( Define.SE_DECISION );
				SetPhase( PHASE_SHOP );
				break;
			case Menu.Slot_1:
			case Menu.Slot_2:
			case Menu.Slot_3:
				sound.effect.Play( Define.SE_DECISION );
				// Slot number is page times 3 plus the button offset, so page 1 with Slot_2 gives
				// 1*3 + 1 = 4.
				f_selectedSlotNo = f_pageNo*SLOT_PER_PAGE + ( (int)f_selectedMenu - (int)Menu.Slot_1 );
				if( f_mode == Mode.Load ) {
					// A saveTime of 0 marks an empty slot, so picking one when loading starts a
					// new game instead.
					if( Work.playData.slots[f_selectedSlotNo].saveTime == 0 ) {
						// 新規スロットをロード
						SetPhase( PHASE_NEW_CONFIRM );
					}
					else {
						SetPhase( PHASE_LOAD_CONFIRM );
					}
				}
				else if( f_mode == Mode.Save ) {
					// フリーセーブアイテムを持ってる場合は場所を選ばなくてもセーブできる
					if( Work.playData.shopItemPurchaseds[10] || Work.game.HaveItemInBelonging( 46, 1 ) ) {
						SetPhase( PHASE_SAVE_CONFIRM );
					}
					else {
						SetPhase( PHASE_SAVE_ERROR );
					}
				}
				else {
					// AnytimeSave and GameClearedSave skip the item check.
					SetPhase( PHASE_SAVE_CONFIRM );
				}
				break;
			case Menu.NewGame:
				sound.effect.Play( Define.SE_DECISION );
				SetPhase( PHASE_NEW_CONFIRM );
				break;
			}
		}

		private void _PageChange()
		{
			// Refills the slots and starts the 10-frame slide. Menu select resumes at frame 15,
			// after the staggered slides of up to 14 frames end.
			if( GetPhaseTime() == 0 ) {
				UpdateSlot( 10 );
			}
			if( GetPhaseTime() == 15 ) {
				SetPhase( PHASE_MENU_SELECT );
			}
		}
		
		private void _NewConfirm()
		{
			// Work.yesNoDialog is shared: null means this phase has not opened its dialog yet, so
			// it is created on the first frame and polled after that.
			if( Work.yesNoDialog == null ) {
				f_sprite.DisableButton();
				Work.yesNoDialog = AddTask( typeof(YesNoDialog) ) as YesNoDialog;
				Work.yesNoDialog.SetMessage( Data.GetText( 1500 ) );
				Work.yesNoDialog.Open( 10 );
			}
			else if( Work.yesNoDialog.IsMenuDecided() ) {
				switch( Work.yesNoDialog.GetSelectedMenu() ) {
				case Dialog.Menu.Yes:
					// はじめから プレイ開始
					Work.playData.InitTempSlot();
					Work.playData.currentSaveSlot = SaveSlot.None;
					SetExitCode( EXIT_CODE_LOADED );
					SetPhase( PHASE_CLOSE );
					break;
				case Dialog.Menu.No:
					// No takes several frames: the dialog is closed while opened, then exited and
					// the shared reference cleared once closed, and only then does menu select
					// resume.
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

		private void _LoadConfirm()
		{
			if( Work.yesNoDialog == null ) {
				f_sprite.DisableButton();
				string message = Data.GetText( 1510 );	// #<SLOT_NO>からはじめますか
				// Shows the slot number plus one in full-width digits, so slot 0 shows １.
				message = message.Replace( "<SLOT_NO>", ZenkakuNumbers[1+f_selectedSlotNo] );
				Work.yesNoDialog = AddTask( typeof(YesNoDialog) ) as YesNoDialog;
				Work.yesNoDialog.SetMessage( message );
				Work.yesNoDialog.Open( 10 );
			}
			else if( Work.yesNoDialog.IsMenuDecided() ) {
				switch( Work.yesNoDialog.GetSelectedMenu() ) {
				case Dialog.Menu.Yes:
					Work.playData.currentSaveSlot = (SaveSlot)f_selectedSlotNo;
					Work.playData.CopySlotToTemp( Work.playData.currentSaveSlot );
					SetExitCode( EXIT_CODE_LOADED );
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

		private void _SaveConfirm()
		{
			if( Work.yesNoDialog == null ) {
				f_sprite.DisableButton();
				string message = Data.GetText( 1520 );	// #<SLOT_NO>にセーブしますか
				message = message.Replace( "<SLOT_NO>", ZenkakuNumbers[1+f_selectedSlotNo] );
				Work.yesNoDialog = AddTask( typeof(YesNoDialog) ) as YesNoDialog;
				Work.yesNoDialog.SetMessage( message );
				Work.yesNoDialog.Open( 10 );
			}
			else if( Work.yesNoDialog.IsMenuDecided() ) {
				switch( Work.yesNoDialog.GetSelectedMenu() ) {
				case Dialog.Menu.Yes:
					// Unlike loading, Yes waits for the dialog to close and be removed before the
					// saving phase starts.
					if( Work.yesNoDialog.IsOpened() ) {
						Work.yesNoDialog.Close();
					}
					else if( Work.yesNoDialog.IsClosed() ) {
						Work.yesNoDialog.Exit();
						Work.yesNoDialog = null;
						SetPhase( PHASE_SAVING );
					}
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
		
		private void _Saving()
		{
			// Position of the chosen slot on its page, so slot 4 gives 4 % 3 = 1, the second
			// button.
			int n = f_selectedSlotNo%SLOT_PER_PAGE;
			string textSlotNumber = "text_slot_no_"+(1+n);
			string textPlayerName = "text_character_name_"+(1+n);
			string textSaveCount = "text_save_count_"+(1+n);
			string textSaveTo = "text_save_place_"+(1+n);
			string textPlayTime = "text_play_time_"+(1+n);
			// All data changes and the save happen on frame 0; later frames only animate the
			// result.
			if( GetPhaseTime() == 0 ) {
				// フリーセーブアイテムを使用してない場合は削除
				if( !Work.playData.shopItemPurchaseds[10] && f_mode != Mode.GameClearedSave ) {
					Work.game.RemoveItemFromBag( 46, 1 );
				}
				// 死亡数コピー
				if( Work.playData.currentSaveSlot == SaveSlot.None ) {	// 新規スロットへのセーブ
					Work.playData.deadCounts[f_selectedSlotNo] = Work.deadCount;
				}
				else {	// すでにデータがあるスロットへのセーブ
					Work.playData.deadCounts[f_selectedSlotNo] = Work.playData.deadCounts[(int)Work.playData.currentSaveSlot];
				}
				if( f_mode == Mode.GameClearedSave ) {
					Work.playData.SetFlag( Define.FLAG_GAME_CLEARED );
				}
				// 現在スロット
				Work.playData.currentSaveSlot = (SaveSlot)f_selectedSlotNo;
				// 最後にいたマップ
				Work.playData.lastMapID = 0;
				// 置ける物をポストから下ろす
				for( int i=0; i<Work.playData.belongingsInPost.Length; i++ ) {
					Belonging belonging = Work.playData.belongingsInPost[i];
					// Moved entries are settled: items that can be held in numbers are cleared
					// from the entry, while others only lose the moved flag.
					if( belonging.moved ) {
						ItemInfo info = Data.GetItemInfoBySerialNo( belonging.itemType );
						if( info != null && info.haveMany ) {
							// 複数持てる物
							belonging.itemType = Define.ITEM_TYPE_NONE;
							belonging.count = 0;
							belonging.moved = false;
						}
						else {
							// 一個しか持てない物
							belonging.moved = false;
						}
					}
				}
				// ショップで購入した物
				{
					List<ShopItemInfo> infoList = Data.GetShopItemInfoList();
					foreach( ShopItemInfo info in infoList ) {
				        ItemInfo itemInfo = Data.GetItemInfo( info.itemID );
				        // Purchase flags are cleared for shop items whose item is not held in the
				        // post.
				        if( itemInfo != null && !Work.playData.HaveItemInPost( itemInfo.serialNo ) ) {
							Work.playData.shopItemPurchaseds[info.no] = false;
				        }
					}
				}
				// 複数セーブ
				Work.playData.shopItemPurchaseds[1] = false;
				// セーブに場所をつける
				Work.playData.shopItemPurchaseds[31] = false;
				Work.playData.shopItemPurchaseds[32] = false;
				// キャラパラメータをセーブに反映
				Work.playData.SaveCharacterParam();
				// 敵パラメータをセーブに反映
				Work.playData.SaveEnemyParam();
				// 時間
				Work.playData.saveTime = Date.GetUnixTime(-1);
				// セーブ回数
				Work.playData.saveCount++;
				// テンポラリスロットからコピー
				Work.playData.CopyTempToSlot( (SaveSlot)f_selectedSlotNo );
				// テンポラリスロットは無効化
				Work.playData.tempSlotSaveDataEnabled = false;
				// セーブ
				Work.playData.Save( 1 );
				// 解析用データを送信
				Work.guaSendPlayTime(Work.playData.playTime);
				Work.guaSendSaveCount(Work.playData.saveCount);
				Work.guaSendEquippedItemType(Work.game.GetEquippedItemType());
				Work.guaSendTextResolution(Work.playData.textResolution);
				Work.guaSendMessageSpeed(Work.playData.messageSpeed);
				Work.guaSendSaveMap(Work.playData.currentMapID);
				Work.guaSendDirectionKeyType(Work.playData.directionKeyType);
				// 再描画
				UpdateSlot();
				// 選択したのボタン以外を消す
				for( int slot=0; slot<SLOT_PER_PAGE; slot++ ) {
					if( slot != n ) {
						f_sprite.Hide( "button_slot_"+(1+slot) );
					}
				}
				// Hidden now so that frames 10, 15 and 20 can reveal them one at a time; only the
				// chosen slot's button stays visible.
				f_sprite.Hide( textPlayerName );
				f_sprite.Hide( textSaveCount );
				f_sprite.Hide( textSaveTo );
				f_sprite.Hide( textPlayTime );
				f_sprite.Hide( "button_close" );
				f_sprite.Hide( "button_prev" );
				f_sprite.Hide( "button_next" );
				f_sprite.Hide( "button_shop" );
				// ボタンを押せなくする
				f_sprite.DisableButton();
			}
			// Timeline in phase frames: at 10 the name and count appear with a sound, at 15 the
			// place, and at 20 the time. At 40 the chosen button bounces 200 units left over 35
			// frames, and at 80 the screen closes with EXIT_CODE_SAVED.
			if( GetPhaseTime() == 10 ) {
				sound.effect.Play( Define.SE_TYPEWRITER );
				f_sprite.Show( textPlayerName );
				f_sprite.Show( textSaveCount );
			}
			if( GetPhaseTime() == 15 ) {
				f_sprite.Show( textSaveTo );
			}
			if( GetPhaseTime() == 20 ) {
				f_sprite.Show( textPlayTime );
			}
			if( GetPhaseTime() == 40 ) {
				UnityEngine.Vector3 position = f_sprite.GetPosition( SlotButtonNames[n] );
				f_sprite.MovePosition( position.x - 200f, position.y, position.z, 35, Mathf.InterpolationMode.OutBounce, Mathf.InterpolationLoopType.None, 0, SlotButtonNames[n] );
			}
			if( GetPhaseTime() == 80 ) {
				SetExitCode( EXIT_CODE_SAVED );
				SetPhase( PHASE_CLOSE );
			}
		}
		
		private void _SaveError()
		{
			// Work.okDialog is shared the same way as the yes/no dialog: created once here, then
			// polled.
			if( Work.okDialog == null ) {
				sound.effect.Play( Define.SE_ERROR );
				Work.okDialog = AddTask( typeof(OKDialog) ) as OKDialog;
				Work.okDialog.SetMessage( Data.GetText( 1530 ) );	// ブックビボーをつければ 谷底の泉以外でもセーブできるようになります
				Work.okDialog.SetMenuLabel( Dialog.Menu.Shop, Data.GetText( 1531 ) );
				Work.okDialog.Open( 10 );
				Work.okDialog.HideShopButton();
			}
			else if( Work.okDialog.IsMenuDecided() ) {
				// The choice is acted on only after the dialog has fully closed, after which it is
				// exited and the shared reference cleared.
				if( Work.okDialog.IsOpened() ) {
					Work.okDialog.Close();
				}
				else if ( Work.okDialog.IsClosed() ) {
					switch( Work.okDialog.GetSelectedMenu() ) {
					case Dialog.Menu.OK:
						SetPhase( PHASE_MENU_SELECT );
						break;
					case Dialog.Menu.Shop:
						SetPhase( PHASE_SHOP );
						break;
					}
					Work.okDialog.Exit();
					Work.okDialog = null;
				}
			}
		}

		private void _Shop()
		{
			if( Work.shop == null ) {
				Work.shop = AddTask( typeof(Shop) ) as Shop;
				// GetLastPhase tells whether the shop was reached from the save error dialog or
				// from the Shop button, and each selects a different shop item type.
				if( GetLastPhase() == PHASE_SAVE_ERROR ) {
					Work.shop.SetShopItemType( 10 );
				}
				else {
					Work.shop.SetShopItemType( 7 );

				}
			}
			else if( Work.shop.IsExited() ) {
				// Clearing the reference lets a later visit create a new shop.
				Work.shop = null;
				SetPhase( PHASE_MENU_SELECT );
			}
		}

		private void _Review()
		{
			// Runs before PHASE_OPEN, so the slot screen stays hidden while the review request
			// task is active.
			if( f_reviewRequest == null ) {
				f_reviewRequest = AddTask( typeof(ReviewRequest) ) as ReviewRequest;
			}
			else if( f_reviewRequest.IsExited() ) {
				SetPhase( PHASE_OPEN );
			}
		}

		private void _Close()
		{
			if( GetPhaseTime() == 0 ) {
				// Fades out over 5 frames. When it is done, any yes/no dialog left alive by a Yes
				// in the new-game or load confirmation is exited before this task exits.
				Work.transition.FadeOut( 5 );
			}
			else if( !Work.transition.IsPlaying() ) {
				if( Work.yesNoDialog != null ) {
					Work.yesNoDialog.Exit();
					Work.yesNoDialog = null;
				}
				Exit();
			}
		}

		public void SetMode( Mode mode )
		{
			// Ignored once the phase reaches PHASE_OPEN, so it must be called while resources are
			// loading.
			if( GetPhase() < PHASE_OPEN ) {
				f_mode = mode; 
			}
		}

		private void UpdateSubTitle()
		{
			f_sprite.SetSprite( SubTitleNames[(int)f_mode], "subtitle" );
		}

		/// <summary>
		/// Fills the three slot buttons of f_pageNo from Work.playData.slots and updates the page
		/// indicator and navigation buttons. With runTime &gt; 0 it also slides each button in from
		/// 200 units away, taking runTime, runTime+2 and runTime+4 frames.
		/// </summary>
		private void UpdateSlot( int runTime=0 )
		{
			if( Work.playData.shopItemPurchaseds[7] ) {
				f_pageMax = PAGE_MAX_EXTEND;
			}
			for( int i=0; i<SLOT_PER_PAGE; i++ ) {
				// テキストパーツの名前を調べる
				string textSlotNumber = "text_slot_no_"+(1+i);
				string textPlayerName = "text_character_name_"+(1+i);
				string textSaveCount = "text_save_count_"+(1+i);
				string textSaveTo = "text_save_place_"+(1+i);
				string textPlayTime = "text_play_time_"+(1+i);
				string facePartName = "face_"+(1+i);
				string medalPartName = "medal_"+(1+i);
				// セーブデータ情報の更新
				int slotNumber = f_pageNo*SLOT_PER_PAGE+i;
				PlayData.Slot slot = Work.playData.slots[slotNumber];
				string textData = ZenkakuNumbers[1+slotNumber];
				f_sprite.Hide( medalPartName );
				if( slot.saveTime != 0 ) {

					// オブジェクト
					CharacterInfo characterInfo = Data.GetCharacterInfoBySerialNo( (int)slot.playerCharacterType );
					string sName = characterInfo.name;
					// Three full-width digits of the save count, so 42 gives ／０４２; counts past 999
					// keep only the last three digits.
					string sSaveCount = "／"+ZenkakuNumbers[( slot.saveCount/100 )%10]+ZenkakuNumbers[( slot.saveCount/10 )%10]+ZenkakuNumbers[( slot.saveCount%10 )];
					string sPlace = "ERROR";
					// Cleared games show a fixed place text and a good or bad medal instead of the
					// map name; an unknown map leaves ERROR.
					if( slot.IsFlagSet( Define.FLAG_GAME_CLEARED ) ) {
						sPlace = Data.GetText( 3065 );
						f_sprite.SetSprite( slot.IsFlagSet( Define.FLAG_GOOD_END_CLEARED ) ? "medal_good" : "medal_bad", medalPartName );
						f_sprite.Show( medalPartName );
					}
					else {
						MapInfo mapInfo = Data.GetMapInfo( slot.currentMapID );
						if( mapInfo != null ) {
							sPlace = mapInfo.name;
						}
					}
					string sPlayTime = Date.TimeToString( slot.saveTime, "yyyy-MM-dd HH:mm:ss" );
					// The face sprite name is the character type zero-padded to three digits: type
					// 7 gives "0007", its last three characters "007", so "007_normal".
					string n = "000" + (int)slot.playerCharacterType;
					string spriteFace = n.Substring(n.Length - 3, 3) + "_normal";

					// 更新
					f_sprite.SetText( textData, textSlotNumber );
					f_sprite.SetText( sName, textPlayerName );
					f_sprite.SetText( sSaveCount, textSaveCount );
					f_sprite.SetText( sPlace, textSaveTo );
					f_sprite.SetText( sPlayTime, textPlayTime );
					f_sprite.SetSprite( spriteFace, facePartName );
					f_sprite.EnableButton( SlotButtonNames[i] );
				} else {
					f_sprite.SetText( textData, textSlotNumber );
					f_sprite.SetText( string.Empty, textPlayerName );
					f_sprite.SetText( string.Empty, textSaveCount );
					f_sprite.SetText( Data.GetText( 3060 ), textSaveTo );
					f_sprite.SetText( string.Empty, textPlayTime );
					f_sprite.SetSprite( string.Empty, facePartName );
					// Empty slots cannot be picked when loading, but they can be saved into.
					if( f_mode == Mode.Load ) {
						f_sprite.DisableButton( SlotButtonNames[i] );
					}
					else {
						f_sprite.EnableButton( SlotButtonNames[i] );
					}
				}
				f_sprite.Hide( "mark" , SlotButtonNames[i] );
				// The mark shows which button holds the slot currently in use.
				if( slotNumber == (int)Work.playData.currentSaveSlot ) {
					f_sprite.Show( "mark" , SlotButtonNames[i] );
				}
				// 動作
				if( runTime > 0 ) {
					// Slides in from the left (-200) when moving to an earlier page and from the
					// right otherwise. This must be read before f_lastPageNo is updated below.
					float xp = 200f*( f_lastPageNo > f_pageNo ? -1 : 1 );
					f_sprite.SetPosition( f_slotButtonPositions[i].x + xp, f_slotButtonPositions[i].y, f_slotButtonPositions[i].z, SlotButtonNames[i] );
					f_sprite.MovePosition( f_slotButtonPositions[i].x, f_slotButtonPositions[i].y, f_slotButtonPositions[i].z, runTime+i*2, Mathf.InterpolationMode.Spring, Mathf.InterpolationLoopType.None, 0, SlotButtonNames[i] );
				}
			}
			// その他の更新
			if( f_mode == Mode.Save ) {
				if( Work.playData.shopItemPurchaseds[10] ) {
					f_sprite.Show( "ink" );
				}
				if( !Work.playData.shopItemPurchaseds[7] ) {
					f_sprite.Hide( "button_shop" );
				}
				else {
					f_sprite.Hide( "button_shop" );
				}
			}
			// The new-game button appears only on the first page of the load screen.
			if( f_mode == Mode.Load && f_pageNo == 0 ) {
				f_sprite.Show( "button_new" );
			}
			else {
				f_sprite.Hide( "button_new" );
			}
			// The page indicator appears only when more than one page is available.
			if( f_pageMax > 1 ) {
				f_sprite.SetSprite( PageNames[f_pageNo], "page" );
				f_sprite.Show( "page" );
			}
			else {
				f_sprite.Hide( "page" );
			}
			f_lastPageNo = f_pageNo;
			// ボタン
			f_sprite.Show( "button_prev" );
			f_sprite.Show( "button_next" );
			// Prev is hidden on the first page and next on the last; with a single page both are
			// hidden.
			if( f_pageNo == 0 ) {
				f_sprite.Hide( "button_prev" );
			}
			if( f_pageNo >= f_pageMax-1 ) {
				f_sprite.Hide( "button_next" );
			}
		}

		/// <summary>
		/// Blanks every slot and title text so no earlier content shows while the screen fades in.
		/// </summary>
		private void Reset()
		{
			// スロット数
			f_sprite.SetText( string.Empty, "text_slot_no_1" );
			f_sprite.SetText( string.Empty, "text_slot_no_2" );
			f_sprite.SetText( string.Empty, "text_slot_no_3" );
			// キャラ名
			f_sprite.SetText( string.Empty, "text_character_name_1" );
			f_sprite.SetText( string.Empty, "text_character_name_2" );
			f_sprite.SetText( string.Empty, "text_character_name_3" );
			// #/## セーブ数
			f_sprite.SetText( string.Empty, "text_save_count_1" );
			f_sprite.SetText( string.Empty, "text_save_count_2" );
			f_sprite.SetText( string.Empty, "text_save_count_3" );
			// プレイヤーのいる場所
			f_sprite.SetText( string.Empty, "text_save_place_1" );
			f_sprite.SetText( string.Empty, "text_save_place_2" );
			f_sprite.SetText( string.Empty, "text_save_place_3" );
			// プレイ時間
			f_sprite.SetText( string.Empty, "text_play_time_1" );
			f_sprite.SetText( string.Empty, "text_play_time_2" );
			f_sprite.SetText( string.Empty, "text_play_time_3" );
			// タイトル
			f_sprite.SetText( string.Empty, "text_subtitle" );
			f_sprite.SetText( string.Empty, "text_newgame" );
			f_sprite.SetText( string.Empty, "text_title" );
			// 却下
			f_sprite.Hide( "button_shop" );
		}
	}
}
