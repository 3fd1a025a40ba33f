/*
 * Reads a map's binary file into this object: Load fetches the buffer for a map ID and walks it
 * once with one cursor, filling width and height, a prefab name and image numbers per layer, then
 * per-chip movability, effect, sound and lighting values, and finally the event list. ReadShort,
 * ReadInt and ReadString read big-endian values at f_bufferCursor and advance it, so the order of
 * reads in Load is the file layout. Chip and Event are plain holders allocated before their
 * sections are read.
 */
using UnityEngine;

namespace Evlelia {
	//
	// マップデータ
	//
	public class MapData : Object {
	
		//
		// 列挙型
		//
		public enum Layer {
			/// <summary>
			/// Num is the layer count, 4; it sizes Chip.imageNos and prefabNames and bounds the
			/// layer loop in Load.
			/// </summary>
			FloorAndWall = 0,	// 壁/床
			ObjectBack,			// オブジェクト後
			ObjectFront,		// オブジェクト前
			Ceiling,			// 天井
			Num,
		};
		public enum MovableType {
			Empty = -1,
			None = 0,
			Unmovable, 				// 進入不可
			IngressOnlyTop,			// 上のみ
			IngressOnlyBottom,		// 下のみ
			IngressOnlyLeft,		// 左のみ
			IngressOnlyRight,		// 右のみ
			Dummy1,
			Dummy2,
			Dummy3,
			Dummy4,
			Dummy5,
			FloorHavingStep_12,		// 段差のある床1/2
			StairsTop_12,			// 上に上る階段1/2
			StairsBottom_12,		// 下に下る階段1/2
			StairsLeft_12,			// 左に上る階段1/2
			StairsRight_12,			// 右に上る階段1/2
			StairsTopAndBottom_12,	// 上と下に上る階段1/2
			StairsLeftAndRight_12,	// 左と右に上る階段1/2
			Dummy8,
			Dummy9,
			UnmovableCharacterAndEnemy,
			UnmovableEnemyOnly,
			Num,
		};
		public enum EffectType {
			None = 0,
			Grass,
			Splash,
			Splash2,
			Dummy2,
			Dummy3,
			Dummy4,
			Dummy5,
			Dummy6,
			Dummy7,
			Dummy8,
			Bee,			// ハチ
			Reflection,		// リフレクション
		};
		
		//
		// マップイベントクラス
		//
		public class Event {
		
			//
			// 列挙型
			//
			public enum Type {
				None = -1,
				Common = 0,		// 共用
				Story,			// ストーリー
				Move = 2,		// 移動
				Item,			// アイテム
				Message,		// メッセージ
				Enemy = 5,		// 敵
				Character,		// キャラクター
				Gimmick,		// ギミック
				Tutorial = 8,	// チュートリアル
				Num,
			};
			
			//
			// メンバ変数
			//
			public int ID;
			public int chipNo;
			public Type type;

		}// class Event
		
		//
		// マップチップクラス
		//
		public class Chip {
		
			//
			// メンバ変数
			//
			public MovableType movableType = MovableType.Empty;
			public EffectType effectType;
			public int[] imageNos = new int[(int)Layer.Num]; 
			public int soundNo = -1;
			public int lightingNo = -1;
			
		}// class Chip
		
		
		
		public static readonly int IMAGE_NO_EMPTY = -1;
		
		private static readonly string MAP_DATA_DIRECTORY = "Binaries/Maps/";
		private const int PREFAB_NAME_LENGTH = 64;
		
		public int width;			// 横サイズ
		public int height;			// 縦サイズ
		public string[] prefabNames = new string[(int)Layer.Num];	// プレハブ名
		public Chip[] chips;		// チップ情報
		public Event[] events;		// イベント情報
		
		private byte[] f_buffer;	// バイナリ情報
		/// <summary>
		/// Shared by every Read method, each of which advances it by the bytes it consumed; Load
		/// sets it to 0 before the first read.
		/// </summary>
		private int f_bufferCursor;	// バイナリカーソル
	
	
	
		#region public method
		
		
		//
		// ロード
		//
		public void Load( int mapID ) {
			// ロード
			resource.LoadRsBinary( GetFileName( mapID ), null );
			RsBinary rsBinary = resource.GetRsBinary( GetFileName( mapID ) );
			
			// 用意
			f_buffer = rsBinary.GetBuffer();
			f_bufferCursor = 0;
			
			// サイズ
			width  = ReadShort();
			height = ReadShort();
			// For a 3 by 2 map this gives 6 chips, so each per-chip section below is 6 shorts, 12
			// bytes.
			int numChips = width * height;

			chips = CreateChips( numChips );

			// 壁/床
			for( int layer = 0; layer < (int)Layer.Num; layer++ ) {
				// Each layer block is a 64-byte name then numChips image numbers: 76 bytes for 6
				// chips, 304 for all four layers.
				prefabNames[layer] = ReadString( PREFAB_NAME_LENGTH );
				for( int chipNo = 0; chipNo < numChips; chipNo++ ) {
					chips[chipNo].imageNos[layer] = ReadShort();
				}
			}
			// Skips 64 bytes before the movability section; the same skip comes before the effect,
			// sound and lighting sections, but not before the event count.
			f_bufferCursor += PREFAB_NAME_LENGTH;

			// 進入可否
			for( int chipNo = 0; chipNo < numChips; chipNo++ ) {
				chips[chipNo].movableType = (MovableType)ReadShort();
			}
			f_bufferCursor += PREFAB_NAME_LENGTH;

			// エフェクト
			for( int chipNo = 0; chipNo < numChips; chipNo++ ) {
				chips[chipNo].effectType = (EffectType)ReadShort();
			}
			f_bufferCursor += PREFAB_NAME_LENGTH;
			
			// サウンド
			for( int chipNo = 0; chipNo < numChips; chipNo++ ) {
				int soundNo = ReadShort();
				// Stored 85, 86, 104 and 105 become 93, 94, 105 and 106; each value is mapped
				// once, so a stored 104 ends as 105, not 106, and any other value, including -1,
				// is kept.
				switch(soundNo){
				case 85: chips[chipNo].soundNo = 93;  break;
				case 86: chips[chipNo].soundNo = 94;  break;
				case 104: chips[chipNo].soundNo = 105;  break;
				case 105: chips[chipNo].soundNo = 106;  break;
				default: chips[chipNo].soundNo = soundNo; break;
				}
			}
			f_bufferCursor += PREFAB_NAME_LENGTH;
			
			// 灯り
			for( int chipNo = 0; chipNo < numChips; chipNo++ ) {
				chips[chipNo].lightingNo = ReadShort();
			}
			
			// イベント
			int numEvents = ReadShort();
			events = CreateEvents( numEvents );
			for( int eventNo = 0; eventNo < numEvents; eventNo++ ) {
				events[eventNo].ID = ReadInt();
				events[eventNo].chipNo = ReadInt();
				events[eventNo].type = GetEventType( events[eventNo].ID );
			}
			
		}
		
		
		#endregion public method



		#region private method
		
		
		//
		// ファイルネーム取得
		//
		private string GetFileName( int mapID ) {
			// Map 7 gives "Binaries/Maps/map_007"; IDs over 999 keep every digit, as in map_1234.
			return MAP_DATA_DIRECTORY + "map_" + string.Format( "{0:D3}", mapID );
		}
		
		//
		// チップクラス配列作成
		//
		private Chip[] CreateChips( int numChips ) {
			Chip[] chips_ = new Chip[numChips];
			for( int chipNo = 0; chipNo < numChips; chipNo++ ) {
				chips_[chipNo] = new Chip();
			}
			return chips_;
		}
		
		//
		// イベントクラス配列作成
		//
		private Event[] CreateEvents( int numEvents ) {
			Event[] events_ = new Event[numEvents];
			for( int eventNo = 0; eventNo < numEvents; eventNo++ ) {
				events_[eventNo] = new Event();
			}
			return events_;
		}
		
		//
		// バイナリから4バイト読み込み
		//
		private int ReadInt() {
			int data = 0;
			// Big-endian: bytes 00 01 00 02 give 65538; a first byte of 0x80 or more lands in the
			// sign bit and makes the result negative.
			data += f_buffer[f_bufferCursor]     << 24;
			data += f_buffer[f_bufferCursor + 1] << 16;
			data += f_buffer[f_bufferCursor + 2] << 8;
			data += f_buffer[f_bufferCursor + 3];
			f_bufferCursor += 4;
			return data;
		}
		
		//
		// バイナリから2バイト読み込み
		//
		private short ReadShort() {
			short data = 0;
			// Big-endian and signed: the cast turns a high byte of 0x80 or more negative, so FF FF
			// gives -256 + 255 = -1, and 01 2C gives 300.
			data += (short)(f_buffer[f_bufferCursor]     << 8);
			data += f_buffer[f_bufferCursor + 1];
			f_bufferCursor += 2;
			return data;
		}
		
		//
		// バイナリから文字列読み込み
		//
		private string ReadString( int length ) {
			string text = null;

			// 文字列抽出
			text = Convert.ByteToString( f_buffer, f_bufferCursor, length );
			
			// ヌル文字を除去
			text = text.Replace( "\0", string.Empty );
	
			// The cursor moves by the full length even when the text is shorter, after null
			// characters anywhere in it were removed.
			f_bufferCursor += length;
			
			return text;
		}
		
		//
		// イベント種別取得
		//
		private Event.Type GetEventType( int eventID ) {
		
			// 未定義の場合
			Event.Type type = Event.Type.None;
			
			// イベント種別を取得
			int eventTypeNo = eventID / 10000;
			// Integer division takes the prefix: ID 123456 gives 12, Move; 99999 gives 9 and stays
			// None.
			switch( eventTypeNo ) {
				case 10:	type = Event.Type.Common;		break;
				case 11:	type = Event.Type.Story;		break;
				case 12:	type = Event.Type.Move;			break;
				case 13:	type = Event.Type.Item;			break;
				case 14:	type = Event.Type.Message;		break;
				case 15:	type = Event.Type.Enemy;		break;
				case 16:	type = Event.Type.Character;	break;
				case 17:	type = Event.Type.Gimmick;		break;
				case 18:	type = Event.Type.Tutorial;		break;
			}
			
			return type;
		}
		
		
		#endregion private method

	}// class MapData
	
}// namespace Evlelia
