/*
 * Reads the game's fixed tables from two spreadsheet resources into lists and dictionaries, then
 * serves them through static lookup methods. Load builds the sound ID map from SoundIndexes and
 * starts the LoadExcels coroutine. That coroutine waits until resourceLoader is idle, then runs
 * one reader per DataType in a fixed order. Each reader walks its sheet from row 4 and column 1,
 * one row per record, and stops at the first row whose key cell is empty. Event sheets share a
 * block of condition columns that LoadConditions parses; it moves the caller's column counter
 * forward by reference. Every Get method reads the single static f_instance, so lookups only see
 * data after Load has run on that instance and IsLoading has turned false.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Evlelia
{
	/// <summary>
	/// データ処理(ハードコーディング)
	/// </summary>
	public partial class Data : Object
	{
		/// <summary>
		/// データタイプ
		/// </summary>
		public enum DataType
		{
			/// <summary>
			/// Values run from 0 in declaration order. LoadExcels passes each of them to LoadExcel
			/// by name, and LoadExcel sends each one to its own sheet reader. A new data type
			/// therefore needs a new case in LoadExcel and a new call in LoadExcels.
			/// </summary>
			MoveEventInfo = 0,			// 移動イベント情報
			StoryEventInfo,				// ストーリーイベント情報
			ItemEventInfo,				// アイテムイベント情報
			CharacterEventInfo,			// キャラクターイベント情報
			EnemyEventInfo,				// 敵イベント情報
			MessageEventInfo,			// メッセージイベント情報
			GimmickEventInfo,			// ギミックイベント情報
			TutorialEventInfo,			// チュートリアルイベント情報
			MapInfo,					// マップ情報
			AreaInfo,					// エリア情報
			CharacterInfo,				// キャラクター情報
			EnemyInfo,					// 敵情報
			ItemInfo,					// アイテム情報
			WeaponInfo,					// 武器情報
			MedicineInfo,				// 薬情報
			ItemSynthesisInfo,			// アイテム合成情報
			GimmickInfo,				// ギミック情報
			ShopItemInfo,				// 課金アイテム
			SoundInfo,					// サウンド情報
			EventPictureInfo,			// イベント絵情報
			FlagInfo,					// フラグ情報
			TextInfo,					// テキスト情報
			SystemParamInfo,			// システムパラメータ情報

			/// <summary>
			/// Num is not a data type but the count of the ones above, 23, because the values start
			/// at 0 and have no gaps. LoadExcel has no case for it, so passing it loads nothing.
			/// </summary>
			Num,
		}

		/// <summary>
		/// Indexes into ExcelNames. EXCEL_EVENT selects the workbook that the event sheet readers
		/// bind to, and EXCEL_DATA selects the one used by every other reader.
		/// </summary>
		private const int EXCEL_EVENT = 0;
		private const int EXCEL_DATA = 1;
		/// <summary>
		/// LoadExcels passes both names together to resourceLoader.LoadRsSheet, and each reader
		/// then passes one of them to Sheet.SetData. The order of this array must match the two
		/// index constants above.
		/// </summary>
		private static readonly string[] ExcelNames = {"Excels/bk_event", "Excels/bk_data"};						// エクセル名配列

		/// <summary>
		/// Flat table of pairs: the even index holds a sound ID as written in the sheets, and the
		/// following odd index holds the sound number it converts to. Load turns each pair into one
		/// entry of f_soundIndexDictionary. Order does not matter for lookup, but each ID may
		/// appear only once, because Dictionary.Add throws on a repeat. For example, 900030 is
		/// followed by 1, so ToSoundNo(900030) returns 1. The three IDs paired with -1 make
		/// ToSoundNo return -1, not SOUND_NO_UNSET. Editing this array after Load has no effect on
		/// conversion.
		/// </summary>
		public static int[] SoundIndexes = {										// サウンド参照ID配列(サウンドID, サウンドNo.)
			900000,	0,	
			900010,	7 ,
			900020,	9 ,
			900040,	3 ,
			900050,	2 ,
			900060,	4 ,
			900030,	1 ,
			900070,	6 ,
			900080, 5 ,
			900090, 8 ,
			900100, 10,
			900110, 11,
			900120, 12,
			900130, 13,
			900140, 14,
			900150, 15,
			900160, 16,
			909999, -1,

			910000,	25,
			910010,	22,
			910020,	41,
			910030,	42,
			910040,	44,
			910050,	39,
			910060,	37,
			910070,	30,
			910080,	23,
			910090,	33,
			910100,	34,
			910110,	35,
			910120,	43,
			910130,	38,
			910140,	40,
			910150,	32,
			910160,	31,
			910170,	36,
			910180,	47,
			910190,	48,
			910200,	49,
			910210,	46,
			910220,	45,
			910230,	50,
			910240,	29,
			910250,	28,
			910260,	26,
			910270,	27,
			910280,	24,
			910290,	52,
			910300,	51,
			910310,	65,
			910320,	66,
			910330,	57,
			910340,	56,
			910350,	64,
			910360,	63,
			910370,	58,
			910380,	68,
			910390,	59,
			910400,	61,
			910410,	67,
			910420,	53,
			910430,	54,
			910440,	55,
			910450,	60,
			910460,	62,
			910470,	69,
			910480,	70,
			910490,	71,
			910500,	72,
			910510,	73,
			910520,	74,
			910530,	75,
			910540,	76,
			910550,	77,
			910560,	78,
			910570,	79,
			910580,	80,
			910590,	81,
			910600,	82,
			910610,	83,
			910620,	84,
			910630,	85,
			910640,	86,
			910650,	87,
			910660,	88,
			910670,	89,
			910680,	90,
			910690,	91,
			910700,	92,
			910710,	93,
			910720,	94,
			910730,	95,
			910740,	96,
			910750,	97,
			910760,	98,
			910770,	99,
			910780,	100,
			910790,	101,
			910800,	102,
			910810,	103,
			910820,	104,
			910830,	105,
			910840,	106,
			910850,	108,
			910860,	109,
			910870,	110,
			910880,	111,
			910890,	112,
			910900,	113,
			910910,	114,
			910920,	115,
			910930,	116,
			910940,	117,
			910950,	118,
			910960,	119,
			910970,	120,
			910980,	121,
			910990,	122,
			911000,	123,
			911010,	125,
			911020,	126,
			911030,	127,
			911040,	128,
			911050,	129,
			911060,	130,
			911999, -1,

			912000,	17,
			912010,	18,
			912020,	19,
			912030,	20,
			912040,	21,
			912050,	124,

			912999, -1,
		};

		/// <summary>
		/// Each list here is filled in sheet row order by its reader. The matching getters search
		/// it linearly with List.Find, which returns the first match, so a repeated ID in a later
		/// row is never found by ID.
		/// </summary>
		private List<MoveEventInfo>				f_moveEventInfoList = new List<MoveEventInfo>();					// 移動イベント情報リスト
		private List<StoryEventInfo>			f_storyEventInfoList = new List<StoryEventInfo>();					// ストーリーイベント情報リスト
		private List<ItemEventInfo>				f_itemEventInfoList = new List<ItemEventInfo>();					// アイテムイベント情報リスト
		private List<CharacterEventInfo>		f_characterEventInfoList = new List<CharacterEventInfo>();			// キャラクターイベント情報リスト
		private List<EnemyEventInfo>			f_enemyEventInfoList = new List<EnemyEventInfo>();					// 敵イベント情報リスト
		private List<MessageEventInfo>			f_messageEventInfoList = new List<MessageEventInfo>();				// メッセージイベント情報リスト
		private List<GimmickEventInfo>			f_gimmickEventInfoList = new List<GimmickEventInfo>();				// ギミックイベント情報リスト
		private List<TutorialEventInfo>			f_tutorialEventInfoList = new List<TutorialEventInfo>();			// チュートリアルイベント情報リスト
		private List<MapInfo>					f_mapInfoList = new List<MapInfo>();								// マップ情報リスト
		private List<AreaInfo>					f_areaInfoList = new List<AreaInfo>();								// エリア情報リスト
		private List<CharacterInfo>				f_characterInfoList = new List<CharacterInfo>();					// キャラクター情報リスト
		/// <summary>
		/// Keyed by HashCode.Make of the character name and filled together with
		/// f_characterInfoList. GetCharacterInfoByName hashes its argument the same way. If two
		/// rows produce the same key, LoadCharacterInfo throws on Dictionary.Add.
		/// </summary>
		private Dictionary<uint, CharacterInfo>	f_characterInfoDictionary = new Dictionary<uint, CharacterInfo>();	// キャラクター情報ディクショナリ
		private List<EnemyInfo>					f_enemyInfoList = new List<EnemyInfo>();							// 敵情報リスト
		private List<ItemInfo>					f_itemInfoList = new List<ItemInfo>();								// アイテム情報リスト
		private List<WeaponInfo>				f_weaponInfoList = new List<WeaponInfo>();							// 武器情報リスト
		private List<MedicineInfo>				f_medicineInfoList = new List<MedicineInfo>();						// 薬情報リスト
		private List<ItemSynthesisInfo>			f_itemSynthesisInfoList = new List<ItemSynthesisInfo>();			// アイテム合成情報リスト
		/// <summary>
		/// Pages of item file text. LoadItemInfo fills this list before reading any item so that
		/// GetJoinFileText can merge pages into item descriptions. GetJoinFileText also sorts the
		/// list in place by page number.
		/// </summary>
		private List<FileTextInfo>				f_fileTextInfoList = new List<FileTextInfo>();						// ファイルテキスト
		private List<GimmickInfo>				f_gimmickInfoList = new List<GimmickInfo>();						// ギミック情報リスト
		private List<ShopItemInfo>				f_shopItemInfoList = new List<ShopItemInfo>();						// 課金アイテムリスト
		/// <summary>
		/// Both sound lists come from the same sheet: BGM records from the table that starts at
		/// column 1, and SE records from the table that starts at column 6.
		/// </summary>
		private List<SoundInfo>					f_bgmInfoList = new List<SoundInfo>();								// BGM(サウンド)情報リスト
		private List<SoundInfo>					f_seInfoList = new List<SoundInfo>();								// SE(サウンド)情報リスト
		private List<EventPictureInfo>			f_eventPictureInfoList = new List<EventPictureInfo>();				// イベント絵情報リスト
		private List<FlagInfo>					f_flagInfoList = new List<FlagInfo>();								// フラグ情報リスト
		/// <summary>
		/// Holds the first FlagInfo loaded for each define value. Later rows with the same define
		/// are kept only in f_flagInfoList and are reported through DebugError.
		/// </summary>
		private Dictionary<int, FlagInfo>		f_flagInfoDictionary = new Dictionary<int, FlagInfo>();				// フラグ情報ディクショナリ
		/// <summary>
		/// Text and system parameter records exist only in these dictionaries, keyed by their
		/// number column. Their readers use Add, so a repeated number throws during loading.
		/// GetText and GetSystemParam use the indexer, so an unknown number throws
		/// KeyNotFoundException.
		/// </summary>
		private Dictionary<int, TextInfo>		f_textInfoDictionary = new Dictionary<int, TextInfo>();				// テキスト情報ディクショナリ
		private Dictionary<int, SystemParamInfo>f_systemParamInfoDictionary = new Dictionary<int, SystemParamInfo>();// システムパラメータ情報ディクショナリ
		/// <summary>
		/// Built from SoundIndexes in Load before the coroutine starts any sheet reader. It has to
		/// exist first because several readers pass sound columns through ToSoundNo.
		/// </summary>
		private Dictionary<int, int> 			f_soundIndexDictionary = new Dictionary<int, int>();				// サウンド参照ID対応インデックスディクショナリ

		public const int EVENT_FLAG_NUM = 2;	// イベントフラグ数
		/// <summary>
		/// Sentinel sound number. Readers store it when a sound cell is empty, and ToSoundNo
		/// returns it for any ID missing from f_soundIndexDictionary.
		/// </summary>
		public const int SOUND_NO_UNSET = 255;

		/// <summary>
		/// Every Get method and ToSoundNo dereference this with no null check. Calling one before
		/// CreateInstance, or after DeleteInstance, throws NullReferenceException.
		/// </summary>
		private static Data f_instance = null;		// アクセスするためのインスタンス
		/// <summary>
		/// Static, so IsLoading can answer without an instance. Load sets it, and only the end of
		/// LoadExcels clears it. An exception thrown inside a reader therefore leaves it true.
		/// </summary>
		private static bool f_loading = false;		// 読み込み中か

		/// <summary>
		/// Private, so the only instance comes from AddComponent in CreateInstance rather than from
		/// new.
		/// </summary>
		private Data()
		{
		}

		/// <summary>
		/// インスタンスを生成する
		/// </summary>
		public static Data CreateInstance()
		{
			// Makes at most one instance. Later calls return the existing one until DeleteInstance
			// clears f_instance.
			if( f_instance == null )
			{
				// A new GameObject named Data hosts the component. f_instance keeps the component,
				// not the GameObject.
				GameObject obj = new GameObject( "Data" );
				f_instance = obj.AddComponent( typeof(Data) ) as Data;
			}

			return f_instance;
		}

		/// <summary>
		/// インスタンスを削除する
		/// </summary>
		public static void DeleteInstance()
		{
			// Does nothing when no instance exists, so it may be called more than once.
			if( f_instance != null )
			{
				// Clearing the reference makes the static getters throw until CreateInstance runs
				// again. A new instance starts with empty tables and needs another Load.
				Destroy( f_instance );
				f_instance = null;
			}
		}

		/// <summary>
		/// 初回に一回のみ呼び出される
		/// </summary>
		public override void OnAwake()
		{
			this.SetName( "Data" );
		}

		/// <summary>
		/// データを読み込む
		/// </summary>
		public void Load()
		{
			// Ensures f_instance exists. The static getters read only f_instance, so the tables
			// filled here are visible to them only when Load runs on that same object, as in
			// CreateInstance().Load().
			CreateInstance();

			// Set before the coroutine starts, so callers polling IsLoading see true from this
			// frame on, even while LoadExcels is still waiting for resources.
			f_loading = true;

			// Walks SoundIndexes two entries at a time. For pair i (counted from 0) the ID is at
			// 2i and the number at 2i+1, so pair 1 reads 900010 and 7. Integer division drops a
			// trailing unpaired entry. Because Add throws on a key already present, a second Load
			// on the same instance fails here.
			for(var i = 0; i < SoundIndexes.Length / 2; i++)
			{
				f_soundIndexDictionary.Add( SoundIndexes[i * 2], SoundIndexes[i * 2 + 1] );
			}

			// Sheet parsing runs in a coroutine, so Load returns at once. The only sign of
			// completion is f_loading turning false.
			StartCoroutine( LoadExcels() );
		}

		/// <summary>
		/// エクセルを読み込む
		/// </summary>
		IEnumerator LoadExcels()
		{
			// エクセルをロードする
			resourceLoader.LoadRsSheet( ExcelNames, null );

			// ロードが終わったか
			while( true )
			{
				// Polls once per frame. yield return null resumes on the next frame, so parsing
				// starts on the first frame in which the resource request reports it is done.
				if( !resourceLoader.IsLoading() )
				{
					break;
				}
				yield return null;
			}
				
			// イベント関連
			LoadExcel( DataType.MoveEventInfo );
			// Everything from here to the end runs in a single frame with no yield between
			// readers, so that frame bears the cost of parsing every sheet.
			LoadExcel( DataType.StoryEventInfo );
			LoadExcel( DataType.ItemEventInfo );
			LoadExcel( DataType.CharacterEventInfo );
			LoadExcel( DataType.EnemyEventInfo );
			LoadExcel( DataType.MessageEventInfo );
			LoadExcel( DataType.GimmickEventInfo );
			LoadExcel( DataType.TutorialEventInfo );

			// データ関連
			LoadExcel( DataType.MapInfo );
			LoadExcel( DataType.AreaInfo );

			// Character and enemy readers convert their sound columns here. They rely on
			// f_soundIndexDictionary, which Load built, not on the sound sheet read further down.
			LoadExcel( DataType.CharacterInfo );
			LoadExcel( DataType.EnemyInfo );

			// LoadItemInfo reads the file text sheet itself before the item sheet, because item
			// descriptions are merged from those pages.
			LoadExcel( DataType.ItemInfo );
			LoadExcel( DataType.WeaponInfo );
			LoadExcel( DataType.MedicineInfo );
			LoadExcel( DataType.ItemSynthesisInfo );

			LoadExcel( DataType.GimmickInfo );

			LoadExcel( DataType.ShopItemInfo );
			
			// Order among the remaining readers is free, because none of them reads another's
			// tables.
			LoadExcel( DataType.SoundInfo );
			LoadExcel( DataType.EventPictureInfo );

			LoadExcel( DataType.FlagInfo );
			LoadExcel( DataType.TextInfo );

			LoadExcel( DataType.SystemParamInfo );

			// Cleared only after the last reader returns. The final yield just lets the coroutine
			// end on the next frame.
			f_loading = false;

			yield return null;
		}

		/// <summary>
		/// データタイプを指定したエクセル読み込み
		/// </summary>
		/// <param name="dataType">Data type.</param>
		void LoadExcel( DataType dataType )
		{
			// Sends one DataType to its reader. A value with no case, such as Num, falls through
			// the switch and loads nothing. File text has no case because LoadItemInfo loads it
			// itself.
			switch( dataType )
			{
				case DataType.MoveEventInfo:
					LoadMoveEventInfo();
					break;
				case DataType.StoryEventInfo:
					LoadStoryEventInfo();
					break;
				case DataType.ItemEventInfo:
					LoadItemEventInfo();
					break;
				case DataType.CharacterEventInfo:
					LoadCharacterEventInfo();
					break;
				case DataType.EnemyEventInfo:
					LoadEnemyEventInfo();
					break;
				case DataType.MessageEventInfo:
					LoadMessageEventInfo();
					break;
				case DataType.GimmickEventInfo:
					LoadGimmickEventInfo();
					break;
				case DataType.TutorialEventInfo:
					LoadTutorialEventInfo();
					break;
				case DataType.MapInfo:
					LoadMapInfo();
					break;
				case DataType.AreaInfo:
					LoadAreaInfo();
					break;
				case DataType.CharacterInfo:
					LoadCharacterInfo();
					break;
				case DataType.EnemyInfo:
					LoadEnemyInfo();
					break;
				case DataType.ItemInfo:
					LoadItemInfo();
					break;
				case DataType.WeaponInfo:
					LoadWeaponInfo();
					break;
				case DataType.MedicineInfo:
					LoadMedicineInfo();
					break;
				case DataType.ItemSynthesisInfo:
					LoadItemSynthesisInfo();
					break;
				case DataType.GimmickInfo:
					LoadGimmickInfo();
					break;
				case DataType.ShopItemInfo:
					LoadShopItemInfo();
					break;
				case DataType.SoundInfo:
					LoadSoundInfo();
					break;
				case DataType.EventPictureInfo:
					LoadEventPictureInfo();
					break;
				case DataType.FlagInfo:
					LoadFlagInfo();
					break;
				case DataType.TextInfo:
					LoadTextInfo();
					break;
				case DataType.SystemParamInfo:
					LoadSystemParamInfo();
					break;
			}
		}

		/// <summary>
		/// 移動イベント情報を読み込む
		/// </summary>
		void LoadMoveEventInfo()
		{
			// Every sheet reader follows this pattern: a new Sheet bound to one workbook, rows
			// from 4 up to but not including GetRowMax, and a column counter reset to 1 for each
			// row.
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_EVENT] );
			string sheetName = "移動";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				// break, not continue: an empty key cell ends the whole sheet, so rows after a gap
				// are never read.
				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				MoveEventInfo eventInfo = new MoveEventInfo();

				eventInfo.ID = sheet.GetInteger( column++, row, sheetName );
				var eventType = sheet.GetString( column++, row, sheetName );
				// Cell text must match a case exactly. Text with no case, including an empty cell,
				// leaves type at the default that MoveEventInfo gives it.
				switch(eventType)
				{
					case "なし":
						eventInfo.type = MoveEventInfo.Type.None;
						break;
					case "ドア":
						eventInfo.type = MoveEventInfo.Type.Door;
						break;
					case "階段":
						eventInfo.type = MoveEventInfo.Type.Stairs;
						break;
					case "穴":
						eventInfo.type = MoveEventInfo.Type.Hole;
						break;
					case "通風孔":
						eventInfo.type = MoveEventInfo.Type.Vents;
						break;
					case "EV":
						eventInfo.type = MoveEventInfo.Type.EV;
						break;
					case "はしご":
						eventInfo.type = MoveEventInfo.Type.Ladder;
						break;
				}

				// 2つ分
				for(var i = 0; i < 2; i++)
				{
					// Each of the two endpoints takes three consecutive columns: map ID, direction
					// and door prefab name. The pair covers columns 3 to 8 and leaves column at 9.
					// mapIDs, directions and doorPrefabNames must each have room for index 1.
					eventInfo.mapIDs[i] = sheet.GetInteger( column++, row, sheetName );
					var direction = sheet.GetString( column++, row, sheetName );
					switch(direction)
					{
						case "上":
							eventInfo.directions[i] = Direction.Up;
							break;
						case "下":
							eventInfo.directions[i] = Direction.Down;
							break;
						case "左":
							eventInfo.directions[i] = Direction.Left;
							break;
						case "右":
							eventInfo.directions[i] = Direction.Right;
							break;
					}
					eventInfo.doorPrefabNames[i] = sheet.GetString( column++, row, sheetName );
				}
				// Optional cells follow this shape: read only when the cell is not empty, then
				// advance column either way. This keeps later fields aligned whether or not the
				// cell had a value. An empty flag cell keeps MoveEventInfo's default flagNo.
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					eventInfo.flagNo = sheet.GetInteger( column, row, sheetName );
				}
				column++;
				// An empty door sound cell stores SOUND_NO_UNSET directly. A filled one goes
				// through ToSoundNo, which also gives SOUND_NO_UNSET (255) for an ID not in
				// SoundIndexes; a cell holding 900000 becomes 0.
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					eventInfo.soundNoOfDoorOpen = ToSoundNo( sheet.GetInteger( column, row, sheetName ) );
				}
				else
				{
					eventInfo.soundNoOfDoorOpen = SOUND_NO_UNSET;
				}
				column++;
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					eventInfo.soundNoOfDoorClose = ToSoundNo( sheet.GetInteger( column, row, sheetName ) );
				}
				else
				{
					eventInfo.soundNoOfDoorClose = SOUND_NO_UNSET;
				}
				column++;
				// Column is 12 here: ID 1, type 2, endpoints 3 to 8, flag 9, open sound 10 and
				// close sound 11. The condition block therefore spans columns 12 to 19.
				LoadConditions( eventInfo, sheet, sheetName, ref column, row );

				f_moveEventInfoList.Add( eventInfo );
			}
		}

		/// <summary>
		/// ストーリーイベント情報を読み込む
		/// </summary>
		void LoadStoryEventInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_EVENT] );
			string sheetName = "ストーリー";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				StoryEventInfo eventInfo = new StoryEventInfo();

				eventInfo.ID = sheet.GetInteger( column++, row, sheetName );
				// Unlike on the move sheet, the condition block follows straight after the ID, in
				// columns 2 to 9, so the map ID is read from column 10.
				LoadConditions( eventInfo, sheet, sheetName, ref column, row );
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					eventInfo.mapID = sheet.GetInteger( column, row, sheetName );
				}
				column++;
				// Booleans in these sheets are true only for the exact text ○. Any other text,
				// including an empty cell, gives false.
				eventInfo.autoPlay = ( sheet.GetString( column++, row, sheetName ) ) == "○" ? true : false;
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					eventInfo.collectionNo = sheet.GetInteger( column, row, sheetName );
				}
				column++;
				eventInfo.collectionName = sheet.GetString( column++, row, sheetName );
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					// Comma-separated integer list: "3,12" adds 3 and 12. int.Parse accepts spaces
					// around a number. An empty piece, such as the one a trailing comma leaves,
					// throws FormatException out of LoadExcels, so no later sheet is read.
					var flags = sheet.GetString( column, row, sheetName ).Split(',');
					for(int i = 0; i < flags.Length; i++)
					{
						eventInfo.debugFlagList.Add( int.Parse( flags[i] ) );
					}
				}
				column++;
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					var members = sheet.GetString( column, row, sheetName ).Split(',');
					for(int i = 0; i < members.Length; i++)
					{
						eventInfo.debugMemberList.Add( int.Parse( members[i] ) );
					}
				}
				column++;
				eventInfo.debugPlayable = ( sheet.GetString( column++, row, sheetName ) ) == "○" ? true : false;
				// colorNo is column 17. The next increment skips column 18 unread, so remarks come
				// from column 19.
				eventInfo.colorNo = sheet.GetInteger( column++, row, sheetName );
				column++;
				eventInfo.remarks = sheet.GetString( column++, row, sheetName );

				f_storyEventInfoList.Add( eventInfo );
			}
		}

		/// <summary>
		/// アイテムイベント情報を読み込む
		/// </summary>
		void LoadItemEventInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_EVENT] );
			string sheetName = "アイテム";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				ItemEventInfo eventInfo = new ItemEventInfo();

				eventInfo.ID = sheet.GetInteger( column++, row, sheetName );
				eventInfo.itemID = sheet.GetInteger( column++, row, sheetName );
				var hideDisplay = sheet.GetString( column++, row, sheetName );
				// ○, × and △ select Show, Hide and Glitter. Any other text leaves displayType at
				// its default.
				switch(hideDisplay)
				{
					case "○":
						eventInfo.displayType = ItemEventInfo.DisplayType.Show;
						break;
					case "×":
						eventInfo.displayType = ItemEventInfo.DisplayType.Hide;
						break;
					case "△":
						eventInfo.displayType = ItemEventInfo.DisplayType.Glitter;
						break;
				}
				// Conditions take columns 4 to 11 on this sheet, after the ID, item ID and display
				// mark.
				LoadConditions( eventInfo, sheet, sheetName, ref column, row );
				// Four ○ columns, 12 to 15, one per Direction value from 0 to 3 in order. The
				// sheet's column order must follow Direction's underlying values. Each ○ enables
				// the direction for that position, and any other text leaves it unset.
				for(var i = 0; i < 4; i++) 
				{
					if( sheet.GetString( column++, row, sheetName ) == "○" )
					{
						eventInfo.SetPlayableDirection( (Direction)(i) );
					}
				}
				// Columns 16 and 17 have no empty check; only the two offsets after them, columns
				// 18 and 19, are optional.
				eventInfo.acquirableCharacterID = sheet.GetInteger( column++, row, sheetName );
				eventInfo.flagNo = sheet.GetInteger( column++, row, sheetName );
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					eventInfo.offsetPositionX = sheet.GetInteger( column, row, sheetName );
				}
				column++;
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					eventInfo.offsetPositionY = sheet.GetInteger( column, row, sheetName );
				}
				column++;

				f_itemEventInfoList.Add( eventInfo );
			}
		}

		/// <summary>
		/// キャラクターイベント情報を読み込む
		/// </summary>
		void LoadCharacterEventInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_EVENT] );
			string sheetName = "キャラクター";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				CharacterEventInfo eventInfo = new CharacterEventInfo();

				eventInfo.ID = sheet.GetInteger( column++, row, sheetName );
				eventInfo.characterID = sheet.GetInteger( column++, row, sheetName );
				// The script ID in column 3 is optional; its column is skipped either way, so the
				// action always comes from column 4.
				if( !sheet.IsEmpty(column, row, sheetName) )
				{
					eventInfo.scriptID = sheet.GetInteger( column, row, sheetName );
				}
				column++;
				var action = sheet.GetString( column++, row, sheetName );
				// Action text maps to MapObject.Action by exact match. The same table appears on
				// the enemy sheet, and unmatched text leaves the default action.
				switch(action)
				{
					case "待機":
						eventInfo.action = MapObject.Action.Wait;
						break;
					case "移動":
						eventInfo.action = MapObject.Action.Move;
						break;
					case "ダメージ":
						eventInfo.action = MapObject.Action.Damage;
						break;
					case "死亡1":
						eventInfo.action = MapObject.Action.Dead_1;
						break;
					case "死亡2":
						eventInfo.action = MapObject.Action.Dead_2;
						break;
					case "攻撃1":
						eventInfo.action = MapObject.Action.Attack_1;
						break;
					case "攻撃2":
						eventInfo.action = MapObject.Action.Attack_2;
						break;
					case "攻撃3":
						eventInfo.action = MapObject.Action.Attack_3;
						break;
					case "怒り":
						eventInfo.action = MapObject.Action.Angry;
						break;
					case "喜び":
						eventInfo.action = MapObject.Action.Glad;
						break;
					case "悲しみ":
						eventInfo.action = MapObject.Action.Sad;
						break;
					case "驚き":
						eventInfo.action = MapObject.Action.Surprise;
						break;
					case "スペシャル1":
						eventInfo.action = MapObject.Action.Special_1;
						break;
					case "スペシャル2":
						eventInfo.action = MapObject.Action.Special_2;
						break;
					case "スペシャル3":
						eventInfo.action = MapObject.Action.Special_3;
						break;
					case "スペシャル4":
						eventInfo.action = MapObject.Action.Special_4;
						break;
					case "スペシャル5":
						eventInfo.action = MapObject.Action.Special_5;
						break;
				}
				var direction = sheet.GetString( column++, row, sheetName );
				switch(direction)
				{
					case "上":
						eventInfo.direction = Direction.Up;
						break;
					case "下":
						eventInfo.direction = Direction.Down;
						break;
					case "左":
						eventInfo.direction = Direction.Left;
						break;
					case "右":
						eventInfo.direction = Direction.Right;
						break;
				}
				// Conditions start at column 6 here, after ID, character ID, script ID, action and
				// direction.
				LoadConditions( eventInfo, sheet, sheetName, ref column, row );

				f_characterEventInfoList.Add( eventInfo );
			}
		}
			
		/// <summary>
		/// 敵イベント情報を読み込む
		/// </summary>
		void LoadEnemyEventInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_EVENT] );
			string sheetName = "敵";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				EnemyEventInfo eventInfo = new EnemyEventInfo();

				eventInfo.ID = sheet.GetInteger( column++, row, sheetName );
				eventInfo.enemyID = sheet.GetInteger( column++, row, sheetName );
				var action = sheet.GetString( column++, row, sheetName );
				switch(action)
				{
					case "待機":
						eventInfo.action = MapObject.Action.Wait;
						break;
					case "移動":
						eventInfo.action = MapObject.Action.Move;
						break;
					case "ダメージ":
						eventInfo.action = MapObject.Action.Damage;
						break;
					case "死亡1":
						eventInfo.action = MapObject.Action.Dead_1;
						break;
					case "死亡2":
						eventInfo.action = MapObject.Action.Dead_2;
						break;
					case "攻撃1":
						eventInfo.action = MapObject.Action.Attack_1;
						break;
					case "攻撃2":
						eventInfo.action = MapObject.Action.Attack_2;
						break;
					case "攻撃3":
						eventInfo.action = MapObject.Action.Attack_3;
						break;
					case "怒り":
						eventInfo.action = MapObject.Action.Angry;
						break;
					case "喜び":
						eventInfo.action = MapObject.Action.Glad;
						break;
					case "悲しみ":
						eventInfo.action = MapObject.Action.Sad;
						break;
					case "驚き":
						eventInfo.action = MapObject.Action.Surprise;
						break;
					case "スペシャル1":
						eventInfo.action = MapObject.Action.Special_1;
						break;
					case "スペシャル2":
						eventInfo.action = MapObject.Action.Special_2;
						break;
					case "スペシャル3":
						eventInfo.action = MapObject.Action.Special_3;
						break;
					case "スペシャル4":
						eventInfo.action = MapObject.Action.Special_4;
						break;
					case "スペシャル5":
						eventInfo.action = MapObject.Action.Special_5;
						break;
				}
				var direction = sheet.GetString( column++, row, sheetName );
				switch(direction)
				{
					case "上":
						eventInfo.direction = Direction.Up;
						break;
					case "下":
						eventInfo.direction = Direction.Down;
						break;
					case "左":
						eventInfo.direction = Direction.Left;
						break;
					case "右":
						eventInfo.direction = Direction.Right;
						break;
				}
				// Columns 5 and 6 are ○ marks, and column 7 holds an optional died script ID. The
				// conditions therefore start at column 8.
				eventInfo.behaviorEnabled = ( sheet.GetString( column++, row, sheetName ) == "○" );
				eventInfo.resurrected = ( sheet.GetString( column++, row, sheetName ) == "○" );
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					eventInfo.diedScriptID = sheet.GetInteger( column, row, sheetName );
				}
				column++;

				LoadConditions( eventInfo, sheet, sheetName, ref column, row );

				f_enemyEventInfoList.Add( eventInfo );
			}
		}
			
		/// <summary>
		/// メッセージイベント情報を読み込む
		/// </summary>
		void LoadMessageEventInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_EVENT] );
			string sheetName = "メッセージ";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				MessageEventInfo eventInfo = new MessageEventInfo();

				eventInfo.ID = sheet.GetInteger( column++, row, sheetName );
				eventInfo.scriptID = sheet.GetInteger( column++, row, sheetName );

				// Conditions occupy columns 3 to 10, and the four direction marks follow in
				// columns 11 to 14.
				LoadConditions( eventInfo, sheet, sheetName, ref column, row );
				for(var i = 0; i < 4; i++) 
				{
					if( sheet.GetString( column++, row, sheetName ) == "○" )
					{
						eventInfo.SetPlayableDirection( (Direction)(i) );
					}
				}

				f_messageEventInfoList.Add( eventInfo );
			}
		}
		
		/// <summary>
		/// ギミックイベント情報を読み込む
		/// </summary>
		void LoadGimmickEventInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_EVENT] );
			string sheetName = "ギミック";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				GimmickEventInfo eventInfo = new GimmickEventInfo();

				eventInfo.ID = sheet.GetInteger( column++, row, sheetName );
				if( !sheet.IsEmpty( column, row, sheetName) )
				{
					eventInfo.gimmickID = sheet.GetInteger( column, row, sheetName );
				}
				column++;
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					eventInfo.scriptID = sheet.GetInteger( column, row, sheetName );
				}
				column++;
				var action = sheet.GetString( column++, row, sheetName );
				// Only these three action texts are recognised on the gimmick sheet. Others leave
				// the default action.
				switch(action)
				{
					case "待機":
						eventInfo.action = MapObject.Action.Wait;
						break;
					case "スペシャル1":
						eventInfo.action = MapObject.Action.Special_1;
						break;
					case "スペシャル2":
						eventInfo.action = MapObject.Action.Special_2;
						break;
				}

				// Column is 5 here, so the conditions take columns 5 to 12. The use item list is
				// column 13, the direction marks are 14 to 17, and the executable character is 18.
				LoadConditions( eventInfo, sheet, sheetName, ref column, row );
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					var usaItems = sheet.GetString( column, row, sheetName ).Split(',');
					for(int i = 0; i < usaItems.Length; i++)
					{
						eventInfo.useItemIDList.Add( int.Parse( usaItems[i] ) );
					}
				}
				column++;
				for(var i = 0; i < 4; i++) 
				{
					if( sheet.GetString( column++, row, sheetName ) == "○" )
					{
						eventInfo.SetPlayableDirection( (Direction)(i) );
					}
				}

				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					eventInfo.executableCharacterID = sheet.GetInteger( column, row, sheetName );
				}
				column++;

				f_gimmickEventInfoList.Add( eventInfo );
			}
		}
		
		/// <summary>
		/// チュートリアルイベント情報を読み込む
		/// </summary>
		void LoadTutorialEventInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_EVENT] );
			string sheetName = "チュートリアル";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				TutorialEventInfo eventInfo = new TutorialEventInfo();

				eventInfo.ID = sheet.GetInteger( column++, row, sheetName );

				// Conditions come directly after the ID. The flag number and the auto-play mark
				// follow in columns 10 and 11.
				LoadConditions( eventInfo, sheet, sheetName, ref column, row );

				eventInfo.flagNo = sheet.GetInteger( column++, row, sheetName );
				eventInfo.autoPlayable = ( sheet.GetString( column++, row, sheetName ) == "○" ? true : false );

				f_tutorialEventInfoList.Add( eventInfo );
			}
		}
			
		/// <summary>
		/// マップ情報を読み込む
		/// </summary>
		void LoadMapInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "マップ";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				MapInfo mapInfo = new MapInfo();

				mapInfo.serialNo = sheet.GetInteger( column++, row, sheetName );
				mapInfo.ID = sheet.GetInteger( column++, row, sheetName );
				// Names must match the case labels exactly, including the full-width Ｂ and Ｆ
				// letters. Unmatched text leaves map at its default.
				var map = sheet.GetString( column++, row, sheetName );
				switch(map)
				{
					case "館Ｂ1":
						mapInfo.map = MapView.Map.Mansion_B1;
						break;
					case "館1Ｆ":
						mapInfo.map = MapView.Map.Mansion_1F;
						break;
					case "館2Ｆ":
						mapInfo.map = MapView.Map.Mansion_2F;
						break;
					case "中庭Ｂ1":
						mapInfo.map = MapView.Map.Courtyard_B1;
						break;
					case "中庭1Ｆ":
						mapInfo.map = MapView.Map.Courtyard_1F;
						break;
					case "寄宿舎Ｂ1":
						mapInfo.map = MapView.Map.GuardHouse_B1;
						break;
					case "寄宿舎1Ｆ":
						mapInfo.map = MapView.Map.GuardHouse_1F;
						break;
					case "研究所Ｂ1":
						mapInfo.map = MapView.Map.Laboratory_B1;
						break;
					case "研究所Ｂ2":
						mapInfo.map = MapView.Map.Laboratory_B2;
						break;
					case "研究所Ｂ3":
						mapInfo.map = MapView.Map.Laboratory_B3;
						break;
					case "研究所Ｂ4":
						mapInfo.map = MapView.Map.Laboratory_B4;
						break;
				}
				mapInfo.name = sheet.GetString( column++, row, sheetName );
				mapInfo.stageLightColorR = sheet.GetInteger( column++, row, sheetName );
				mapInfo.stageLightColorG = sheet.GetInteger( column++, row, sheetName );
				mapInfo.stageLightColorB = sheet.GetInteger( column++, row, sheetName );
				mapInfo.stageLightAlpha = sheet.GetInteger( column++, row, sheetName );
				mapInfo.stageLightSize = sheet.GetInteger( column++, row, sheetName );
				// BGM takes two columns, sound ID then volume. Both are read only when the ID cell
				// is filled, and column moves by 2 either way. Layout: serial 1, ID 2, map 3, name
				// 4, light RGB 5 to 7, alpha 8, size 9, BGM 10 and 11.
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					mapInfo.bgmNo = ToSoundNo( sheet.GetInteger( column, row, sheetName ) );
					mapInfo.bgmVolume = sheet.GetInteger( column + 1, row, sheetName );
				}
				column += 2;
				// Environmental sound repeats the two-column pattern at columns 12 and 13, which
				// leaves life recovery at 14 and color at 15.
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					mapInfo.environmentalSoundNo = ToSoundNo( sheet.GetInteger( column, row, sheetName ) );
					mapInfo.environmentalSoundVolume = sheet.GetInteger( column + 1, row, sheetName );
				}
				column += 2;
				mapInfo.lifeRecovery = ( sheet.GetString( column++, row, sheetName ) == "○" ? true : false );
				mapInfo.colorNo = sheet.GetInteger( column++, row, sheetName );

				f_mapInfoList.Add( mapInfo );
			}
		}
			
			
		/// <summary>
		/// エリア情報を読み込む
		/// </summary>
		void LoadAreaInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "エリア";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				AreaInfo areaInfo = new AreaInfo();

				areaInfo.serialNo = sheet.GetInteger( column++, row, sheetName );
				areaInfo.name = sheet.GetString( column++, row, sheetName );

				f_areaInfoList.Add( areaInfo );
			}
		}
			
		/// <summary>
		/// キャラクター情報を読み込む
		/// </summary>
		void LoadCharacterInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "キャラクター";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				CharacterInfo characterInfo = new CharacterInfo();

				characterInfo.serialNo = sheet.GetInteger( column++, row, sheetName );
				characterInfo.ID = sheet.GetInteger( column++, row, sheetName );
				characterInfo.name = sheet.GetString( column++, row, sheetName );
				// The character type comes from the exact name text. A name with no case still
				// adds the row to both the list and the dictionary, with type left at its default.
				switch(characterInfo.name)
				{
					case "バカボン":
						characterInfo.type = Character.Type.Bakabon;
						break;
					case "アホナ":
						characterInfo.type = Character.Type.Ahona;
						break;
					case "アホヤ":
						characterInfo.type = Character.Type.Ahoya;
						break;
					case "バカヅラ校長":
						characterInfo.type = Character.Type.Bakatsura;
						break;
					case "ナカジー先生":
						characterInfo.type = Character.Type.Nakajii;
						break;
					case "ヒンミツ先生":
						characterInfo.type = Character.Type.Hinmitsu;
						break;
					case "バカボンのパパ":
						characterInfo.type = Character.Type.Papa;
						break;
					case "バカボンのママ":
						characterInfo.type = Character.Type.Mama;
						break;
					case "ハジメ":
						characterInfo.type = Character.Type.Hajime;
						break;
					case "ウグイス":
						characterInfo.type = Character.Type.Uguisu;
						break;
					case "フシギ":
						characterInfo.type = Character.Type.Fushigi;
						break;
					case "マルネ":
						characterInfo.type = Character.Type.Marune;
						break;
					case "サンカク":
						characterInfo.type = Character.Type.Sankaku;
						break;
					case "カクガリ":
						characterInfo.type = Character.Type.Kakugari;
						break;
					case "ナガイ":
						characterInfo.type = Character.Type.Nagai;
						break;
					case "ミニマツ":
						characterInfo.type = Character.Type.Minimatsu;
						break;
					case "ギョウザ":
						characterInfo.type = Character.Type.Gyoza;
						break;
					case "ラーメン":
						characterInfo.type = Character.Type.Ramen;
						break;
					case "レレレのおじさん":
						characterInfo.type = Character.Type.Rerere;
						break;
					case "コイーヌ":
						characterInfo.type = Character.Type.Koinu;
						break;
					case "おまわりさん":
						characterInfo.type = Character.Type.Omawari;
						break;
					case "ジイや":
						characterInfo.type = Character.Type.Shitsuji;
						break;
					case "コイーヌ２":
						characterInfo.type = Character.Type.KoinuSwim;
						break;
				}
				characterInfo.prefabName = sheet.GetString( column++, row, sheetName );
				characterInfo.sortPriority = sheet.GetInteger( column++, row, sheetName );
				// These three sound columns go through ToSoundNo with no IsEmpty check, so an ID
				// missing from SoundIndexes is stored as SOUND_NO_UNSET.
				characterInfo.speakSoundNo = ToSoundNo( sheet.GetInteger( column++, row, sheetName ) );
				characterInfo.footstepsSoundNo1 = ToSoundNo( sheet.GetInteger( column++, row, sheetName ) );
				characterInfo.footstepsSoundNo2 = ToSoundNo( sheet.GetInteger( column++, row, sheetName ) );
				characterInfo.lifePoint = sheet.GetInteger( column++, row, sheetName );
				characterInfo.partyMemberAddable = sheet.GetString( column++, row, sheetName ) == "○" ? true : false;

				f_characterInfoList.Add( characterInfo );

				// Add throws if two names produce the same key, which stops the rest of the load.
				f_characterInfoDictionary.Add( HashCode.Make( characterInfo.name ), characterInfo );
			}
		}
			
		/// <summary>
		/// 敵情報を読み込む
		/// </summary>
		void LoadEnemyInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "敵";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				EnemyInfo enemyInfo = new EnemyInfo();

				enemyInfo.serialNo = sheet.GetInteger( column++, row, sheetName );
				// The serial number cast to Enemy.Type becomes the type, so serial numbers must
				// equal that enum's values. The cast itself checks no range.
				enemyInfo.type = (Enemy.Type)enemyInfo.serialNo;
				enemyInfo.ID = sheet.GetInteger( column++, row, sheetName );
				enemyInfo.name = sheet.GetString( column++, row, sheetName );
				// Column 4 is skipped unread. The prefab name is column 5, and the size values w,
				// h and d are columns 6 to 8.
				column++;
				enemyInfo.prefabName = sheet.GetString( column++, row, sheetName );
				enemyInfo.w = sheet.GetInteger( column++, row, sheetName );
				enemyInfo.h = sheet.GetInteger( column++, row, sheetName );
				enemyInfo.d = sheet.GetInteger( column++, row, sheetName );
				enemyInfo.lifePoint = sheet.GetInteger( column++, row, sheetName );
				enemyInfo.attackPower = sheet.GetInteger( column++, row, sheetName );
				enemyInfo.attackDistance = sheet.GetInteger( column++, row, sheetName );
				enemyInfo.havePoison = ( sheet.GetString( column++, row, sheetName ) == "○" ? true : false );
				enemyInfo.attackParam = sheet.GetInteger( column++, row, sheetName );
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					// Three optional comma-separated weapon ID lists fill columns 14 to 16, each
					// parsed like the other lists. The timing values follow in 17 to 19, and the
					// three sounds in 20 to 22.
					var idList = sheet.GetString( column, row, sheetName ).Split(',');
					for(int i = 0; i < idList.Length; i++)
					{
						enemyInfo.weaponListOfTolerability.Add( int.Parse( idList[i] ) );
					}
				}
				column++;
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					var idList = sheet.GetString( column, row, sheetName ).Split(',');
					for(int i = 0; i < idList.Length; i++)
					{
						enemyInfo.weaponListOfWeakPoint.Add( int.Parse( idList[i] ) );
					}
				}
				column++;
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					var idList = sheet.GetString( column, row, sheetName ).Split(',');
					for(int i = 0; i < idList.Length; i++)
					{
						enemyInfo.weaponListOfInvalid.Add( int.Parse( idList[i] ) );
					}
				}
				column++;
				enemyInfo.recoveryTime = sheet.GetInteger( column++, row, sheetName );
				enemyInfo.attackTimeLag = sheet.GetInteger( column++, row, sheetName );
				enemyInfo.moveSpeed = sheet.GetInteger( column++, row, sheetName );
				// Each sound falls back to SOUND_NO_UNSET when its cell is empty, so a caller sees
				// the same value for an empty cell and for an unknown ID.
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					enemyInfo.damageSoundNo = ToSoundNo( sheet.GetInteger( column, row, sheetName ) );
				}
				else
				{
					enemyInfo.damageSoundNo = SOUND_NO_UNSET;
				}
				column++;
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					enemyInfo.deadSoundNo = ToSoundNo( sheet.GetInteger( column, row, sheetName ) );
				}
				else
				{
					enemyInfo.deadSoundNo = SOUND_NO_UNSET;
				}
				column++;
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					enemyInfo.howlSoundNo = ToSoundNo( sheet.GetInteger( column, row, sheetName ) );
				}
				else
				{
					enemyInfo.howlSoundNo = SOUND_NO_UNSET;
				}
				column++;

				f_enemyInfoList.Add( enemyInfo );
			}
		}
			
		/// <summary>
		/// アイテム情報を読み込む
		/// </summary>
		void LoadItemInfo()
		{
			// まずファイルテキストを読む
			LoadFileTextInfo();

			// File text pages are loaded just above because GetJoinFileText, called once per item
			// row below, reads f_fileTextInfoList.
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "アイテム";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				ItemInfo itemInfo = new ItemInfo();

				itemInfo.serialNo = sheet.GetInteger( column++, row, sheetName );
				itemInfo.ID = sheet.GetInteger( column++, row, sheetName );
				itemInfo.lookAtScriptID = sheet.GetInteger( column++, row, sheetName );
				itemInfo.afterObtainScripID = sheet.GetInteger( column++, row, sheetName );
				itemInfo.afterUseScripID = sheet.GetInteger( column++, row, sheetName );
				itemInfo.name = sheet.GetString( column++, row, sheetName );
				itemInfo.description = sheet.GetString( column++, row, sheetName );
				itemInfo.prefabName = sheet.GetString( column++, row, sheetName );
				itemInfo.spriteName = sheet.GetString( column++, row, sheetName );
				itemInfo.name2 = sheet.GetString( column++, row, sheetName );
				itemInfo.description2 = sheet.GetString( column++, row, sheetName );
				itemInfo.prefabName2 = sheet.GetString( column++, row, sheetName );
				itemInfo.spriteName2 = sheet.GetString( column++, row, sheetName );
				var category = sheet.GetString( column++, row, sheetName );
				switch(category)
				{
					case "なし":
						itemInfo.category = Item.Category.None;
						break;
					case "武器":
						itemInfo.category = Item.Category.Weapon;
						break;
					case "弾":
						itemInfo.category = Item.Category.Bullet;
						break;
					case "回復":
						itemInfo.category = Item.Category.Medicine;
						break;
					case "カギ":
						itemInfo.category = Item.Category.Key;
						break;
					case "道具":
						itemInfo.category = Item.Category.Tool;
						break;
					case "地図":
						itemInfo.category = Item.Category.Map;
						break;
					case "ファイル":
						itemInfo.category = Item.Category.File;
						break;
				}
				itemInfo.haveMany = sheet.GetString( column++, row, sheetName ) == "○" ? true : false;
				itemInfo.discarded = sheet.GetString( column++, row, sheetName ) == "○" ? true : false;
				// An empty discard condition keeps its default and still advances column, so
				// synthesizable stays at column 18.
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					itemInfo.discardedCondtion = sheet.GetInteger( column, row, sheetName );
				}
				column++;

				itemInfo.synthesizable = sheet.GetString( column++, row, sheetName ) == "○" ? true : false;
				itemInfo.num = sheet.GetInteger( column++, row, sheetName );
				itemInfo.maxNum = sheet.GetInteger( column++, row, sheetName );
				itemInfo.sortNoForDebugMode = sheet.GetInteger( column++, row, sheetName );
				itemInfo.colorNo = sheet.GetInteger( column++, row, sheetName );
				itemInfo.visibleInDebugMode = sheet.GetString( column++, row, sheetName ) == "○" ? true : false;

				// When any file text page has this item's ID, the joined pages replace the
				// description read from the sheet. Otherwise the sheet's description stays.
				// Example: pages 1 and 2 for item 5 give page 1 text, a newline, page 2 text and a
				// newline.
				string description = GetJoinFileText( itemInfo.ID );
				if( !string.IsNullOrEmpty( description ) )
				{
					itemInfo.description = description;
				}

				f_itemInfoList.Add( itemInfo );
			}
		}
			
		/// <summary>
		/// 武器情報を読み込む
		/// </summary>
		void LoadWeaponInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "武器";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				WeaponInfo weaponInfo = new WeaponInfo();

				// None of these twelve columns is checked with IsEmpty, and they are read in fixed
				// order from column 1 to 12.
				weaponInfo.serialNo = sheet.GetInteger( column++, row, sheetName );
				weaponInfo.itemID = sheet.GetInteger( column++, row, sheetName );
				weaponInfo.prefabName = sheet.GetString( column++, row, sheetName );
				weaponInfo.power = sheet.GetInteger( column++, row, sheetName );
				weaponInfo.speed = sheet.GetInteger( column++, row, sheetName );
				weaponInfo.powerDecreaseRate = sheet.GetInteger( column++, row, sheetName );
				weaponInfo.shotLagTime = sheet.GetInteger( column++, row, sheetName );
				weaponInfo.reloadTime = sheet.GetInteger( column++, row, sheetName );
				weaponInfo.durationTime = sheet.GetInteger( column++, row, sheetName );
				weaponInfo.proficiencyMin = sheet.GetInteger( column++, row, sheetName );
				weaponInfo.proficiencyMax = sheet.GetInteger( column++, row, sheetName );
				weaponInfo.proficiencyPoint = sheet.GetInteger( column++, row, sheetName );

				f_weaponInfoList.Add( weaponInfo );
			}
		}
			
		/// <summary>
		/// 薬情報を読み込む
		/// </summary>
		void LoadMedicineInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "薬";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				MedicineInfo medicineInfo = new MedicineInfo();

				medicineInfo.serialNo = sheet.GetInteger( column++, row, sheetName );
				medicineInfo.itemID = sheet.GetInteger( column++, row, sheetName );
				medicineInfo.recoveryLifePoint = sheet.GetInteger( column++, row, sheetName );
				// Only the exact ○ enables poison recovery.
				medicineInfo.poisonRecovery = sheet.GetString( column++, row, sheetName ) == "○" ? true : false;

				f_medicineInfoList.Add( medicineInfo );
			}
		}
			
		/// <summary>
		/// アイテム合成情報を読み込む
		/// </summary>
		void LoadItemSynthesisInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "アイテム合成";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				ItemSynthesisInfo itemSynthesisInfo = new ItemSynthesisInfo();

				itemSynthesisInfo.serialNo = sheet.GetInteger( column++, row, sheetName );
				itemSynthesisInfo.synthesizingItemID1 = sheet.GetInteger( column++, row, sheetName );
				itemSynthesisInfo.synthesizingItemID2 = sheet.GetInteger( column++, row, sheetName );
				// Two result IDs follow the two ingredient IDs, in columns 4 and 5. They are
				// written to indices 0 and 1, so synthesizedItemIDs must have room for two.
				for(var i = 0; i < 2; i++)
				{
					itemSynthesisInfo.synthesizedItemIDs[i] = sheet.GetInteger( column++, row, sheetName );
				}

				f_itemSynthesisInfoList.Add( itemSynthesisInfo );
			}
		}

		/// <summary>
		/// ファイルテキスト情報を読み込む
		/// </summary>
		void LoadFileTextInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "ファイルテキスト";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				FileTextInfo fileTextInfo = new FileTextInfo();

				fileTextInfo.itemID = sheet.GetInteger( column++, row, sheetName );
				fileTextInfo.pageNo = sheet.GetInteger( column++, row, sheetName );

				// テキストはかならず9行で終了となるように調整
				string text = sheet.GetString( column++, row, sheetName );
				// Counts newlines by the length lost when they are removed, then appends enough to
				// reach 9. A page "A\nB" has 1, so 8 are added. A page that already has more than
				// 9 gets a negative count, and the loop below adds nothing. A \r\n pair counts as
				// one newline.
				int refillLineCount = 9 - ( ( text.Length - text.Replace( "\n", string.Empty ).Length ) );
				for(int i = 0; i < refillLineCount; i++)
				{
					text += "\n";
				}
				fileTextInfo.text = text;

				f_fileTextInfoList.Add( fileTextInfo );
			}
		}

		/// <summary>
		/// Joins every page of one item in page order, each followed by one extra newline. Returns
		/// an empty string when the item has no pages, which LoadItemInfo treats as no text.
		/// </summary>
		string GetJoinFileText(int itemID)
		{
			// Sorts the shared list in place on every call, once per item row. List.Sort is not
			// stable, so two pages of one item with the same page number may come out in either
			// order.
			f_fileTextInfoList.Sort( (a,b) => { return a.pageNo - b.pageNo; } );

			string text = string.Empty;
			foreach(FileTextInfo fileTextInfo in f_fileTextInfoList)
			{
				if( fileTextInfo.itemID == itemID )
				{
					text += fileTextInfo.text + "\n";
				}
			}

			return text;
		}

		/// <summary>
		/// ギミック情報を読み込む
		/// </summary>
		void LoadGimmickInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "ギミック";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				GimmickInfo gimmickInfo = new GimmickInfo();

				// Plain fixed layout with no optional cells: serial, ID, name, prefab, then sizes
				// w, h and d.
				gimmickInfo.serialNo = sheet.GetInteger( column++, row, sheetName );
				gimmickInfo.ID = sheet.GetInteger( column++, row, sheetName );
				gimmickInfo.name = sheet.GetString( column++, row, sheetName );
				gimmickInfo.prefabName = sheet.GetString( column++, row, sheetName );
				gimmickInfo.w = sheet.GetInteger( column++, row, sheetName );
				gimmickInfo.h = sheet.GetInteger( column++, row, sheetName );
				gimmickInfo.d = sheet.GetInteger( column++, row, sheetName );

				f_gimmickInfoList.Add( gimmickInfo );
			}
		}
			
		/// <summary>
		/// 課金アイテムを読み込む
		/// </summary>
		void LoadShopItemInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "課金アイテム";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				ShopItemInfo shopItemInfo = new ShopItemInfo();

				shopItemInfo.no = sheet.GetInteger( column++, row, sheetName );
				shopItemInfo.name = sheet.GetString( column++, row, sheetName );
				shopItemInfo.description = sheet.GetString( column++, row, sheetName );
				shopItemInfo.featureDescription = sheet.GetString( column++, row, sheetName );
				shopItemInfo.salesNum = sheet.GetInteger( column++, row, sheetName );
				shopItemInfo.spriteName = sheet.GetString( column++, row, sheetName );
				shopItemInfo.productID = sheet.GetString( column++, row, sheetName );
				// Column 8 is skipped unread between the product ID and the item ID.
				column++;
				shopItemInfo.itemID = sheet.GetInteger( column++, row, sheetName );
				shopItemInfo.itemNum = sheet.GetInteger( column++, row, sheetName );
				// The sales terms list and set item list are optional comma-separated ID lists in
				// columns 11 and 12, parsed like the lists elsewhere.
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					var idList = sheet.GetString( column, row, sheetName ).Split(',');
					for(int i = 0; i < idList.Length; i++)
					{
						shopItemInfo.salesTermsItemList.Add( int.Parse( idList[i] ) );
					}
				}
				column++;
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					var idList = sheet.GetString( column, row, sheetName ).Split(',');
					for(int i = 0; i < idList.Length; i++)
					{
						shopItemInfo.setItemList.Add( int.Parse( idList[i] ) );
					}
				}
				column++;
				shopItemInfo.warningDisplayed = sheet.GetString( column++, row, sheetName ) == "○" ? true : false;
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					shopItemInfo.shelfNo = sheet.GetInteger( column, row, sheetName );
				}
				column++;
				// Last field of the row, at column 15. It is read without advancing column because
				// nothing follows.
				shopItemInfo.buyableFlagNo = sheet.GetInteger( column, row, sheetName );

				f_shopItemInfoList.Add( shopItemInfo );
			}
		}

		/// <summary>
		/// サウンド情報を読み込む
		/// </summary>
		void LoadSoundInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "サウンド";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				SoundInfo soundInfo = new SoundInfo();

				soundInfo.serialNo = sheet.GetInteger( column++, row, sheetName );
				soundInfo.ID = sheet.GetInteger( column++, row, sheetName );
				soundInfo.name = sheet.GetString( column++, row, sheetName );
				soundInfo.fileName = sheet.GetString( column++, row, sheetName );
				f_bgmInfoList.Add( soundInfo );
			}

			// Second pass over the same rows for the SE table. It starts at column 6 and stops at
			// its own first empty number cell, independently of where the BGM table ended.
			for(int row = 4; row < maxRow; row++)
			{
				var column = 6;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}
				SoundInfo soundInfo = new SoundInfo();

				// A number cell whose text is exactly one space leaves serialNo at its default.
				// Any other text is read as an integer.
				if( sheet.GetString( column, row, sheetName ) != " " )
				{
					soundInfo.serialNo = sheet.GetInteger( column, row, sheetName );		// No.
				}
				column++;	
				// An empty ID cell leaves the default ID, so GetSeInfo can find such a row when
				// searching for that value.
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					soundInfo.ID = sheet.GetInteger( column, row, sheetName );		// ID
				}
				column++;
				soundInfo.name = sheet.GetString( column++, row, sheetName );
				soundInfo.fileName = sheet.GetString( column++, row, sheetName );
				f_seInfoList.Add( soundInfo );
			}
		}
			
		/// <summary>
		/// イベント絵情報を読み込む
		/// </summary>
		void LoadEventPictureInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "イベント絵";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}

				EventPictureInfo eventPictureInfo = new EventPictureInfo();

				eventPictureInfo.serialNo = sheet.GetInteger( column++, row, sheetName );
				eventPictureInfo.ID = sheet.GetInteger( column++, row, sheetName );
				eventPictureInfo.name = sheet.GetString( column++, row, sheetName );
				eventPictureInfo.prefabName = sheet.GetString( column++, row, sheetName );
				// The collection number is optional. Its column is skipped either way, so the
				// collection name always comes from column 6.
				if( !sheet.IsEmpty( column, row, sheetName ) )
				{
					eventPictureInfo.collectionNo = sheet.GetInteger( column, row, sheetName );
				}
				column++;
				eventPictureInfo.collectionName = sheet.GetString( column++, row, sheetName );

				f_eventPictureInfoList.Add( eventPictureInfo );
			}
		}

		/// <summary>
		/// フラグ情報を読み込む
		/// </summary>
		void LoadFlagInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "フラグ";
			int maxRow = sheet.GetRowMax( sheetName );
			// Flags sit in blocks side by side, five columns per block: number, define, color and
			// description, plus one column that is not read.
			int maxColumn = sheet.GetColumnMax( sheetName );

			int column = 0;
			while( true )
			{
				for(int row = 4; row < maxRow; row++)
				{
					int c = column + 1;

					// A block ends at the first row whose number or define cell is empty. break
					// leaves only the row loop, so the next block is still read.
					if( sheet.IsEmpty( c, row, sheetName ) || sheet.IsEmpty( c + 1, row, sheetName ) )
					{
						break;
					}

					FlagInfo flagInfo = new FlagInfo();

					flagInfo.no = sheet.GetInteger( c++, row, sheetName );
					flagInfo.define = sheet.GetInteger( c++, row, sheetName );
					flagInfo.colorNo = sheet.GetInteger( c++, row, sheetName );
					flagInfo.description = sheet.GetString( c++, row, sheetName );

					f_flagInfoList.Add( flagInfo );

					// Duplicate defines keep the first row in the dictionary. Every row,
					// duplicates included, still goes into f_flagInfoList.
					if( !f_flagInfoDictionary.ContainsKey( flagInfo.define ) )
					{
						f_flagInfoDictionary.Add( flagInfo.define, flagInfo );
					}
					else
					{
						this.DebugError( "ERROR:Exists Flag Define " + flagInfo.define );
					}
				}

				column += 5;

				// With maxColumn 15, blocks at offsets 0, 5 and 10 are read, and the loop stops
				// once column reaches 15, because 20 > 15. The first block is read even when
				// maxColumn is smaller.
				if( column + 5 > maxColumn )
				{
					break;
				}
			}
		}

		/// <summary>
		/// テキスト情報を読み込む
		/// </summary>
		void LoadTextInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "システムテキスト";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}	

				TextInfo textInfo = new TextInfo();

				textInfo.no = sheet.GetInteger( column++, row, sheetName );
				textInfo.text = sheet.GetString( column++, row, sheetName );

				// Keyed by the number column. A repeated number throws on Add and ends the load.
				f_textInfoDictionary.Add( textInfo.no, textInfo );
			}
		}

		/// <summary>
		/// システムパラメータ情報を読み込む
		/// </summary>
		void LoadSystemParamInfo()
		{
			Sheet sheet = new Sheet();
			sheet.SetData( ExcelNames[EXCEL_DATA] );
			string sheetName = "システムパラメータ";
			int maxRow = sheet.GetRowMax( sheetName );

			for(int row = 4; row < maxRow; row++)
			{
				var column = 1;

				if( sheet.IsEmpty( column, row, sheetName ) )
				{
					break;
				}	

				SystemParamInfo systemParamInfo = new SystemParamInfo();

				systemParamInfo.no = sheet.GetInteger( column++, row, sheetName );
				systemParamInfo.value = sheet.GetInteger( column++, row, sheetName );

				// Same rule as the text sheet: each parameter number may appear only once.
				f_systemParamInfoDictionary.Add( systemParamInfo.no, systemParamInfo );
			}
		}

		/// <summary>
		/// イベント参照条件を読み込む
		/// </summary>
		/// <param name="eventInfo">Event info.</param>
		/// <param name="sheet">Sheet.</param>
		/// <param name="sheetName">Sheet name.</param>
		/// <param name="column">Column.</param>
		/// <param name="row">Row.</param>
		private void LoadConditions( EventInfo eventInfo, Sheet sheet, string sheetName, ref int column, int row )
		{
			// 自動イベントフラグ
			if( !sheet.IsEmpty( column, row, sheetName ) )
			{
				// Parses the eight condition columns that every event sheet shares and moves the
				// caller's column past them by ref, so the caller resumes at its next field. In
				// order: flags that must be set, flags that must be clear, items obtained, items
				// not obtained, held item ID and count, player character, and party members. Each
				// define listed here becomes a Flag with check true; "101,102" adds two.
				var flags = sheet.GetString( column, row, sheetName ).Split(',');
				for(int i = 0; i < flags.Length; i++)
				{
					EventInfo.Flag flag = new EventInfo.Flag();
					flag.define = int.Parse( flags[i] );
					flag.check = true;
					eventInfo.flagList.Add( flag );
				}
			}
			column++;

			// 自動イベントフラグ(なし)
			if( !sheet.IsEmpty( column, row, sheetName ) )
			{
				// Stored with check false in the same flagList, so the two kinds of flag are told
				// apart only by check.
				var flags = sheet.GetString( column, row, sheetName ).Split(',');
				for(int i = 0; i < flags.Length; i++)
				{
					EventInfo.Flag flag = new EventInfo.Flag();
					flag.define = int.Parse( flags[i] );
					flag.check = false;
					eventInfo.flagList.Add( flag );
				}
			}
			column++;

			// 取得済みアイテム
			if( !sheet.IsEmpty( column, row, sheetName ) )
			{
				// Obtained and not-obtained IDs likewise share obtainItemList and differ only in
				// obtained.
				var IDs = sheet.GetString( column, row, sheetName ).Split(',');
				for(int i = 0; i < IDs.Length; i++)
				{
					EventInfo.ObtainItem obtainItem = new EventInfo.ObtainItem();
					obtainItem.ID = int.Parse( IDs[i] );
					obtainItem.obtained = true;
					eventInfo.obtainItemList.Add( obtainItem );
				}
			}
			column++;
			if( !sheet.IsEmpty( column, row, sheetName ) )
			{
				var IDs = sheet.GetString( column, row, sheetName ).Split(',');
				for(int i = 0; i < IDs.Length; i++)
				{
					EventInfo.ObtainItem obtainItem = new EventInfo.ObtainItem();
					obtainItem.ID = int.Parse( IDs[i] );
					obtainItem.obtained = false;
					eventInfo.obtainItemList.Add( obtainItem );
				}
			}
			column++;

			// 所持品
			if( !sheet.IsEmpty(column, row, sheetName) )
			{
				// The held item spans two columns. Both are read only when the ID cell is filled,
				// and either branch leaves column two further on. This block yields at most one
				// held item per event.
				int ID = sheet.GetInteger( column++, row, sheetName );		// アイテムID
				int count = sheet.GetInteger( column++, row, sheetName );		// 個数

				EventInfo.BelongingItem belongItem = new EventInfo.BelongingItem();
				belongItem.ID = ID;
				belongItem.count = count;
				eventInfo.belongingItemList.Add( belongItem );
			}
			else
			{
				column += 2;
			}

			// プレイヤー操作キャラ
			if( !sheet.IsEmpty( column, row, sheetName ) )
			{
				// Optional. An empty cell keeps the default playerID.
				eventInfo.playerID = sheet.GetInteger( column, row, sheetName );
			}
			column++;

			// パーティメンバー
			if( !sheet.IsEmpty( column, row, sheetName ) )
			{
				// Party member IDs use the same comma format. When this column is empty,
				// partyMemberIDList is left as it was.
				var members = sheet.GetString( column, row, sheetName ).Split(',');
				for(int i = 0; i < members.Length; i++)
				{
					eventInfo.partyMemberIDList.Add( int.Parse( members[i] ) );
				}
			}
			column++;
		}
		
		/// <summary>
		/// 読み込み中か調べる
		/// </summary>
		/// <returns><c>true</c>, if loading was ised, <c>false</c> otherwise.</returns>
		public static bool IsLoading()
		{
			// Returns the static flag, so it works before any instance exists. It is false both
			// before Load and after LoadExcels finishes, so a caller must know Load was called
			// before reading false as done.
			return f_loading;
		}

		/// <summary>
		/// 移動イベント情報を返す
		/// </summary>
		/// <returns>The move event info.</returns>
		/// <param name="eventID">Event ID.</param>
		public static MoveEventInfo GetMoveEventInfo(int eventID)
		{
			// Linear search that returns null when no row has the ID.
			return f_instance.f_moveEventInfoList.Find( c => c.ID == eventID );
		}

		/// <summary>
		/// ストーリーイベント情報を全て返す
		/// </summary>
		/// <returns>The story event info list.</returns>
		public static List<StoryEventInfo> GetStoryEventInfoList()
		{
			// Returns the list itself, not a copy. A caller that changes it changes what every
			// later lookup sees.
			return f_instance.f_storyEventInfoList;
		}

		/// <summary>
		/// ストーリーイベント情報を返す
		/// </summary>
		/// <returns>The story event info.</returns>
		/// <param name="eventID">Event ID.</param>
		public static StoryEventInfo GetStoryEventInfo(int eventID)
		{
			return f_instance.f_storyEventInfoList.Find( c => c.ID == eventID );
		}

		/// <summary>
		/// ストーリーイベント情報を返す
		/// </summary>
		/// <returns>The story event info by collection no.</returns>
		/// <param name="collectionNo">Collection no.</param>
		public static StoryEventInfo GetStoryEventInfoByCollectionNo(int collectionNo)
		{
			// collectionNo is set only for rows whose collection cell was filled. A search for the
			// default value may therefore match a row whose cell was empty.
			return f_instance.f_storyEventInfoList.Find( c => c.collectionNo == collectionNo );
		}

		/// <summary>
		/// アイテムイベント情報を返す
		/// </summary>
		/// <returns>The item event info.</returns>
		/// <param name="eventID">Event ID.</param>
		public static ItemEventInfo GetItemEventInfo(int eventID)
		{
			return f_instance.f_itemEventInfoList.Find( c => c.ID == eventID );
		}

		/// <summary>
		/// ギミックイベント情報を返す
		/// </summary>
		/// <returns>The gimmick event info.</returns>
		/// <param name="eventID">Event ID.</param>
		public static GimmickEventInfo GetGimmickEventInfo(int eventID)
		{
			return f_instance.f_gimmickEventInfoList.Find( c => c.ID == eventID );
		}

		/// <summary>
		/// チュートリアルイベント情報を返す
		/// </summary>
		/// <returns>The tutorial event info.</returns>
		/// <param name="eventID">Event ID.</param>
		public static TutorialEventInfo GetTutorialEventInfo(int eventID)
		{
			return f_instance.f_tutorialEventInfoList.Find( c => c.ID == eventID );
		}

		/// <summary>
		/// チュートリアルイベント情報を全て返す
		/// </summary>
		/// <returns>The tutorial event info list.</returns>
		public static List<TutorialEventInfo> GetTutorialEventInfoList()
		{
			// Shared list, as with the story list; rows appear in sheet order.
			return f_instance.f_tutorialEventInfoList;
		}

		/// <summary>
		/// キャラクターイベント情報を返す
		/// </summary>
		/// <returns>The char event info.</returns>
		/// <param name="eventID">Event ID.</param>
		public static CharacterEventInfo GetCharacterEventInfo(int eventID)
		{
			return f_instance.f_characterEventInfoList.Find( c => c.ID == eventID );
		}

		/// <summary>
		/// 敵イベント情報を返す
		/// </summary>
		/// <returns>The char event info.</returns>
		/// <param name="eventID">Event ID.</param>
		public static EnemyEventInfo GetEnemyEventInfo(int eventID)
		{
			return f_instance.f_enemyEventInfoList.Find( c => c.ID == eventID );
		}

		/// <summary>
		/// メッセージイベント情報を返す
		/// </summary>
		/// <returns>The message event info.</returns>
		/// <param name="eventID">Event ID.</param>
		public static MessageEventInfo GetMessageEventInfo(int eventID)
		{
			return f_instance.f_messageEventInfoList.Find( c => c.ID == eventID );
		}

		/// <summary>
		/// マップ情報を全て返す
		/// </summary>
		/// <returns>The map info list.</returns>
		public static List<MapInfo> GetMapInfoList()
		{
			return f_instance.f_mapInfoList;
		}

		/// <summary>
		/// マップ情報を返す
		/// </summary>
		/// <returns>The map info.</returns>
		/// <param name="mapID">Map ID.</param>
		public static MapInfo GetMapInfo(int mapID)
		{
			// Matches the ID column (column 2). GetMapInfoBySerialNo below matches the serial
			// column (column 1) instead.
			return f_instance.f_mapInfoList.Find( c => c.ID == mapID );
		}

		/// <summary>
		/// マップ情報を返す
		/// </summary>
		/// <returns>The map info.</returns>
		/// <param name="serialNo">Serial no.</param>
		public static MapInfo GetMapInfoBySerialNo(int serialNo)
		{
			return f_instance.f_mapInfoList.Find( c => c.serialNo == serialNo );
		}

		/// <summary>
		/// エリア情報を全て返す
		/// </summary>
		/// <returns>The area info.</returns>
		public static List<AreaInfo> GetAreaInfoList()
		{
			return f_instance.f_areaInfoList;
		}

		/// <summary>
		/// エリア情報を返す
		/// </summary>
		/// <returns>The area info.</returns>
		/// <param name="serialNo">Serial no.</param>
		public static AreaInfo GetAreaInfoBySerialNo(int serialNo)
		{
			return f_instance.f_areaInfoList.Find( c => c.serialNo == serialNo );
		}

		/// <summary>
		/// キャラクター情報を全て返す
		/// </summary>
		/// <returns>The char info list.</returns>
		public static List<CharacterInfo> GetCharacterInfoList()
		{
			return f_instance.f_characterInfoList;
		}

		/// <summary>
		/// キャラクター情報を返す
		/// </summary>
		/// <returns>The char info.</returns>
		/// <param name="characterID">Character ID.</param>
		public static CharacterInfo GetCharacterInfo(int characterID)
		{
			// Searches by the ID column. The name lookup below uses the hashed dictionary instead
			// of a scan.
			return f_instance.f_characterInfoList.Find( c => c.ID == characterID );
		}

		/// <summary>
		/// キャラクター情報を返す
		/// </summary>
		/// <returns>The char info.</returns>
		/// <param name="serialNo">Serial no.</param>
		public static CharacterInfo GetCharacterInfoBySerialNo(int serialNo)
		{
			return f_instance.f_characterInfoList.Find( c => c.serialNo == serialNo );
		}

		/// <summary>
		/// キャラクター情報を返す
		/// </summary>
		/// <returns>The char info.</returns>
		/// <param name="name">Name.</param>
		public static CharacterInfo GetCharacterInfoByName(string name)
		{
			// Hashes the name the same way LoadCharacterInfo did for the key. The ContainsKey
			// check makes an unknown name return null instead of throwing.
			uint hash = HashCode.Make( name );
			if( f_instance.f_characterInfoDictionary.ContainsKey( hash ) )
			{
				return f_instance.f_characterInfoDictionary[hash];
			}
			return null;
		}

		/// <summary>
		/// 敵情報を全て返す
		/// </summary>
		/// <returns>The enemy info list.</returns>
		public static List<EnemyInfo> GetEnemyInfoList()
		{
			return f_instance.f_enemyInfoList;
		}

		/// <summary>
		/// 敵情報を返す
		/// </summary>
		/// <returns>The enemy info.</returns>
		/// <param name="enemyID">Enemy ID.</param>
		public static EnemyInfo GetEnemyInfo(int enemyID)
		{
			// Enemy rows can also be found by serial number, which equals their Enemy.Type value.
			return f_instance.f_enemyInfoList.Find( c => c.ID == enemyID );
		}

		/// <summary>
		/// 敵情報を返す
		/// </summary>
		/// <returns>The enemy info.</returns>
		/// <param name="serialNo">Serial no.</param>
		public static EnemyInfo GetEnemyInfoBySerialNo(int serialNo)
		{
			return f_instance.f_enemyInfoList.Find( c => c.serialNo == serialNo );
		}

		/// <summary>
		/// BGM(サウンド)情報を全て返す
		/// </summary>
		/// <returns>The bgm info list.</returns>
		public static List<SoundInfo> GetBgmInfoList()
		{
			return f_instance.f_bgmInfoList;
		}

		/// <summary>
		/// BGM(サウンド)情報を返す
		/// </summary>
		/// <returns>The bgm info.</returns>
		/// <param name="bgmID">Bgm ID.</param>
		public static SoundInfo GetBgmInfo(int bgmID)
		{
			// Searches only the BGM table; SE rows are in a separate list even though they come
			// from the same sheet.
			return f_instance.f_bgmInfoList.Find( c => c.ID == bgmID );
		}

		/// <summary>
		/// BGM(サウンド)情報を返す
		/// </summary>
		/// <returns>The bgm info by serial no.</returns>
		/// <param name="serialNo">Serial no.</param>
		public static SoundInfo GetBgmInfoBySerialNo(int serialNo)
		{
			return f_instance.f_bgmInfoList.Find( c => c.serialNo == serialNo );
		}

		/// <summary>
		/// SE(サウンド)情報リストを返す
		/// </summary>
		/// <returns>The se info list.</returns>
		public static List<SoundInfo> GetSeInfoList()
		{
			return f_instance.f_seInfoList;
		}

		/// <summary>
		/// SE(サウンド)情報を返す
		/// </summary>
		/// <returns>The se info.</returns>
		/// <param name="seID">Se ID.</param>
		public static SoundInfo GetSeInfo(int seID)
		{
			// SE rows whose ID cell was empty keep the default ID, so a search for that value can
			// match them.
			return f_instance.f_seInfoList.Find( c => c.ID == seID );
		}

		/// <summary>
		/// SE(サウンド)情報を返す
		/// </summary>
		/// <returns>The se info by serial no.</returns>
		/// <param name="serialNo">Serial no.</param>
		public static SoundInfo GetSeInfoBySerialNo(int serialNo)
		{
			return f_instance.f_seInfoList.Find( c => c.serialNo == serialNo );
		}


		/// <summary>
		/// イベント絵情報リストを返す
		/// </summary>
		/// <returns>The event picture info list.</returns>
		public static List<EventPictureInfo> GetEventPictureInfoList()
		{
			return f_instance.f_eventPictureInfoList;
		}

		/// <summary>
		/// イベント絵情報を返す
		/// </summary>
		/// <returns>The event picture info by serial no.</returns>
		public static EventPictureInfo GetEventPictureInfoBySerialNo(int serialNo)
		{
			return f_instance.f_eventPictureInfoList.Find( c => c.serialNo == serialNo );
		}


		/// <summary>
		/// イベント絵情報を返す
		/// </summary>
		/// <returns>The event picture info by collection no.</returns>
		public static EventPictureInfo GetEventPictureInfoByCollectionNo(int collectionNo)
		{
			// Event pictures with an empty collection cell keep the default collectionNo, as with
			// story events.
			return f_instance.f_eventPictureInfoList.Find( c => c.collectionNo == collectionNo );
		}

		/// <summary>
		/// フラグ情報を全て返す
		/// </summary>
		/// <returns>The flag info list.</returns>
		public static List<FlagInfo> GetFlagInfoList()
		{
			return f_instance.f_flagInfoList;
		}

		/// <summary>
		/// フラグ情報を返す
		/// </summary>
		/// <returns>The flag info by define.</returns>
		/// <param name="define">Define.</param>
		public static FlagInfo GetFlagInfoByDefine(int define)
		{
			// Returns the first row loaded for this define, because later duplicates never reach
			// the dictionary.
			if( f_instance.f_flagInfoDictionary.ContainsKey( define ) )
			{
				return f_instance.f_flagInfoDictionary[define];
			}
			return null;
		}

		/// <summary>
		/// アイテム情報を返す
		/// </summary>
		/// <returns>The item info.</returns>
		/// <param name="itemID">Item ID.</param>
		public static ItemInfo GetItemInfo(int itemID)
		{
			// The item description here may already be replaced by joined file text, as set in
			// LoadItemInfo.
			return f_instance.f_itemInfoList.Find( c => c.ID == itemID );
		}

		/// <summary>
		/// アイテム情報を返す
		/// </summary>
		/// <returns>The item info by serial no.</returns>
		/// <param name="serialNo">Serial no.</param>
		public static ItemInfo GetItemInfoBySerialNo(int serialNo)
		{
			return f_instance.f_itemInfoList.Find( c => c.serialNo == serialNo );
		}


		/// <summary>
		/// アイテム情報リストを返す
		/// </summary>
		/// <returns>The item info list.</returns>
		public static List<ItemInfo> GetItemInfoList()
		{
			return f_instance.f_itemInfoList;
		}

		/// <summary>
		/// 武器情報を返す
		/// </summary>
		/// <returns>The weapon info.</returns>
		/// <param name="itemID">Item ID.</param>
		public static WeaponInfo GetWeaponInfo(int itemID)
		{
			// Weapons and medicines are looked up by the item ID they belong to, not by a separate
			// ID of their own.
			return f_instance.f_weaponInfoList.Find( c => c.itemID == itemID );
		}

		/// <summary>
		/// 武器情報を返す
		/// </summary>
		/// <returns>The weapon info by serial no.</returns>
		/// <param name="serialNo">Serial no.</param>
		public static WeaponInfo GetWeaponInfoBySerialNo(int serialNo)
		{
			return f_instance.f_weaponInfoList.Find( c => c.serialNo == serialNo );
		}

		/// <summary>
		/// 武器情報リストを返す
		/// </summary>
		/// <returns>The weapon info list.</returns>
		public static List<WeaponInfo> GetWeaponInfoList()
		{
			return f_instance.f_weaponInfoList;
		}

		/// <summary>
		/// 薬情報を返す
		/// </summary>
		/// <returns>The medicine info.</returns>
		/// <param name="itemID">Item ID.</param>
		public static MedicineInfo GetMedicineInfo(int itemID)
		{
			return f_instance.f_medicineInfoList.Find( c => c.itemID == itemID );
		}

		/// <summary>
		/// 薬情報を返す
		/// </summary>
		/// <returns>The medicine info by serial no.</returns>
		/// <param name="serialNo">Serial no.</param>
		public static MedicineInfo GetMedicineInfoBySerialNo(int serialNo)
		{
			return f_instance.f_medicineInfoList.Find( c => c.serialNo == serialNo );
		}


		/// <summary>
		/// 薬情報リストを返す
		/// </summary>
		/// <returns>The medicine info list.</returns>
		public static List<MedicineInfo> GetMedicineInfoList()
		{
			return f_instance.f_medicineInfoList;
		}

		/// <summary>
		/// アイテム合成情報を返す
		/// </summary>
		/// <returns>The item synthesis info.</returns>
		/// <param name="synthesizingItemID1">Synthesizing item ID 1.</param>
		/// <param name="synthesizingItemID2">Synthesizing item ID 2.</param>
		public static ItemSynthesisInfo GetItemSynthesisInfo(int synthesizingItemID1, int synthesizingItemID2)
		{
			// Ingredient order does not matter: a row matches when its two IDs equal the arguments
			// in either order, so (3,7) and (7,3) find the same recipe. With several matches, the
			// first row wins.
			return f_instance.f_itemSynthesisInfoList.Find( c => (c.synthesizingItemID1 == synthesizingItemID1 && c.synthesizingItemID2 == synthesizingItemID2) || (c.synthesizingItemID1 == synthesizingItemID2 && c.synthesizingItemID2 == synthesizingItemID1 ) );
		}


		/// <summary>
		/// アイテム合成情報リストを返す
		/// </summary>
		/// <returns>The item synthesis info list.</returns>
		public static List<ItemSynthesisInfo> GetItemSynthesisInfoList()
		{
			return f_instance.f_itemSynthesisInfoList;
		}

		/// <summary>
		/// ギミック情報を返す
		/// </summary>
		/// <returns>The gimmick info.</returns>
		/// <param name="gimmickID">Gimmick ID.</param>
		public static GimmickInfo GetGimmickInfo(int gimmickID)
		{
			return f_instance.f_gimmickInfoList.Find( c => c.ID == gimmickID );
		}

		/// <summary>
		/// ギミック情報を返す
		/// </summary>
		/// <returns>The gimmick info by serial no.</returns>
		/// <param name="serialNo">Serial no.</param>
		public static GimmickInfo GetGimmickInfoBySerialNo(int serialNo)
		{
			return f_instance.f_gimmickInfoList.Find( c => c.serialNo == serialNo );
		}

		/// <summary>
		/// ギミック情報リストを返す
		/// </summary>
		/// <returns>The gimmick info list.</returns>
		public static List<GimmickInfo> GetGimmickInfoList()
		{
			return f_instance.f_gimmickInfoList;
		}

		/// <summary>
		/// 課金アイテム情報を返す
		/// </summary>
		/// <returns>The shop item info.</returns>
		/// <param name="no">No.</param>
		public static ShopItemInfo GetShopItemInfo(int no)
		{
			// Matches the no column, the first column of the shop sheet.
			return f_instance.f_shopItemInfoList.Find( c => c.no == no );
		}

		/// <summary>
		/// 課金アイテム情報リストを返す
		/// </summary>
		/// <returns>The shop item info list.</returns>
		public static List<ShopItemInfo> GetShopItemInfoList()
		{
			return f_instance.f_shopItemInfoList;
		}

		/// <summary>
		/// テキストを返す
		/// </summary>
		/// <returns>The text.</returns>
		/// <param name="textNo">Text no.</param>
		public static string GetText(int textNo)
		{
			// Indexer access: an unknown number throws KeyNotFoundException rather than returning
			// null.
			return f_instance.f_textInfoDictionary[textNo].text;
		}

		/// <summary>
		/// システムパラメータを返す
		/// </summary>
		/// <returns>The system param.</returns>
		/// <param name="paramNo">Param no.</param>
		public static int GetSystemParam(int paramNo)
		{
			// Same rule as GetText: the parameter number must exist in the sheet.
			return f_instance.f_systemParamInfoDictionary[paramNo].value;
		}

		/// <summary>
		/// サウンドIDをサウンド番号に変換する
		/// </summary>
		/// <returns>The sound no.</returns>
		/// <param name="soundID">Sound I.</param>
		public static int ToSoundNo(int soundID)
		{
			// The readers call this while loading, after Load has built the dictionary. 900010
			// gives 7, an ID not in SoundIndexes gives SOUND_NO_UNSET, and the IDs paired with -1
			// give -1.
			if( f_instance.f_soundIndexDictionary.ContainsKey( soundID ) )
			{
				return f_instance.f_soundIndexDictionary[soundID];
			}
			return SOUND_NO_UNSET;
		}
	}
}
