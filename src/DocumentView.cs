/*
 * Document list screen run as a task. It loads its menu prefabs and gives each document button an
 * icon based on whether the player owns that document. The player then scrolls through three
 * tables of buttons and selects a document. Pressing View, or pressing the already-selected owned
 * document again, fades out and starts a DocumentViewSub task held in Work.documentViewSub; when
 * that task exits, the screen refreshes and fades back in. The current page and selected document
 * are read from play data on start and written back on destroy, so the screen reopens where it was
 * left.
 */
using UnityEngine;

namespace Evlelia{
public class DocumentView : Task{

	/// <summary>
	/// Close through View map to the first four entries of ButtonNames, and Document_00 through
	/// Document_20 map to the rest, so the enum order must match that array. Num (25) bounds the
	/// button scan.
	/// </summary>
	public enum Menu{
		None	= -1,

		Close,
		Prev,
		Next,
		View,


		Document_00,
		Document_01,
		Document_02,
		Document_03,
		Document_04,
		Document_05,
		Document_06,
		Document_07,
		Document_08,
		Document_09,
		Document_10,
		Document_11,
		Document_12,
		Document_13,
		Document_14,
		Document_15,
		Document_16,
		Document_17,
		Document_18,
		Document_19,
		Document_20,

		Num,
	}

	/// <summary>
	/// Each page has one table part in TableNames and one indicator image in PageNames, both
	/// indexed by this value.
	/// </summary>
	public enum Page{
		A		= 0,
		B		= 1,
		C		= 2,

		Num,
	}

	/// <summary>
	/// Indexes DocumentButtonNames, DocumentHadNames, PictureNames and Work.documentItemTypeList.
	/// It is also added to FLAG_DOCUMENT_00_HAD to get the document's owned flag.
	/// </summary>
	public enum Document{
		No_00	= 0,
		No_01	= 1,
		No_02	= 2,
		No_03	= 3,
		No_04	= 4,
		No_05	= 5,
		No_06	= 6,
		No_07	= 7,
		No_08	= 8,
		No_09	= 9,
		No_10	= 10,
		No_11	= 11,
		No_12	= 12,
		No_13	= 13,
		No_14	= 14,
		No_15	= 15,
		No_16	= 16,
		No_17	= 17,
		No_18	= 18,
		No_19	= 19,
		No_20	= 20,

		Num,
	}


	/// <summary>
	/// Page and document changes return to PHASE_MENU_SELECT, while document viewing and closing
	/// fade out first.
	/// </summary>
	private const int PHASE_RESOURCE_LOAD	= 0;
	private const int PHASE_OPEN			= 1;

	private const int PHASE_MENU_SELECT 	= 2;
	private const int PHASE_MENU_DECIDE 	= 3;

	private const int PHASE_PAGE_CHANGE 	= 4;
	private const int PHASE_DOCUMENT_VIEW 	= 5;

	private const int PHASE_DOCUMENT_CHANGE = 7;
	private const int PHASE_CLOSE			= 8;

	private static string[] TableNames = new string[]{
		"table_1",
		"table_2",
		"table_3",
	};

	private static string[] PageNames = new string[]{
		"page_1",
		"page_2",
		"page_3",
	};


	private static string[] ButtonNames = new string[]{
		"button_close",
		"button_prev",
		"button_next",
		"button_view",

		"button_file_00",
		"button_file_01",
		"button_file_02",
		"button_file_03",
		"button_file_04",
		"button_file_05",
		"button_file_06",
		"button_file_07",
		"button_file_08",
		"button_file_09",
		"button_file_10",
		"button_file_11",
		"button_file_12",
		"button_file_13",
		"button_file_14",
		"button_file_15",
		"button_file_16",
		"button_file_17",
		"button_file_18",
		"button_file_19",
		"button_file_20",
	};

	private static string[] ViewButtonNames = new string[]{
		"button_close",
		"button_prev",
		"button_next",
	};

	private static string[] DocumentButtonNames = new string[]{
		"button_file_00",
		"button_file_01",
		"button_file_02",
		"button_file_03",
		"button_file_04",
		"button_file_05",
		"button_file_06",
		"button_file_07",
		"button_file_08",
		"button_file_09",
		"button_file_10",
		"button_file_11",
		"button_file_12",
		"button_file_13",
		"button_file_14",
		"button_file_15",
		"button_file_16",
		"button_file_17",
		"button_file_18",
		"button_file_19",
		"button_file_20",
	};

	/// <summary>
	/// Image name placed on a document button's item part when that document is owned; unowned
	/// buttons all get one shared image name instead.
	/// </summary>
	private static string[] DocumentHadNames = new string[]{
		"101",
		"102",
		"103",
		"104",
		"105",
		"106",
		"107",
		"108",
		"109",
		"110",
		"111",
		"112",
		"113",
		"114",
		"115",
		"116",
		"117",
		"118",
		"119",
		"120",
		"121",
	};

	private static string[] PictureNames = new string[]{
		"file_00",
		"file_01",
		"file_02",
		"file_03",
		"file_04",
		"file_05",
		"file_06",
		"file_07",
		"file_08",
		"file_09",
		"file_10",
		"file_11",
		"file_12",
		"file_13",
		"file_14",
		"file_15",
		"file_16",
		"file_17",
		"file_18",
		"file_19",
		"file_20",
	};

	private MenuSprite f_sprite;							// 2D画像
	private Page f_currentPage;
	private Document f_selectedDocument;
	private Menu f_selectedMenu	 	= Menu.None;
	/// <summary>
	/// Table positions read from the prefab once it is loaded. UpdatePage offsets from these stored
	/// values rather than from the current positions, so repeated page moves do not add up.
	/// </summary>
	private Vector3[] f_pagePositions 	= new Vector3[(int)Page.Num];


	// -------------------------------------------------------
	public DocumentView(){
	}

	// -------------------------------------------------------
	public override void OnAwake(){
		SetName( "DocumentView" );
		SetPauseGroup( PauseGroup.C, false );

		CreateSprite();
	}

	// -------------------------------------------------------
	public override void OnStart(){
		// Restored here and saved back in OnDestroy.
		f_currentPage 		= Work.playData.currentPageOnDocument;
		f_selectedDocument 	= Work.playData.selectedDocument;
	}

	// -------------------------------------------------------
	public override void OnUpdate(){
		switch( GetPhase() ){
		case PHASE_RESOURCE_LOAD:
			_ResourceLoad();
			break;

		case PHASE_OPEN:
			_Open();
			break;

		case PHASE_MENU_SELECT:
			_MenuSelect();
			break;

		case PHASE_PAGE_CHANGE:
			_PageChange();
			break;

		case PHASE_DOCUMENT_CHANGE:
			_DocumentChange();
			break;

		case PHASE_DOCUMENT_VIEW:
			_DocumentView();
			break;

		case PHASE_CLOSE:
			_Close();
			break;
		}//switch;
	}

	// -------------------------------------------------------
	public override void OnDestroy(){
		// Saving here lets the next DocumentView start on the same page and document.
		Work.playData.currentPageOnDocument 	= f_currentPage;
		Work.playData.selectedDocument 			= f_selectedDocument;
		DeleteSprite();
	}


	// -------------------------------------------------------
	protected void CreateSprite(){
		if( f_sprite == null ){
			f_sprite = graphic.AddSprite( typeof(MenuSprite) ) as MenuSprite;
			f_sprite.SetName( "DocumentView_sprite" );
			f_sprite.SetRenderTarget( 10, true );
			f_sprite.SetTextFilterMode( MenuSprite.TextFilterMode.Point );
			f_sprite.SetPosition( 0, 0, -2000f );
			f_sprite.Hide();
		}
	}

	// -------------------------------------------------------
	protected void DeleteSprite(){
		if( f_sprite != null ){
			graphic.RemoveSprite( f_sprite );
			f_sprite = null;
		}
	}


	// -------------------------------------------------------
	private void _ResourceLoad(){
		if( GetPhaseTime() == 0 ){
			// Both prefabs are requested on the first tick; later ticks wait until the loader is
			// idle.
			resourceLoader.LoadRsPrefab( "MenuPrefabs/Subs/sub_file" );
			resourceLoader.LoadRsPrefab( "MenuPrefabs/Subs/sub_file_view" );

		}else if( resourceLoader.IsLoading() == false ){
			f_sprite.SetData( "MenuPrefabs/Subs/sub_file" );
			f_sprite.PlayAnimation( "wait" );
			f_sprite.SetScale( Screen.width * display.GetScreenScale(), Screen.height * display.GetScreenScale(), 1 );

			for( int i = 0; i < (int)Page.Num; ++i ){
				// Must run after SetData and before UpdatePage, which moves the tables relative to
				// these stored positions.
				f_pagePositions[i] = f_sprite.GetPosition(TableNames[i]);
			}
			for( int i = 0; i < (int)Document.Num; ++i ){
				// Owned flags are consecutive from FLAG_DOCUMENT_00_HAD, so document 5 checks
				// FLAG_DOCUMENT_00_HAD + 5.
				if( Work.playData.IsFlagSet( Define.FLAG_DOCUMENT_00_HAD+i ) ){
					f_sprite.SetSprite( DocumentHadNames[i], "item", DocumentButtonNames[i] );
				} else {
					f_sprite.SetSprite( "100", "item", DocumentButtonNames[i] );
				}
			}
			// Both calls use runTime 0, so the page offset, cursor and picture are set at once
			// rather than animated.
			UpdatePage();
			UpdateDocument();

			SetPhase( PHASE_OPEN );
		}
	}

	// -------------------------------------------------------
	private void _Open(){
		if( GetPhaseTime() == 0 ){
			f_sprite.Show();
			// PHASE_OPEN is also re-entered after DocumentViewSub exits, so the screen fades back
			// in each time.
			Work.transition.FadeIn( 5 );
		}else{
			if( Work.transition.IsPlaying() == false ){
				SetPhase( PHASE_MENU_SELECT );
			}
		}
	}

	// -------------------------------------------------------
	private void _MenuSelect(){
		if( GetPhaseTime() == 0 ){
			f_selectedMenu = Menu.None;

			f_sprite.EnableButton( "button_prev" );
			f_sprite.EnableButton( "button_next" );
			f_sprite.EnableButton( "button_view" );
			f_sprite.EnableButton( "button_close" );
		}

		for( int i = 0; i < (int)Menu.Num; ++i ){
			// The break keeps the lowest-indexed decided button when more than one reports Decided
			// in the same tick.
			if( f_sprite.GetButtonStatus( ButtonNames[i] ) == MenuSprite.ButtonStatus.Decided ){
				f_selectedMenu = (Menu)i;
				break;
			}
		}

		// The joypad B button overrides any button choice and closes the screen.
		if( input.joypad.IsButtonDown( Joypad.Button.B ) ){
			f_selectedMenu = Menu.Close;
		}

		if( f_selectedMenu != Menu.None ){
			switch( f_selectedMenu ){
			case Menu.Close:
				sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
				SetPhase( PHASE_CLOSE );
				break;
			case Menu.Next:
				sound.effect.Play(Define.SE_PAGE, false, 0, 0, 0, Sound.Effect.Channel.Error);
				int iNext = (int)f_currentPage;
				// Clamped at Page.C: pressing Next on the last page keeps the page but still runs
				// the page-change phase.
				if( (int)f_currentPage < ( (int)Page.C ) ){
					iNext += 1;
				}
				f_currentPage = (Page)iNext;
				SetPhase( PHASE_PAGE_CHANGE );
				break;
			case Menu.Prev:
				sound.effect.Play(Define.SE_PAGE, false, 0, 0, 0, Sound.Effect.Channel.Error);
				int iPrev = (int)f_currentPage;
				// Clamped at Page.A in the same way.
				if( (int)f_currentPage > ( (int)Page.A ) ){
					iPrev -= 1;
				}
				f_currentPage = (Page)iPrev;
				SetPhase( PHASE_PAGE_CHANGE );
				break;
			case Menu.Document_00:
			case Menu.Document_01:
			case Menu.Document_02:
			case Menu.Document_03:
			case Menu.Document_04:
			case Menu.Document_05:
			case Menu.Document_06:
			case Menu.Document_07:
			case Menu.Document_08:
			case Menu.Document_09:
			case Menu.Document_10:
			case Menu.Document_11:
			case Menu.Document_12:
			case Menu.Document_13:
			case Menu.Document_14:
			case Menu.Document_15:
			case Menu.Document_16:
			case Menu.Document_17:
			case Menu.Document_18:
			case Menu.Document_19:
			case Menu.Document_20:
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				// Menu values are offset by Document_00, so Document_05 (9) minus Document_00 (4)
				// gives document 5.
				int doc = (int)f_selectedMenu - (int)Menu.Document_00;
				// A second press on the selected document opens it if it is owned. Any other press
				// only moves the selection and cursor.
				if( doc == (int)f_selectedDocument && Work.playData.IsFlagSet( Define.FLAG_DOCUMENT_00_HAD + (int)f_selectedDocument ) ) {
					sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
					SetPhase( PHASE_DOCUMENT_VIEW );
				} else {
					f_selectedDocument = (Document)( doc );
					SetPhase( PHASE_DOCUMENT_CHANGE );
				}
				break;
			case Menu.View:
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				SetPhase( PHASE_DOCUMENT_VIEW );
				break;
			}//switch
		}
	}

	// -------------------------------------------------------
	private void _PageChange(){
		if( GetPhaseTime() == 0 ){
			// The tables animate over 10, and the phase waits until its time reaches 10 before
			// accepting input again.
			UpdatePage( 10 );
		}else{
			if( GetPhaseTime() == 10 ){
				SetPhase( PHASE_MENU_SELECT );
			}
		}
	}

	// -------------------------------------------------------
	private void _DocumentChange(){
		if( GetPhaseTime() == 0 ){
			UpdateDocument( 10 );
		}else{
			if( GetPhaseTime() == 10 ){
				SetPhase( PHASE_MENU_SELECT );
			}
		}
	}

	// -------------------------------------------------------
	private void _DocumentView(){
		if( GetPhaseTime() == 0 ) {
			// Document buttons are re-enabled by UpdateDocument, and the four control buttons by
			// the first tick of PHASE_MENU_SELECT.
			f_sprite.DisableButton();
			Work.transition.FadeOut( 5 );
		} else {
		if( Work.transition.IsPlaying() == false ){
			// The sub task is created once after the fade. While it runs, this phase keeps polling
			// IsExited; when it exits, the phase clears the shared reference and returns to
			// PHASE_OPEN.
			if( Work.documentViewSub == null ){
				Work.documentViewSub = AddTask( typeof(DocumentViewSub) ) as DocumentViewSub;
				Work.documentViewSub.SetItemType( Work.documentItemTypeList[(int)f_selectedDocument] );
			} else if( Work.documentViewSub.IsExited() ){
				UpdateDocument();
				Work.documentViewSub = null;
				SetPhase( PHASE_OPEN );
			}
		}
		}
	}

	// -------------------------------------------------------
	private void _Close(){
		if( GetPhaseTime() == 0 ){
			Work.transition.FadeOut( 5 );
		}else if( Work.transition.IsPlaying() == false ){
			// Exits after the fade, and OnDestroy then saves the page and document.
			Exit();
		}
	}

	// -------------------------------------------------------
	private void UpdatePage( int runTime = 0 ){

		// Each page shifts the tables left by 160: page B moves them 160 and page C moves them 320
		// from their stored positions.
		int move = (int)f_currentPage * 160;

		for( int i = 0; i < (int)Page.Num; ++i ){
			f_sprite.MovePosition(
				f_pagePositions[i].x - move,
				f_pagePositions[i].y,
				f_pagePositions[i].z,
				runTime,
				Mathf.InterpolationMode.Spring,
				Mathf.InterpolationLoopType.None,
				0,
				TableNames[i]
			);
		}

		f_sprite.Show( "button_prev" );
		f_sprite.Show( "button_next" );

		// Prev is hidden on the first page and Next on the last.
		if( f_currentPage == Page.A ){
			f_sprite.Hide( "button_prev" );
		} else if( f_currentPage == Page.C ){
			f_sprite.Hide( "button_next" );
		}
		f_sprite.SetSprite( PageNames[(int)f_currentPage], "page" );
	}

	// -------------------------------------------------------
	private void UpdateDocument( int runTime = 0 ){
		// まずは全部表示
		for( int i = 0; i < (int)Document.Num; ++i ){
			f_sprite.EnableButton( DocumentButtonNames[i] );
		}
		// 表示するテーブルを変更
		if( Work.playData.IsFlagSet( Define.FLAG_DOCUMENT_00_HAD + (int)f_selectedDocument ) ){
			// Setting scale 0 and then moving to 1 makes the picture grow in over runTime; with
			// runTime 0 it is set at once.
			f_sprite.SetScale( 0, 0, 0, "filepicture" );
			f_sprite.MoveScale(
				1,
				1,
				1,
				runTime,
				Mathf.InterpolationMode.Spring,
				Mathf.InterpolationLoopType.None,
				0,
				"filepicture"
			);
			f_sprite.SetSprite( PictureNames[(int)f_selectedDocument], "filepicture" );
			f_sprite.Show( "filepicture" );
			f_sprite.Show( "button_view" );
			f_sprite.Show( "text_filepicture" );
		}else{
			f_sprite.Hide( "filepicture" );
			f_sprite.Hide( "button_view" );
			f_sprite.Hide( "text_filepicture" );
		}
		for( int i = 0; i < (int)Page.Num; ++i ){
			// The cursor is hidden on all three tables, then placed at the selected button's
			// position on the current page's table and shown only there.
			f_sprite.Hide( "cursor", TableNames[i] );
		}
		Vector3 pos = f_sprite.GetPosition(DocumentButtonNames[(int)f_selectedDocument]);
		f_sprite.SetPosition(
			pos,
			"cursor",
			TableNames[(int)f_currentPage]
		);
		f_sprite.Show( "cursor", TableNames[(int)f_currentPage] );
		// The name is set even when the document is not owned, though the text part is hidden in
		// that case.
		ItemInfo itemInfo = Data.GetItemInfoBySerialNo(Work.documentItemTypeList[(int)f_selectedDocument]);
		f_sprite.SetText(itemInfo.name, "text_filepicture");
	}

};//class DocumentView

}
