/*
 * Keeps the game's save state in memory and turns it into one play-data file. PlayData holds nine
 * stored Slot records, a working tempSlot, and account-wide values such as post-box items, shop
 * purchases, counters and settings; relay properties and the flag methods act on tempSlot. Save
 * writes every field into an inherited buffer in a fixed order, appends a random key and a
 * checksum, encodes the buffer with that key and writes the file. Load reads the file, decodes it
 * and reads the same fields back in the same order, then checks the checksum and migrates old
 * formats. CopySlotToTemp and CopyTempToSlot move a game between a stored slot and tempSlot, and
 * helpers pack per-character and per-enemy parameters into fixed-size blocks of the slot's int
 * arrays.
 */
using UnityEngine;

using System.Collections.Generic;

using Random = Evlelia.Random;


namespace Evlelia {

	public class PlayData : SaveData
	{
		/// <summary>
		/// Passed to SetTempBufferSize in the constructor; most of the serialized record is ten
		/// copies of the slot layout (nine slots plus tempSlot), each dominated by its 8192-int
		/// enemy array.
		/// </summary>
		public const int TEMP_BUFFER_SIZE = 368640;	// 360KB : 368,640bytes


		/// <summary>
		/// Length of the padding array written after the account-wide fields and read back into
		/// reserved.
		/// </summary>
		private const int RESERVED_SIZE = 154;


		/// <summary>
		/// Padding bytes written at the end of every slot's record and read back into
		/// Slot.reserved.
		/// </summary>
		private const int SLOT_RESERVED_SIZE = 228;


		/// <summary>
		/// Passed to CalcCheckSum in both Save and Load; both sides must use the same value or
		/// every load fails the checksum comparison.
		/// </summary>
		private const int CHECKSUM_PRECISION = 256;


		/// <summary>
		/// Used both as the number of flag bits per int (32 flags per flags word) and as the
		/// checkPrecision argument for the key encoding and buffer encoding in Save and Load.
		/// </summary>
		private const int DATA_BLOCK_SWAP_COUNT = 32;


		/// <summary>
		/// Ints per character block in characterSaveParams; a Character.Type value t owns indices
		/// t*16 to t*16+15, so the 512-int array has room for 32 types.
		/// </summary>
		private const int CHARACTER_SAVE_PARAM_LEN = 16;


		/// <summary>
		/// Ints per enemy block in enemySaveParams; 8192 / 16 gives 512 blocks, each tagged by its
		/// first int.
		/// </summary>
		private const int ENEMY_SAVE_PARAM_LEN = 16;


		/// <summary>
		/// Save option values: COMMON_ONLY sets the skip argument on every write of the tempSlot
		/// block, ALL writes it without skipping; Init uses ALL.
		/// </summary>
		public const int SAVE_OPTION_COMMON_ONLY	= 0;
		public const int SAVE_OPTION_ALL			= 1;



		/// <summary>
		/// One saved game: progress counters, map position, party, belongings, flags and
		/// per-character and per-enemy parameters. Most scalars and arrays sit in Crypt wrappers
		/// behind properties, while some enums and arrays are plain fields. The constructor runs
		/// Init, so every new Slot starts with the defaults set there, and PlayData serializes each
		/// one through WriteSlot and ReadSlot in one fixed field order.
		/// </summary>
		public class Slot {
			private CryptInt f_playTime		= new CryptInt(0);
			public int playTime { get { return f_playTime.value; } set { f_playTime.value = value; } } // 4 bytes.

			private CryptLong f_saveTime	= new CryptLong(0);
			public long saveTime { get { return f_saveTime.value; } set { f_saveTime.value = value; } } // 8 bytes.

			private CryptInt f_saveCount	= new CryptInt(0);
			public int saveCount { get { return f_saveCount.value; } set { f_saveCount.value = value; } } // 4 bytes.

			private CryptInt f_xxx			= new CryptInt(0);
			public int xxx { get { return f_xxx.value; } set { f_xxx.value = value; } } // 4 bytes.

			public MessageSpeed messageSpeed;											// 4 bytes.
			public TextResolution textResolution;										// 4 bytes.
			public SaveMode saveMode;													// 4 bytes.

			private CryptArray<CryptInt, int> f_soundVolumes = new CryptArray<CryptInt, int>(2);
			public CryptArray<CryptInt, int> soundVolumes { get { return f_soundVolumes; } set { f_soundVolumes = value; } } // 4 * 2 bytes

			/// <summary>
			/// 128 ints used as a bit set of 128 * 32 = 4096 flag bits; SetFlag, ResetFlag and
			/// IsFlagSet address them by flag number.
			/// </summary>
			private CryptArray<CryptInt, int> f_flags = new CryptArray<CryptInt, int>(128);
			public CryptArray<CryptInt, int> flags { get { return f_flags; } set { f_flags = value; } } // 4 * 128 bytes

			private CryptInt f_currentEventID = new CryptInt(0);
			public int currentEventID { get { return f_currentEventID.value; } set { f_currentEventID.value = value; } } // 4 bytes.

			private CryptInt f_currentMapID = new CryptInt(0);
			public int currentMapID { get { return f_currentMapID.value; } set { f_currentMapID.value = value; } } // 4 bytes.

			private CryptInt f_currentMapChipNo = new CryptInt(0);
			public int currentMapChipNo { get { return f_currentMapChipNo.value; } set { f_currentMapChipNo.value = value; } } // 4 bytes.

			private CryptInt f_nextMapID = new CryptInt(0);
			public int nextMapID { get { return f_nextMapID.value; } set { f_nextMapID.value = value; } } // 4 bytes.

			private CryptInt f_lastMapID = new CryptInt(0);
			public int lastMapID { get { return f_lastMapID.value; } set { f_lastMapID.value = value; } } // 4 bytes.

			private CryptInt f_moveCount = new CryptInt(0);
			public int moveCount { get { return f_moveCount.value; } set { f_moveCount.value = value; } } // 4 bytes.

			/// <summary>
			/// The enum is held as an int inside the wrapper and cast on every get and set.
			/// </summary>
			private CryptInt f_playerCharacterType = new CryptInt(0);
			public Character.Type playerCharacterType {
				get { return (Character.Type) f_playerCharacterType.value; }
				set { f_playerCharacterType.value = (int) value; }
			} // 4 bytes.

			private CryptInt f_playerDirection = new CryptInt(0);
			public Direction playerDirection {
				get { return (Direction) f_playerDirection.value; }
				set { f_playerDirection.value = (int) value; }
			} // 4 bytes.

			/// <summary>
			/// Plain enum array, not wrapped; WriteSlot copies it into an int array before writing
			/// and ReadSlot copies the ints back.
			/// </summary>
			public Character.Type[] partyMemberTypes = new Character.Type[Define.PARTY_MEMBER_NUM];	// 4 * 9 bytes.

			private CryptArray<CryptInt, int> f_partyMemberMapChipNos = new CryptArray<CryptInt, int>(Define.PARTY_MEMBER_NUM);
			public CryptArray<CryptInt, int> partyMemberMapChipNos { get { return f_partyMemberMapChipNos; } set { f_partyMemberMapChipNos = value; } } // 4 * 9 bytes

			public Direction[] partyMemberDirections = new Direction[Define.PARTY_MEMBER_NUM];		// 4 * 9 bytes.

			/// <summary>
			/// -1 is the starting value here and the value Init restores, for both tray numbers.
			/// </summary>
			private CryptInt f_equippedItemTrayNo = new CryptInt(-1);
			public int equippedItemTrayNo { get { return f_equippedItemTrayNo.value; } set { f_equippedItemTrayNo.value = value; } } // 4 bytes.

			private CryptInt f_selectedItemTrayNo = new CryptInt(-1);
			public int selectedItemTrayNo { get { return f_selectedItemTrayNo.value; } set { f_selectedItemTrayNo.value = value; } } // 4 bytes.

			/// <summary>
			/// Init fills every element with Belonging(0, 0); the copy and read code then updates
			/// these elements in place rather than replacing them, so every element must be
			/// non-null before CopySlotToTemp, CopyTempToSlot or ReadSlot run.
			/// </summary>
			public Belonging[] belongingsInBag1 = new Belonging[Define.BELONGING_NUM_IN_BAG];
			public Belonging[] belongingsInBag2 = new Belonging[Define.BELONGING_NUM_IN_BAG];
			public Belonging[] belongingsInBox  = new Belonging[Define.BELONGING_NUM_IN_BOX];

			private CryptArray<CryptInt, int> f_weaponProficiencies = new CryptArray<CryptInt, int>(13);
			public CryptArray<CryptInt, int> weaponProficiencies { get { return f_weaponProficiencies; } set { f_weaponProficiencies = value; } } // 4 * 13 bytes

			/// <summary>
			/// Packed character parameter blocks (see CHARACTER_SAVE_PARAM_LEN); a block whose
			/// first int is 0 is read as nothing stored for that type.
			/// </summary>
			private CryptArray<CryptInt, int> f_characterSaveParams = new CryptArray<CryptInt, int>(512);
			public CryptArray<CryptInt, int> characterSaveParams { get { return f_characterSaveParams; } set { f_characterSaveParams = value; } } // 4 * 512 bytes.

			/// <summary>
			/// Packed enemy parameter blocks tagged by unique ID; at 4 * 8192 bytes this is by far
			/// the largest part of each slot.
			/// </summary>
			private CryptArray<CryptInt, int> f_enemySaveParams = new CryptArray<CryptInt, int>(8192);
			public CryptArray<CryptInt, int> enemySaveParams { get { return f_enemySaveParams; } set { f_enemySaveParams = value; } } // 4 * 8192 bytes.

			private CryptInt f_eventRestTime = new CryptInt(0);
			public int eventRestTime { get { return f_eventRestTime.value; } set { f_eventRestTime.value = value; } } // 4 bytes.

			private CryptBool f_enemyEntryEnabled = new CryptBool(false);
			public bool enemyEntryEnabled { get { return f_enemyEntryEnabled.value; } set { f_enemyEntryEnabled.value = value; } } // sizeof(bool) bytes.

			private CryptBool f_enemyAttackEnabled = new CryptBool(false);
			public bool enemyAttackEnabled{ get { return f_enemyAttackEnabled.value; } set { f_enemyAttackEnabled.value = value; } } // sizeof(bool) bytes.

			private CryptBool f_guideShown = new CryptBool(false);
			public bool guideShown { get { return f_guideShown.value; } set { f_guideShown.value = value; } } // sizeof(bool) bytes.

			private CryptInt f_yyy = new CryptInt(0);
			public int yyy { get { return f_yyy.value; } set { f_yyy.value = value; } } // 4 bytes.

			private CryptInt f_grenadeGunItemType = new CryptInt(0);
			public int grenadeGunItemType { get { return f_grenadeGunItemType.value; } set { f_grenadeGunItemType.value = value; } } // 4 bytes.

			public DirectionKeyType directionKeyType;									// 4 bytes.
			public int zzz;																// 4 bytes.
			public int aaa;																// 4 bytes.
			public int bbb;																// 4 bytes.

			public Setting.Page currentPageOnSetting;									// 4 bytes.
			public DocumentView.Page currentPageOnDocument;								// 4 bytes.
			public DocumentView.Document selectedDocument;								// 4 bytes.

			public MapView.Page currentPageOnMapView;									// 4 bytes.
			public MapView.Map selectedMapOnMapView;									// 4 bytes.

			/// <summary>
			/// Only written and read as padding; Init leaves it alone and ReadSlot replaces the
			/// array with the bytes from the file.
			/// </summary>
			public byte[] reserved = new byte[SLOT_RESERVED_SIZE];						// 228 bytes.

			/// <summary>
			/// Every Slot is usable right after construction because Init sets all fields and fills
			/// the belonging arrays.
			/// </summary>
			public Slot() {
				Init();
			}

			/// <summary>
			/// Resets the slot to a new-game state: counters zero, the starting map and chip, both
			/// tray numbers -1, enemy entry, enemy attack and the guide switched on, volumes at the
			/// default, and all flags, party entries, proficiencies and saved parameters cleared.
			/// Belongings get new Belonging(0, 0) objects, replacing any held before, and reserved
			/// is not touched.
			/// </summary>
			public void Init() {
				playTime				= 0;
				saveTime				= 0;
				saveCount				= 0;
				xxx						= 0;
				messageSpeed			= MessageSpeed.Fast;
				textResolution			= TextResolution.Low;
				saveMode				= SaveMode.Auto;
                currentEventID			= 0;
                currentMapID			= 201180;
                currentMapChipNo		= 518;
				nextMapID				= 0;
				lastMapID				= 0;
				moveCount				= 0;
				playerCharacterType		= Character.Type.Bakabon;
				playerDirection			= Direction.Up;
				equippedItemTrayNo		= -1;
				selectedItemTrayNo		= -1;
				eventRestTime			= 0;
				enemyEntryEnabled		= true;
				enemyAttackEnabled		= true;
				guideShown				= true;
				yyy						= 0;
				grenadeGunItemType		= 0;
				directionKeyType		= DirectionKeyType.Follow;
				zzz						= 0;
				aaa						= 0;
				bbb						= 0;
				currentPageOnSetting	= Setting.Page.Main;
				currentPageOnDocument	= DocumentView.Page.A;
				selectedDocument		= DocumentView.Document.No_00;
				currentPageOnMapView	= MapView.Page.Area_1;
				selectedMapOnMapView	= MapView.Map.Mansion_1F;

				// 音量の初期値
				for (var i = 0; i < soundVolumes.Length; i++) {
					soundVolumes[i] = Define.SOUND_VOLUME_DEFAULT;
				}

				// フラグを全部オフ。
				for (var i = 0; i < flags.Length; i++) {
					flags[i] = 0;
				}
				
				// パーティメンバーの全部初期化。
				for (var i = 0; i < partyMemberTypes.Length; i++) {
					partyMemberTypes[i] = Character.Type.None;
				}
				
				// パーティメンバーのマップチップ番号初期化。
				for (var i = 0; i < partyMemberMapChipNos.Length; i++) {
					partyMemberMapChipNos[i] = 0;
				}
				
				// パーティメンバーの向き初期化。
				for (var i = 0; i < partyMemberDirections.Length; i++) {
					partyMemberDirections[i] = Direction.Neutral;
				}
				
				// 各武器の習熟値初期化
				for (var i = 0; i < weaponProficiencies.Length; i++) {
					weaponProficiencies[i] = 0;
				}
				
				// 持ち物初期化
				for (var i = 0; i < belongingsInBag1.Length; i++) {
					belongingsInBag1[i] = new Belonging(0, 0);
				}
				for (var i = 0; i < belongingsInBag2.Length; i++) {
					belongingsInBag2[i] = new Belonging(0, 0);
				}
				for (var i = 0; i < belongingsInBox.Length; i++) {
					belongingsInBox[i] = new Belonging(0, 0);
				}
				
				// キャラクター状態保存パラメータ初期化。
				for (var i = 0; i < characterSaveParams.Length; i++) {
					characterSaveParams[i] = 0;
				}
				
				// 敵状態保存パラメータ初期化。
				for (var i = 0; i < enemySaveParams.Length; i++) {
					enemySaveParams[i] = 0;
				}
			}

			/// <summary>
			/// Flag n lives in word n / 32 at bit n % 32; for flag 70 that is flags[2] bit 6, so
			/// the mask is 1 &lt;&lt; 6 = 64. Since % binds tighter than &amp;, the trailing &amp;
			/// 31 leaves the already reduced bit index unchanged. Numbers outside 0..FLAG_NUM-1 are
			/// ignored without error.
			/// </summary>
			public void SetFlag(int flagNo) {
				if (flagNo >= 0 && flagNo < Define.FLAG_NUM) {
					flags[flagNo / DATA_BLOCK_SWAP_COUNT] |= (1 << (flagNo % (DATA_BLOCK_SWAP_COUNT) & (DATA_BLOCK_SWAP_COUNT - 1)));
				}
			}

			/// <summary>
			/// Clears the same bit SetFlag sets by AND-ing the word with the inverted mask;
			/// out-of-range numbers are ignored.
			/// </summary>
			public void ResetFlag(int flagNo) {
				if (flagNo >= 0 && flagNo < Define.FLAG_NUM) {
					flags[flagNo / DATA_BLOCK_SWAP_COUNT] &= ~(1 << (flagNo % (DATA_BLOCK_SWAP_COUNT) & (DATA_BLOCK_SWAP_COUNT - 1)));
				}
			}

			/// <summary>
			/// Out-of-range flag numbers read as false rather than throwing; % binds tighter than
			/// &lt;&lt;, so the shift is by n % 32.
			/// </summary>
			public bool IsFlagSet(int flagNo) {
				if (flagNo >= 0 && flagNo < Define.FLAG_NUM) {
					return ((flags[flagNo / DATA_BLOCK_SWAP_COUNT] & (1 << flagNo % (DATA_BLOCK_SWAP_COUNT))) != 0 ? true : false);
				}
				return false;
			}

			/// <summary>
			/// Toggles the bit; for an out-of-range number IsFlagSet gives false and SetFlag then
			/// ignores it, so nothing changes.
			/// </summary>
			public void ReverseFlag(int flagNo) {
				if (IsFlagSet(flagNo)) {
					ResetFlag(flagNo);
				} else {
					SetFlag(flagNo);
				}
			}
		}



		/// <summary>
		/// Account-wide, written right after currentSaveSlot at the start of the record.
		/// </summary>
		private CryptBool f_notificationEnabled = new CryptBool(true);
		public bool notificationEnabled{ get { return f_notificationEnabled.value; } set { f_notificationEnabled.value = value; } } // sizeof(bool) bytes.

		/// <summary>
		/// One bool per shop item type; PurchaseShopItem indexes it directly by type, so types must
		/// stay below 40.
		/// </summary>
		private CryptArray<CryptBool, bool> f_shopItemPurchaseds = new CryptArray<CryptBool, bool>(40);
		public CryptArray<CryptBool, bool> shopItemPurchaseds { get { return f_shopItemPurchaseds; } set { f_shopItemPurchaseds = value; } }

		/// <summary>
		/// Fixed at nine; IsFlagSetAllSlot, Load and GetDeadCountOfAllSlot loop to a literal 9, so
		/// the length must stay in step with those loops.
		/// </summary>
		public Slot[] slots = new Slot[9];

		/// <summary>
		/// Cast to int to index slots; the format-0 migration in Load checks for None before
		/// indexing.
		/// </summary>
		public SaveSlot currentSaveSlot = SaveSlot.None;

		/// <summary>
		/// The game being played: the relay properties and flag methods act on it, and Save writes
		/// it after the nine stored slots.
		/// </summary>
		public Slot tempSlot = new Slot();

		/// <summary>
		/// Account-wide post box shared by all slots; an entry with itemType 0 is empty, and
		/// entries marked moved are skipped by AddItemToPost and HaveItemInPost.
		/// </summary>
		public Belonging[] belongingsInPost = new Belonging[Define.BELONGING_NUM_IN_POST];

		public Header.BannerType bannerType;											// 4バイト。
		public Header.WatchType watchType;											// 4バイト。

		/// <summary>
		/// Nine counters; GetDeadCountOfAllSlot sums them.
		/// </summary>
		private CryptArray<CryptInt, int> f_deadCounts = new CryptArray<CryptInt, int>(9);
		public CryptArray<CryptInt, int> deadCounts { get { return f_deadCounts; } set { f_deadCounts = value; } } // 4 * 9 bytes.

		private CryptInt f_playCount = new CryptInt(0);
		public int playCount{ get { return f_playCount.value; } set { f_playCount.value = value; } } // 4バイト。

		private CryptInt f_continueCount = new CryptInt(0);
		public int continueCount { get { return f_continueCount.value; } set { f_continueCount.value = value; } } // 4バイト。

		private CryptInt f_movieAdsDisableTime = new CryptInt(0);
		public int movieAdsDisableTime{ get { return f_movieAdsDisableTime.value; } set { f_movieAdsDisableTime.value = value; } } // 4バイト。

		private CryptBool f_reviewAnswered = new CryptBool(false);
		public bool reviewAnswered{ get { return f_reviewAnswered.value; } set { f_reviewAnswered.value = value; } } // sizeof(bool) bytes.
 
		private CryptBool f_continuePresented = new CryptBool(false);
		public bool continuePresented{ get { return f_continuePresented.value; } set { f_continuePresented.value = value; } } // sizeof(bool) bytes.

		/// <summary>
		/// Bit set filled by PurchaseShopItem at bit (shop item type &amp; 31).
		/// </summary>
		private CryptInt f_consumingShopItemFlag = new CryptInt(0);
		public int consumingShopItemFlag{ get { return f_consumingShopItemFlag.value; } set { f_consumingShopItemFlag.value = value; } } // sizeof(int) bytes.

		private CryptBool f_movieAdsViewed = new CryptBool(false);
		public bool movieAdsViewed{ get { return f_movieAdsViewed.value; } set { f_movieAdsViewed.value = value; } } // sizeof(bool) bytes.

		/// <summary>
		/// Account-wide copies of settings that each Slot also holds; a format-0 file gets these
		/// filled from the current slot during Load.
		/// </summary>
		public MessageSpeed messageSpeed = MessageSpeed.Fast;						// 4 bytes。

		public TextResolution textResolution = TextResolution.Low;					// 4 bytes。

		/// <summary>
		/// Plain int array, unlike the slot's wrapped volumes; Load replaces it with the array
		/// ReadInts returns.
		/// </summary>
		public int[] soundVolumes = new int[2];										// 4 * 2 bytes。
		private CryptBool f_keyTypeSelected = new CryptBool(false);
		public bool keyTypeSelected{ get { return f_keyTypeSelected.value; } set { f_keyTypeSelected.value = value; } } // sizeof(bool) bytes.

		public DirectionKeyType directionKeyType;									// 4 bytes。

		/// <summary>
		/// The constructor sets both distances to 5; the format-0 migration in Load sets them to 0.
		/// </summary>
		public int moveStartDistance;												// 4 bytes。

		public int turnStartDistance;												// 4 bytes。

		public int checkSum;

		/// <summary>
		/// Starts at the current version; Load overwrites it from the file and then migrates if it
		/// differs.
		/// </summary>
		public int formatVersion = Define.PLAY_DATA_FORMAT_VERSION;												// 4 bytes。

		/// <summary>
		/// Bit sets of viewed collection entries, room for 8 * 32 = 256 events and 2 * 32 = 64
		/// pictures; WriteCollectionFlag only ORs bits in.
		/// </summary>
		private CryptArray<CryptInt, int> f_collectionEventVieweds = new CryptArray<CryptInt, int>(8); // 4 * 8 bytes.
		public CryptArray<CryptInt, int> collectionEventVieweds { get { return f_collectionEventVieweds; } set { f_collectionEventVieweds = value; } }
		private CryptArray<CryptInt, int> f_collectionPictureVieweds = new CryptArray<CryptInt, int>(2); // 4 * 2 bytes.
		public CryptArray<CryptInt, int> collectionPictureVieweds { get { return f_collectionPictureVieweds; } set { f_collectionPictureVieweds = value; } }

		private CryptBool f_tempSlotSaveDataEnabled = new CryptBool(false);
		public bool tempSlotSaveDataEnabled{ get { return f_tempSlotSaveDataEnabled.value; } set { f_tempSlotSaveDataEnabled.value = value; } } // sizeof(bool) bytes.

		/// <summary>
		/// Account-wide padding written last before the key and checksum.
		/// </summary>
		public byte[] reserved = new byte[RESERVED_SIZE];							// 154 bytes。


		// 以下は tempSlot の値への中継。
		public int playTime {
			get { return tempSlot.playTime; }
			// Values above PLAY_TIME_MAX are stored as PLAY_TIME_MAX; there is no lower bound.
			set {
				if (value > Define.PLAY_TIME_MAX) {
					value = Define.PLAY_TIME_MAX;
				}
				tempSlot.playTime = value;
			}
		}

		public long saveTime { get { return tempSlot.saveTime; } set { tempSlot.saveTime = value; } }

		public int saveCount {
			get { return tempSlot.saveCount; }
			// Values above SAVE_COUNT_MAX are stored as SAVE_COUNT_MAX; there is no lower bound.
			set {
				if (value > Define.SAVE_COUNT_MAX) {
					value = Define.SAVE_COUNT_MAX;
				}
				tempSlot.saveCount = value;
			}
		}

		public int xxx { get { return tempSlot.xxx; } set { tempSlot.xxx = value; } }

		public SaveMode saveMode { get { return tempSlot.saveMode; } set { tempSlot.saveMode = value; } }

		/// <summary>
		/// Getter-only relays hand out tempSlot's own array objects, so writes through them change
		/// tempSlot directly; ReadSlot assigns new arrays to several of these, so a reference kept
		/// from before a Load may no longer be tempSlot's array.
		/// </summary>
		public CryptArray<CryptInt, int> weaponProficiencies { get { return tempSlot.weaponProficiencies; } }

		public CryptArray<CryptInt, int> flags { get { return tempSlot.flags; } }

		public int currentEventID { get { return tempSlot.currentEventID; } set { tempSlot.currentEventID = value; } }

		public int currentMapID { get { return tempSlot.currentMapID; } set { tempSlot.currentMapID = value; } }

		public int currentMapChipNo { get { return tempSlot.currentMapChipNo; } set { tempSlot.currentMapChipNo = value; } }

		public int nextMapID { get { return tempSlot.nextMapID; } set { tempSlot.nextMapID = value; } }

		public int lastMapID { get { return tempSlot.lastMapID; } set { tempSlot.lastMapID = value; } }

		public int moveCount { get { return tempSlot.moveCount; } set { tempSlot.moveCount = value; } }

		public Character.Type playerCharacterType { get { return tempSlot.playerCharacterType; } set { tempSlot.playerCharacterType = value; } }

		public Direction playerDirection { get { return tempSlot.playerDirection; } set { tempSlot.playerDirection = value; } }

		public bool enemyAttackEnabled { get { return tempSlot.enemyAttackEnabled; } set { tempSlot.enemyAttackEnabled = value; } }

		public int equippedItemTrayNo { get { return tempSlot.equippedItemTrayNo; } set { tempSlot.equippedItemTrayNo = value; } }

		public int selectedItemTrayNo { get { return tempSlot.selectedItemTrayNo; } set { tempSlot.selectedItemTrayNo = value; } }

		public Character.Type[] partyMemberTypes { get { return tempSlot.partyMemberTypes; } }

		public CryptArray<CryptInt, int> partyMemberMapChipNos { get { return tempSlot.partyMemberMapChipNos; } }

		public Direction[] partyMemberDirections { get { return tempSlot.partyMemberDirections; } }

		public Belonging[] belongingsInBag1 { get { return tempSlot.belongingsInBag1; } }

		public Belonging[] belongingsInBag2 { get { return tempSlot.belongingsInBag2; } }

		public Belonging[] belongingsInBox { get { return tempSlot.belongingsInBox; } }

		public MapView.Page currentPageOnMapView { get { return tempSlot.currentPageOnMapView; } set { tempSlot.currentPageOnMapView = value; } }

		public MapView.Map selectedMapOnMapView { get { return tempSlot.selectedMapOnMapView; } set { tempSlot.selectedMapOnMapView = value; } }

		public CryptArray<CryptInt, int> characterSaveParams { get { return tempSlot.characterSaveParams; } set { tempSlot.characterSaveParams = value; } }

		public CryptArray<CryptInt, int> enemySaveParams { get { return tempSlot.enemySaveParams; } set { tempSlot.enemySaveParams = value; } }

		public int eventRestTime { get { return tempSlot.eventRestTime; } set { tempSlot.eventRestTime = value; } }

		public bool enemyEntryEnabled { get { return tempSlot.enemyEntryEnabled; } set { tempSlot.enemyEntryEnabled = value; } }

		public bool guideShown { get { return tempSlot.guideShown; } set { tempSlot.guideShown = value; } }

		public int yyy { get { return tempSlot.yyy; } set { tempSlot.yyy = value; } }

		public int grenadeGunItemType { get { return tempSlot.grenadeGunItemType; } set { tempSlot.grenadeGunItemType = value; } }

		public Setting.Page currentPageOnSetting { get { return tempSlot.currentPageOnSetting; } set { tempSlot.currentPageOnSetting = value; } }

		public DocumentView.Page currentPageOnDocument { get { return tempSlot.currentPageOnDocument; } set { tempSlot.currentPageOnDocument = value; } }

		public DocumentView.Document selectedDocument { get { return tempSlot.selectedDocument; } set { tempSlot.selectedDocument = value; } }


		/// <summary>
		/// Sizes the inherited buffer, then gives each of the nine slots and every post entry its
		/// own object so later code can assign element fields without null checks; tempSlot already
		/// exists from its field initializer. Nothing is loaded from disk here.
		/// </summary>
		public PlayData() {
			SetTempBufferSize(TEMP_BUFFER_SIZE);

			for (var i = 0; i < slots.Length; i++) {
				slots[i] = new Slot();
			}

			for (var i = 0; i < belongingsInPost.Length; i++) {
				belongingsInPost[i] = new Belonging(0, 0);
			}
			
			for (var i = 0; i < soundVolumes.Length; i++) {
				soundVolumes[i] = Define.SOUND_VOLUME_DEFAULT;
			}

			messageSpeed		= MessageSpeed.Fast;
			textResolution		= TextResolution.Low;
			moveStartDistance	= 5;
			turnStartDistance	= 5;
		}

		/// <summary>
		/// These four relays act only on tempSlot; IsFlagSetAllSlot looks across the stored slots
		/// instead.
		/// </summary>
		public void SetFlag(int flagNo) {
			tempSlot.SetFlag(flagNo);
		}

		public void ResetFlag(int flagNo) {
			tempSlot.ResetFlag(flagNo);
		}

		public bool IsFlagSet(int flagNo) {
			return tempSlot.IsFlagSet(flagNo);
		}

		public void ReverseFlag(int flagNo) {
			tempSlot.ReverseFlag(flagNo);
		}

		/// <summary>
		/// True if any of the nine stored slots has the bit. tempSlot is not checked, so a flag set
		/// only in the running game counts here after CopyTempToSlot puts it into a slot.
		/// </summary>
		public bool IsFlagSetAllSlot(int flagNo) {
			if (flagNo >= 0 && flagNo < Define.FLAG_NUM) {
				for (var i = 0; i < 9; i++) {
					if ((slots[i].flags[flagNo / DATA_BLOCK_SWAP_COUNT] & (1 << flagNo % (DATA_BLOCK_SWAP_COUNT))) != 0) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns a new zero-filled array of CHARACTER_SAVE_PARAM_LEN ints; no is not read.
		/// </summary>
		public int[] GetCharacterSaveParam(int no) {
			var characterSaveParam = new int[CHARACTER_SAVE_PARAM_LEN];
			return characterSaveParam;
		}
		
		/// <summary>
		/// Returns a new zero-filled array of ENEMY_SAVE_PARAM_LEN ints; no is not read.
		/// </summary>
		public int[] GetEnemySaveParam(int no) {
			var enemySaveParam = new int[ENEMY_SAVE_PARAM_LEN];
			return enemySaveParam;
		}

		/// <summary>
		/// Resets the nine stored slots but not tempSlot or the account-wide fields, then writes
		/// the whole file with SAVE_OPTION_ALL and returns Save's result; Load calls this when no
		/// file exists.
		/// </summary>
		public override bool Init() {

			for (var i = 0; i < slots.Length; i++) {
				slots[i].Init();
			}

			return Save(SAVE_OPTION_ALL);
		}

		/// <summary>
		/// Starts a new game in tempSlot; Init clears every flag, so the three SetFlag calls must
		/// come after it.
		/// </summary>
		public void InitTempSlot() {
			tempSlot.Init();
			SetFlag(Define.FLAG_EVENT_REACTION_ENABLED);
			SetFlag(Define.FLAG_ENEMY_ENTRY_ENABLED);
			SetFlag(Define.FLAG_ENEMY_ATTACK_ENABLED);
		}

		/// <summary>
		/// A slot counts as used when its playTime is above zero, so a slot saved with zero play
		/// time is not counted.
		/// </summary>
		public int CountSavedSlot() {
			var count = 0;
			for (var i = 0; i < slots.Length; i++) {
				if (slots[i].playTime > 0) {
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Loads a stored slot into tempSlot field by field; wrapped and plain arrays go through
		/// CopyTo into tempSlot's own arrays and belongings through Copy, rather than sharing
		/// references. reserved is not copied. A new Slot field has to be added here, in
		/// CopyTempToSlot, WriteSlot and ReadSlot.
		/// </summary>
		public void CopySlotToTemp(SaveSlot saveSlot) {
			// saveSlot is used directly as an index, so it must map to 0..8.
			var src = slots[(int) saveSlot];

			tempSlot.playTime					= src.playTime;
			tempSlot.saveTime					= src.saveTime;
			tempSlot.saveCount					= src.saveCount;
			tempSlot.xxx						= src.xxx;
			tempSlot.messageSpeed				= src.messageSpeed;
			tempSlot.textResolution				= src.textResolution;
			tempSlot.saveMode					= src.saveMode;
			src.soundVolumes.CopyTo(tempSlot.soundVolumes, 0);
			src.flags.CopyTo(tempSlot.flags, 0);
			tempSlot.currentEventID				= src.currentEventID;
			tempSlot.currentMapID				= src.currentMapID;
			tempSlot.currentMapChipNo			= src.currentMapChipNo;
			tempSlot.nextMapID					= src.nextMapID;
			tempSlot.lastMapID					= src.lastMapID;
			tempSlot.moveCount					= src.moveCount;
			tempSlot.playerCharacterType		= src.playerCharacterType;
			tempSlot.playerDirection			= src.playerDirection;
			tempSlot.enemyAttackEnabled			= src.enemyAttackEnabled;
			src.partyMemberTypes.CopyTo(tempSlot.partyMemberTypes, 0);
			src.partyMemberMapChipNos.CopyTo(tempSlot.partyMemberMapChipNos, 0);
			src.partyMemberDirections.CopyTo(tempSlot.partyMemberDirections, 0);
			src.weaponProficiencies.CopyTo(tempSlot.weaponProficiencies, 0);
			Copy(tempSlot.belongingsInBag1, src.belongingsInBag1);
			Copy(tempSlot.belongingsInBag2, src.belongingsInBag2);
			Copy(tempSlot.belongingsInBox, src.belongingsInBox);
			src.characterSaveParams.CopyTo(tempSlot.characterSaveParams, 0);
			src.enemySaveParams.CopyTo(tempSlot.enemySaveParams, 0);
			tempSlot.equippedItemTrayNo			= src.equippedItemTrayNo;
			tempSlot.selectedItemTrayNo			= src.selectedItemTrayNo;
			tempSlot.currentPageOnMapView		= src.currentPageOnMapView;
			tempSlot.selectedMapOnMapView		= src.selectedMapOnMapView;
			tempSlot.eventRestTime				= src.eventRestTime;
			tempSlot.enemyEntryEnabled			= src.enemyEntryEnabled;
			tempSlot.guideShown					= src.guideShown;
			tempSlot.yyy						= src.yyy;
			tempSlot.grenadeGunItemType			= src.grenadeGunItemType;
			tempSlot.directionKeyType			= src.directionKeyType;
			tempSlot.zzz						= src.zzz;
			tempSlot.aaa						= src.aaa;
			tempSlot.bbb						= src.bbb;
			tempSlot.currentPageOnSetting		= src.currentPageOnSetting;
			tempSlot.currentPageOnDocument		= src.currentPageOnDocument;
			tempSlot.selectedDocument			= src.selectedDocument;
		}

		/// <summary>
		/// Mirror of CopySlotToTemp for storing the running game into a slot. It changes memory
		/// only, so Save has to run afterwards for the slot to reach the file.
		/// </summary>
		public void CopyTempToSlot(SaveSlot saveSlot) {
			var dst = slots[(int) saveSlot];

			dst.playTime					= tempSlot.playTime;
			dst.saveTime					= tempSlot.saveTime;
			dst.saveCount					= tempSlot.saveCount;
			dst.xxx							= tempSlot.xxx;
			dst.messageSpeed				= tempSlot.messageSpeed;
			dst.textResolution				= tempSlot.textResolution;
			dst.saveMode					= tempSlot.saveMode;
			tempSlot.soundVolumes.CopyTo(dst.soundVolumes, 0);
			tempSlot.flags.CopyTo(dst.flags, 0);
			dst.currentEventID				= tempSlot.currentEventID;
			dst.currentMapID				= tempSlot.currentMapID;
			dst.currentMapChipNo			= tempSlot.currentMapChipNo;
			dst.nextMapID					= tempSlot.nextMapID;
			dst.lastMapID					= tempSlot.lastMapID;
			dst.moveCount					= tempSlot.moveCount;
			dst.playerCharacterType			= tempSlot.playerCharacterType;
			dst.playerDirection				= tempSlot.playerDirection;
			dst.enemyAttackEnabled			= tempSlot.enemyAttackEnabled;
			tempSlot.partyMemberTypes.CopyTo(dst.partyMemberTypes, 0);
			tempSlot.partyMemberMapChipNos.CopyTo(dst.partyMemberMapChipNos, 0);
			tempSlot.partyMemberDirections.CopyTo(dst.partyMemberDirections, 0);
			tempSlot.weaponProficiencies.CopyTo(dst.weaponProficiencies, 0);
			Copy(dst.belongingsInBag1, tempSlot.belongingsInBag1);
			Copy(dst.belongingsInBag2, tempSlot.belongingsInBag2);
			Copy(dst.belongingsInBox, tempSlot.belongingsInBox);
			tempSlot.characterSaveParams.CopyTo(dst.characterSaveParams, 0);
			tempSlot.enemySaveParams.CopyTo(dst.enemySaveParams, 0);
			dst.equippedItemTrayNo			= tempSlot.equippedItemTrayNo;
			dst.selectedItemTrayNo			= tempSlot.selectedItemTrayNo;
			dst.currentPageOnMapView		= tempSlot.currentPageOnMapView;
			dst.selectedMapOnMapView		= tempSlot.selectedMapOnMapView;
			dst.eventRestTime				= tempSlot.eventRestTime;
			dst.enemyEntryEnabled			= tempSlot.enemyEntryEnabled;
			dst.guideShown					= tempSlot.guideShown;
			dst.yyy							= tempSlot.yyy;
			dst.grenadeGunItemType			= tempSlot.grenadeGunItemType;
			dst.directionKeyType			= tempSlot.directionKeyType;
			dst.zzz							= tempSlot.zzz;
			dst.aaa							= tempSlot.aaa;
			dst.bbb							= tempSlot.bbb;
			dst.currentPageOnSetting		= tempSlot.currentPageOnSetting;
			dst.currentPageOnDocument		= tempSlot.currentPageOnDocument;
			dst.selectedDocument			= tempSlot.selectedDocument;
		}

		/// <summary>
		/// Copies itemType and count from b into the existing elements of a, leaving each target's
		/// moved value alone; the loop runs over a's length, so b must be at least as long.
		/// </summary>
		private void Copy(Belonging[] a, Belonging[] b) {
			for (var i = 0; i < a.Length; i++) {
				a[i].itemType	= b[i].itemType;
				a[i].count		= b[i].count;
			}
		}

        /// <summary>
        /// Builds the whole record in the inherited buffer and returns File.Write's result. The
        /// order of writes below is the file layout and must match Load read for read; option only
        /// affects the tempSlot block, the nine stored slots are always written in full.
        /// </summary>
        public override bool Save(int option = SAVE_OPTION_COMMON_ONLY)
        {
            // Resets the write position before anything is written.
            InitTempBufferCursor();
            // Refreshes the collection bit sets from the stored slots before they are written
            // further down.
            WriteCollectionFlag();

            WriteInt((int)currentSaveSlot);

			WriteBool(notificationEnabled);							// 1バイト。
			WriteBools(shopItemPurchaseds);

			// Nine stored slots first, then tempSlot; Load reads them back in the same sequence.
			foreach (var slot in slots) {
				WriteSlot(slot);
			}

			// With the default COMMON_ONLY option every tempSlot write gets the skip argument set;
			// Load reads this block into tempSlot in either case.
			WriteSlot(tempSlot, option == SAVE_OPTION_COMMON_ONLY);

			// Post entries are split into parallel arrays so all item types, then all counts, then
			// all moved flags are written as separate runs.
			var itemTypes	= new int[belongingsInPost.Length];
			var counts		= new int[belongingsInPost.Length];
			var moveds		= new bool[belongingsInPost.Length];
			for (var i = 0; i < belongingsInPost.Length; i++) {
				itemTypes[i]	= belongingsInPost[i].itemType;
				counts[i]		= belongingsInPost[i].count;
				moveds[i]		= belongingsInPost[i].moved;
			}

			WriteInts(itemTypes, itemTypes.Length);			// itemTypes.Length回分*4バイト。
			WriteInts(counts, counts.Length);				// counts.Length回分*4バイト。
			WriteBools(moveds, moveds.Length);
			WriteInt((int) bannerType);						// 4バイト。
			WriteInt((int) watchType);						// 4バイト。
			WriteInts(deadCounts);							// deadCounts.Length回分*4バイト。
			WriteInt(playCount);							// 4バイト。
			WriteInt(continueCount);						// 4バイト。

			WriteBool(reviewAnswered);						// sizeof(bool)バイト。

			WriteInt(consumingShopItemFlag);				// 4バイト。
			WriteBool(continuePresented);					// sizeof(bool)バイト。
			WriteInt(movieAdsDisableTime);					// 4バイト。
			WriteInt((int) messageSpeed);					// 4バイト。
			WriteInt((int) textResolution);					// 4バイト。
			WriteInts(soundVolumes, soundVolumes.Length);	// 4 * 2バイト。
			WriteInt((int) directionKeyType);				// 4バイト。
			WriteInt(moveStartDistance);					// 4バイト。
			WriteInt(turnStartDistance);					// 4バイト。
			// formatVersion sits late in the record, so Load reads every earlier field with the
			// current layout before it can see the version.
			WriteInt(formatVersion);						// 4バイト。
			WriteInts(collectionEventVieweds);				// 4 * 8バイト。
			WriteInts(collectionPictureVieweds);			// 4 * 2バイト。
			WriteBool(movieAdsViewed);						// sizeof(bool)バイト。
			WriteBool(keyTypeSelected);						// sizeof(bool)バイト。
			WriteBool(tempSlotSaveDataEnabled);				// 1バイト。
			WriteBytes(reserved, reserved.Length);			// reserved.Length バイト。

			Debug.Log("Save() tempBufferCursor: " + f_tempBufferCursor);

			// リカバリ用暗号鍵決定
			const int checkPrecision = DATA_BLOCK_SWAP_COUNT;	// 32

			// A new random key is drawn for every save and stored in encoded form, so Load can
			// recover it before decoding the rest; Load's Decrypt must use the same precision 32.
			var recoveryKey = Random.NextInt(int.MaxValue);
			WriteEncryptKey(CryptSimple.EncryptInt(recoveryKey, checkPrecision, 5));

			// The checksum is taken over the buffer before Encrypt runs and stored encoded with
			// itself as the key; Load recomputes it after decoding and decodes the stored value
			// with the recomputed sum, so data that sums differently no longer matches.
			var checkSum = CalcCheckSum(CHECKSUM_PRECISION);
			WriteCheckSum(CryptSimple.EncryptInt(checkSum, checkSum, 5));

			// Encrypt returns the bytes that go to disk; the 128 here must equal the one passed to
			// Decrypt in Load.
			var byteBuffer = Encrypt(recoveryKey, checkPrecision, 128);
			return File.Write(Define.PLAY_DATA_FILE_NAME, File.DOCUMENT_DIRECTORY_NAME, byteBuffer);
		}

		/// <summary>
		/// Writes one slot in the fixed per-slot order, passing writeSkipped to every write call.
		/// Enum arrays and belongings are first turned into int arrays so they can go through
		/// WriteInts.
		/// </summary>
		private void WriteSlot(Slot slot, bool writeSkipped = false) {
			var characterTypes		= new int[slot.partyMemberTypes.Length];
			slot.partyMemberTypes.CopyTo(characterTypes, 0);

			var characterDirections	= new int[slot.partyMemberDirections.Length];
			slot.partyMemberDirections.CopyTo(characterDirections, 0);

			var itemTypesInBag1	= new int[slot.belongingsInBag1.Length];
			var countsInBag1		= new int[slot.belongingsInBag1.Length];
			for (var i = 0; i < slot.belongingsInBag1.Length; i++) {
				itemTypesInBag1[i]	= slot.belongingsInBag1[i].itemType;
				countsInBag1[i]	= slot.belongingsInBag1[i].count;
			}

			var itemTypesInBag2	= new int[slot.belongingsInBag2.Length];
			var countsInBag2		= new int[slot.belongingsInBag2.Length];
			for (var i = 0; i < slot.belongingsInBag1.Length; i++) {
				itemTypesInBag2[i]	= slot.belongingsInBag2[i].itemType;
				countsInBag2[i]	= slot.belongingsInBag2[i].count;
			}

			var itemTypesInBox		= new int[slot.belongingsInBox.Length];
			var countsInBox		= new int[slot.belongingsInBox.Length];
			for (var i = 0; i < slot.belongingsInBox.Length; i++) {
				itemTypesInBox[i]	= slot.belongingsInBox[i].itemType;
				countsInBox[i]	= slot.belongingsInBox[i].count;
			}

			// From here on the order must match ReadSlot exactly, since nothing in the record
			// marks where one field ends.
			WriteInt(slot.playTime, writeSkipped);							// 4バイト。
			WriteLong(slot.saveTime, writeSkipped);							// 8バイト。
			WriteInt(slot.saveCount, writeSkipped);							// 4バイト。
			WriteInt(slot.xxx, writeSkipped);								// 4バイト。
			WriteInt((int) slot.messageSpeed, writeSkipped);				// 4バイト。
			WriteInt((int) slot.textResolution, writeSkipped);				// 4バイト。
			WriteInt((int) slot.saveMode, writeSkipped);					// 4バイト。
			WriteInts(slot.soundVolumes, writeSkipped);						// 4 * 2バイト。
			WriteInts(slot.flags, writeSkipped);							// 4 * 128バイト。
			WriteInt(slot.currentEventID, writeSkipped);					// 4バイト。
			WriteInt(slot.currentMapID, writeSkipped);						// 4バイト。
			WriteInt(slot.currentMapChipNo, writeSkipped);					// 4バイト。
			WriteInt(slot.nextMapID, writeSkipped);							// 4バイト。
			WriteInt(slot.lastMapID, writeSkipped);							// 4バイト。
			WriteInt(slot.moveCount, writeSkipped);							// 4バイト。
			WriteInt((int) slot.playerCharacterType, writeSkipped);			// 4バイト。
			WriteInt((int) slot.playerDirection, writeSkipped);				// 4バイト。
			WriteBool(slot.enemyAttackEnabled, writeSkipped);				// sizeof(bool)バイト。
			WriteInts(characterTypes, characterTypes.Length, writeSkipped);	// characterTypes.Length回分*4バイト。
			WriteInts(slot.partyMemberMapChipNos, writeSkipped);			// 4 * 9バイト。
			WriteInts(characterDirections, characterDirections.Length, writeSkipped);	// characterDirections.Length回分*4バイト。
			// Bag data is laid out as bag 1 types, bag 2 types, bag 1 counts, bag 2 counts, then
			// box types and box counts; ReadSlot follows the same interleaving.
			WriteInts(itemTypesInBag1, itemTypesInBag1.Length, writeSkipped);	// itemTypesInBag1.Length回分*4バイト。
			WriteInts(itemTypesInBag2, itemTypesInBag2.Length, writeSkipped);	// itemTypesInBag2.Length回分*4バイト。
			WriteInts(countsInBag1, countsInBag1.Length, writeSkipped);		// countsInBag1.Length回分*4バイト。
			WriteInts(countsInBag2, countsInBag2.Length, writeSkipped);		// countsInBag2.Length回分*4バイト。
			WriteInts(itemTypesInBox, itemTypesInBox.Length, writeSkipped);	// itemTypesInBox.Length回分*4バイト。
			WriteInts(countsInBox, countsInBox.Length, writeSkipped);		// countsInBox.Length回分*4バイト。
			WriteInts(slot.weaponProficiencies, writeSkipped);				// 4 * 13バイト。
			WriteInt(slot.equippedItemTrayNo, writeSkipped);				// 4バイト。
			WriteInt(slot.selectedItemTrayNo, writeSkipped);				// 4バイト。
			WriteInt((int) slot.currentPageOnMapView, writeSkipped);		// 4バイト。
			WriteInt((int) slot.selectedMapOnMapView, writeSkipped);		// 4バイト。
			WriteInts(slot.characterSaveParams, writeSkipped);				// 4 * 512バイト。
			WriteInts(slot.enemySaveParams, writeSkipped);					// 4 * 8192バイト。
			WriteInt(slot.eventRestTime, writeSkipped);						// 4バイト。
			WriteBool(slot.enemyEntryEnabled, writeSkipped);				// sizeof(bool)バイト。
			WriteBool(slot.guideShown, writeSkipped);						// sizeof(bool)バイト。
			WriteInt(slot.yyy, writeSkipped);								// 4バイト。
			WriteInt(slot.grenadeGunItemType, writeSkipped);				// 4バイト。
			WriteInt((int) slot.directionKeyType, writeSkipped);			// 4バイト。
			WriteInt(slot.zzz, writeSkipped);								// 4バイト。
			WriteInt(slot.aaa, writeSkipped);								// 4バイト。
			WriteInt(slot.bbb, writeSkipped);								// 4バイト。
			WriteInt((int) slot.currentPageOnSetting, writeSkipped);		// 4バイト。
			WriteInt((int) slot.currentPageOnDocument, writeSkipped);		// 4バイト。
			WriteInt((int) slot.selectedDocument, writeSkipped);			// 4バイト。
			WriteBytes(slot.reserved, slot.reserved.Length, writeSkipped);	// slot.reserved.Length バイト。
		}

		/// <summary>
		/// Restores the whole object from the file. A missing file counts as a first run: Init
		/// resets the slots and writes a new file, and true is returned whatever that write
		/// returned. Returns false if the buffer cannot be set or the checksum does not match; in
		/// the checksum case the fields already hold the values read from the file.
		/// </summary>
		public override bool Load(int option = SAVE_OPTION_COMMON_ONLY) {
			if (!File.Exists(Define.PLAY_DATA_FILE_NAME, File.DOCUMENT_DIRECTORY_NAME)) {
				Init();
				return true;
			}

			InitTempBufferCursor();
			// A false from SetTempBuffer returns before any field is changed.
			if (!SetTempBuffer(File.Read(Define.PLAY_DATA_FILE_NAME, File.DOCUMENT_DIRECTORY_NAME))) {
				return false;
			}

			// リカバリ用暗号鍵決定
			const int checkPrecision = DATA_BLOCK_SWAP_COUNT;

			// The key Save stored is read first and used to decode the rest of the buffer before
			// any field is read.
			var recoveryKey = CryptSimple.DecryptInt(ReadEncryptKey(), checkPrecision, 5);
			Decrypt(recoveryKey, checkPrecision, 128);

			currentSaveSlot							= (SaveSlot) ReadInt();
			notificationEnabled						= ReadBool();
			shopItemPurchaseds						= ReadBoolsToEncrypt(shopItemPurchaseds.Length);

			// Nine stored slots, then tempSlot, the same order Save used.
			for (var i = 0; i < 9; i++) {
				ReadSlot(slots[i]);
			}

			ReadSlot(tempSlot);

			var itemTypes					= new int[belongingsInPost.Length];
			var counts						= new int[belongingsInPost.Length];
			var moveds						= new bool[belongingsInPost.Length];

			// The preallocated arrays are replaced by the ReadInts and ReadBools results; the
			// counts must equal the lengths Save wrote.
			itemTypes						= ReadInts(belongingsInPost.Length);	// belongingsInPost.Length * 4バイト。
			counts							= ReadInts(belongingsInPost.Length);	// belongingsInPost.Length * 4バイト。
			moveds							= ReadBools(belongingsInPost.Length);

			for (var i = 0; i < belongingsInPost.Length; i++) {
				belongingsInPost[i].itemType		= itemTypes[i];
				belongingsInPost[i].count			= counts[i];
				belongingsInPost[i].moved			= moveds[i];
			}

			bannerType								= (Header.BannerType) ReadInt();
			watchType								= (Header.WatchType) ReadInt();
			// ReadIntsToEncrypt's result replaces the wrapped array, so the count passed in
			// decides how many ints are consumed.
			deadCounts								= ReadIntsToEncrypt(deadCounts.Length);
			playCount								= ReadInt();
			continueCount							= ReadInt();
			reviewAnswered							= ReadBool();
			consumingShopItemFlag					= ReadInt();
			continuePresented						= ReadBool();
			movieAdsDisableTime						= ReadInt();
			messageSpeed							= (MessageSpeed) ReadInt();
			textResolution							= (TextResolution) ReadInt();
			soundVolumes							= ReadInts(soundVolumes.Length);
			directionKeyType						= (DirectionKeyType) ReadInt();
			moveStartDistance						= ReadInt();
			turnStartDistance						= ReadInt();
			formatVersion							= ReadInt();
			collectionEventVieweds					= ReadIntsToEncrypt(collectionEventVieweds.Length);
			collectionPictureVieweds				= ReadIntsToEncrypt(collectionPictureVieweds.Length);
			movieAdsViewed							= ReadBool();
			keyTypeSelected							= ReadBool();
			tempSlotSaveDataEnabled					= ReadBool();
			reserved								= ReadBytes(reserved.Length);

			Debug.Log("Load() tempBufferCursor: " + f_tempBufferCursor);

			// チェックサムチェック
			var checkSum = CalcCheckSum(CHECKSUM_PRECISION);
			// Compared only after all fields are read; on mismatch the method returns false with
			// the fields already set from the file.
			if (checkSum != CryptSimple.DecryptInt(ReadCheckSum(), checkSum, 5)) {
				return false;
			}

			// フォーマットバージョンチェック
			if (formatVersion != Define.PLAY_DATA_FORMAT_VERSION) {
				// Only version 0 has a migration: when a slot is current, say slot 2, the global
				// message speed, resolution and volumes are taken from slots[2] and the key
				// settings reset. Any other old value is just restamped with the current version
				// below.
				switch (formatVersion) {
					case 0: {
						if (currentSaveSlot != SaveSlot.None) {
							messageSpeed		= slots[(int) currentSaveSlot].messageSpeed;
							textResolution		= slots[(int) currentSaveSlot].textResolution;
							for (var i = 0; i < soundVolumes.Length; i++) {
								soundVolumes[i]	= slots[(int) currentSaveSlot].soundVolumes[i];
							}
							directionKeyType	= DirectionKeyType.Follow;
							moveStartDistance	= 0;
							turnStartDistance	= 0;
						}
						break;
					}
				}
				// The new number reaches the file only at the next Save, so an old file is
				// migrated again on every load until then.
				formatVersion = Define.PLAY_DATA_FORMAT_VERSION;
			}

			return true;
		}

		/// <summary>
		/// Reads one slot in WriteSlot's order. Party and bag values go into temporary arrays and
		/// are applied only after reserved is read, writing into the existing Belonging elements;
		/// wrapped arrays and reserved are replaced by the arrays the reader returns.
		/// </summary>
		private void ReadSlot(Slot slot) {
			var characterTypes		= new int[slot.partyMemberTypes.Length];
			var characterDirections	= new int[slot.partyMemberDirections.Length];
			var itemTypesInBag1		= new int[slot.belongingsInBag1.Length];
			var itemTypesInBag2		= new int[slot.belongingsInBag2.Length];
			var countsInBag1		= new int[slot.belongingsInBag1.Length];
			var countsInBag2		= new int[slot.belongingsInBag2.Length];
			var itemTypesInBox		= new int[slot.belongingsInBox.Length];
			var countsInBox			= new int[slot.belongingsInBox.Length];

			slot.playTime						= ReadInt();
			slot.saveTime						= ReadLong();
			slot.saveCount						= ReadInt();
			slot.xxx							= ReadInt();
			slot.messageSpeed					= (MessageSpeed) ReadInt();
			slot.textResolution					= (TextResolution) ReadInt();
			slot.saveMode						= (SaveMode) ReadInt();
			slot.soundVolumes					= ReadIntsToEncrypt(slot.soundVolumes.Length);
			slot.flags							= ReadIntsToEncrypt(slot.flags.Length);
			slot.currentEventID					= ReadInt();
			slot.currentMapID					= ReadInt();
			slot.currentMapChipNo				= ReadInt();
			slot.nextMapID						= ReadInt();
			slot.lastMapID						= ReadInt();
			slot.moveCount						= ReadInt();
			slot.playerCharacterType			= (Character.Type) ReadInt();
			slot.playerDirection				= (Direction) ReadInt();
			slot.enemyAttackEnabled				= ReadBool();
			characterTypes						= ReadInts(slot.partyMemberTypes.Length);
			slot.partyMemberMapChipNos			= ReadIntsToEncrypt(slot.partyMemberMapChipNos.Length);
			characterDirections					= ReadInts(slot.partyMemberDirections.Length);

			// Same interleaving as WriteSlot: both bags' types, both bags' counts, then the box.
			itemTypesInBag1						= ReadInts(slot.belongingsInBag1.Length);
			itemTypesInBag2						= ReadInts(slot.belongingsInBag2.Length);
			countsInBag1						= ReadInts(slot.belongingsInBag1.Length);
			countsInBag2						= ReadInts(slot.belongingsInBag2.Length);
			itemTypesInBox						= ReadInts(slot.belongingsInBox.Length);
			countsInBox							= ReadInts(slot.belongingsInBox.Length);

			slot.weaponProficiencies			= ReadIntsToEncrypt(slot.weaponProficiencies.Length);
			slot.equippedItemTrayNo				= ReadInt();
			slot.selectedItemTrayNo				= ReadInt();
			slot.currentPageOnMapView			= (MapView.Page) ReadInt();
			slot.selectedMapOnMapView			= (MapView.Map) ReadInt();
			slot.characterSaveParams			= ReadIntsToEncrypt(slot.characterSaveParams.Length);
			slot.enemySaveParams				= ReadIntsToEncrypt(slot.enemySaveParams.Length);
			slot.eventRestTime					= ReadInt();
			slot.enemyEntryEnabled				= ReadBool();
			slot.guideShown						= ReadBool();
			slot.yyy							= ReadInt();
			slot.grenadeGunItemType				= ReadInt();
			slot.directionKeyType				= (DirectionKeyType) ReadInt();
			slot.zzz							= ReadInt();
			slot.aaa							= ReadInt();
			slot.bbb							= ReadInt();
			slot.currentPageOnSetting			= (Setting.Page) ReadInt();
			slot.currentPageOnDocument			= (DocumentView.Page) ReadInt();
			slot.selectedDocument				= (DocumentView.Document) ReadInt();
			slot.reserved						= ReadBytes(slot.reserved.Length);

			// CopyTo fills the existing enum arrays from the int values read above.
			characterTypes.CopyTo(slot.partyMemberTypes, 0);
			characterDirections.CopyTo(slot.partyMemberDirections, 0);

			for (var i = 0; i < slot.belongingsInBag1.Length; i++) {
				slot.belongingsInBag1[i].itemType	= itemTypesInBag1[i];
				slot.belongingsInBag1[i].count		= countsInBag1[i];
			}

			for (var i = 0; i < slot.belongingsInBag2.Length; i++) {
				slot.belongingsInBag2[i].itemType	= itemTypesInBag2[i];
				slot.belongingsInBag2[i].count		= countsInBag2[i];
			}

			for (var i = 0; i < slot.belongingsInBox.Length; i++) {
				slot.belongingsInBox[i].itemType	= itemTypesInBox[i];
				slot.belongingsInBox[i].count		= countsInBox[i];
			}
		}

		/// <summary>
		/// A missing file counts as success; otherwise returns File.Delete's result. The in-memory
		/// state is left as it is.
		/// </summary>
		public override bool Delete() {
			if (File.Exists(Define.PLAY_DATA_FILE_NAME, File.DOCUMENT_DIRECTORY_NAME)) {
				return File.Delete(Define.PLAY_DATA_FILE_NAME, File.DOCUMENT_DIRECTORY_NAME);
			}
			return true;
		}

		public override bool Read() {
			return false;
		}

		/// <summary>
		/// Checks three places in order. A map item is owned when its had-flag is set,
		/// FLAG_MAP_00_HAD plus the item's index in Work.mapItemTypeList (index 2 uses
		/// FLAG_MAP_00_HAD + 2); documents use FLAG_DOCUMENT_00_HAD the same way; anything else
		/// needs a bag entry in Work with this type and a nonzero count. Flags are read from
		/// tempSlot.
		/// </summary>
		public bool HaveItem(int itemType) {
			var index = Work.mapItemTypeList.IndexOf(itemType);
			if (index != -1) {
				return IsFlagSet(Define.FLAG_MAP_00_HAD + index);
			}

			index = Work.documentItemTypeList.IndexOf(itemType);
			if (index != -1) {
				return IsFlagSet(Define.FLAG_DOCUMENT_00_HAD + index);
			}

			// Only the first Work.numBelongingsInBag entries are scanned.
			for (var i = 0; i < Work.numBelongingsInBag; i++) {
				var belonging = Work.belongingsInBag[i];
				if (belonging.itemType == itemType && belonging.count != 0) {
					return true;
				}
			}

			return false;
		}

		// Character インスタンスのパラメータをセーブ
		private void WriteCharacterSaveParam(Character.Type type, int[] characterSaveParam){
			// Copies 16 values into the block for type, so type 3 fills indices 48..63;
			// characterSaveParam must hold at least 16 values and (int) type * 16 + 15 must stay
			// below 512.
			for (var i = 0; i < CHARACTER_SAVE_PARAM_LEN; i++) {
				characterSaveParams[((int) type * CHARACTER_SAVE_PARAM_LEN) + i] = characterSaveParam[i];
			}
		}

		// Character インスタンスのパラメータをロード
		public int[] ReadCharacterSaveParam(Character.Type type) {
			// A block whose first value is 0 is treated as never written and gives null;
			// LoadCharacterParam then leaves that character unchanged.
			if (characterSaveParams[(int) type * CHARACTER_SAVE_PARAM_LEN] == 0) {
				return null;
			}
			
			var characterSaveParam = new int[CHARACTER_SAVE_PARAM_LEN];
			for (var i = 0; i < CHARACTER_SAVE_PARAM_LEN; i++) {
				characterSaveParam[i] = characterSaveParams[((int) type * CHARACTER_SAVE_PARAM_LEN) + i];
			}
			
			return characterSaveParam;
		}

		// 現在のすべてのパーティーメンバーインスタンスのパラメータをセーブ
		public void SaveCharacterParam() {
			// Writes every non-null character into tempSlot's blocks, keyed by its type; this
			// changes memory only, so Save is needed for the file.
			foreach (var chara in Work.characters) {
				if (chara != null) {
					WriteCharacterSaveParam(chara.GetType(), chara.GetSaveParam());
				}
			}
		}
		
		// すべてのパーティーメンバーインスタンスのパラメータをロード
		public void LoadCharacterParam() {
			// Characters without a stored block keep their current parameters.
			foreach (var chara in Work.characters) {
				if (chara != null) {
					var characterSaveParam = ReadCharacterSaveParam(chara.GetType());
					if (characterSaveParam != null) {
						chara.SetSaveParam(characterSaveParam);
					}
				}
			}
		}

		// Enemy インスタンスのパラメータをセーブ
		private void WriteEnemySaveParam(int uniqueID, int[] enemySaveParam){
			// 0 marks a free block, so an enemy with uniqueID 0 is never stored.
			if (uniqueID == 0) {
				return;
			}

			var writeNo = -1;
			// 8192 / 16 = 512 blocks, each tagged by its first int. Lookups only find a block
			// again if enemySaveParam[0] holds uniqueID, since element 0 is what lands in the tag
			// position.
			var enemySaveParamsLen = enemySaveParams.Length / ENEMY_SAVE_PARAM_LEN;
			for (var i = 0; i < enemySaveParamsLen; i++) {
				if (enemySaveParams[i * ENEMY_SAVE_PARAM_LEN] == uniqueID) {
					writeNo = i;
					break;
				}
			}
			// No block carries this ID yet; the search for a free block has no break, so the last
			// block whose first int is 0 is chosen.
			if (writeNo == -1) {
				for (var i = 0; i < enemySaveParamsLen; i++) {
					if (enemySaveParams[i * ENEMY_SAVE_PARAM_LEN] == 0) {
						writeNo = i;
					}
				}
			}

			for (var i = 0; i < ENEMY_SAVE_PARAM_LEN; i++) {
				enemySaveParams[(writeNo * ENEMY_SAVE_PARAM_LEN) + i] = enemySaveParam[i];
			}
		}
		
		// Enemy インスタンスのパラメータをロード
		public int[] ReadEnemySaveParam(int uniqueID) {
			// Returns a copy of the first block whose tag equals uniqueID, or null when none
			// matches.
			var targetNo = -1;
			var enemySaveParamsLen = enemySaveParams.Length / ENEMY_SAVE_PARAM_LEN;
			for (var i = 0; i < enemySaveParamsLen; i++) {
				if (enemySaveParams[i * ENEMY_SAVE_PARAM_LEN] == uniqueID) {
					targetNo = i;
					break;
				}
			}

			if (targetNo != -1) {
				var enemySaveParam = new int[ENEMY_SAVE_PARAM_LEN];
				for (var i = 0; i < ENEMY_SAVE_PARAM_LEN; i++) {
					enemySaveParam[i] = enemySaveParams[(targetNo * ENEMY_SAVE_PARAM_LEN) + i];
				}
				return enemySaveParam;
			}

			return null;
		}
		
		// すべての敵インスタンスのパラメータをセーブ
		public void SaveEnemyParam() {
			// Stores each non-null enemy in tempSlot's blocks; this changes memory only.
			foreach (var enemy in Work.enemies) {
				if (enemy != null) {
					WriteEnemySaveParam(enemy.GetUniqueID(), enemy.GetSaveParam());
				}
			}
		}
		
		// すべての敵インスタンスのパラメータをロード
		public void LoadEnemyParam() {
			foreach (var enemy in Work.enemies) {
				// Enemies without a stored block keep their current parameters.
				if (enemy != null) {
					var enemyParam = ReadEnemySaveParam(enemy.GetUniqueID());
					if (enemyParam != null) {
						enemy.SetSaveParam(enemyParam);
					}
				}
			}
		}

		/// <summary>
		/// Applies a purchase; a type with no entry in the shop item list does nothing. It records
		/// the type in shopItemPurchaseds and in bit (type &amp; 31) of consumingShopItemFlag, so
		/// type 33 sets bit 1 just as type 1 does, sets a tempSlot flag for some types, then
		/// delivers the item to the post and recurses into setItemList for bundles.
		/// </summary>
		public void PurchaseShopItem(int shopItemType) {
			var shopItemInfo = Data.GetShopItemInfoList().Find((ShopItemInfo info) => {
				return info.no == shopItemType;
			});

			if (shopItemInfo != null) {
				shopItemPurchaseds[shopItemType] = true;

				consumingShopItemFlag |= (1 << (shopItemType & 31));

				switch (shopItemType) {
					case 2: {
						tempSlot.SetFlag(13);
						break;
					}
					case 3: {
						tempSlot.SetFlag(12);
						break;
					}
					case 4: {
						tempSlot.SetFlag(11);
						break;
					}
					case 8: {
						tempSlot.SetFlag(14);
						break;
					}
					case 25: {
						tempSlot.SetFlag(15);
						break;
					}
					// Types 1, 31 and 32 add itemNum to continueCount and return here, so they
					// deliver nothing and skip their set items.
					case 1:
					case 31:
					case 32: {
						continueCount += shopItemInfo.itemNum;
						return;
					}
				}


				if (shopItemInfo.itemID != 0) {
					var itemInfo = Data.GetItemInfo(shopItemInfo.itemID);
					if (itemInfo != null) {
						var deliverable = true;
						// An item already in the bag or waiting in the post is not delivered again
						// unless haveMany allows several.
						if (HaveItemInBag(itemInfo.serialNo) || HaveItemInPost(itemInfo.serialNo)) {
							if (!itemInfo.haveMany) {
								deliverable = false;
							}
						}

						if (deliverable) {
							var itemNum = shopItemInfo.itemNum;
							// Splits the quantity into post entries of at most maxNum: itemNum 25
							// with maxNum 10 becomes 10, 10 and 5. With itemNum 0 the loop still
							// runs once and passes 0, which AddItemToPost replaces with the item's
							// default num. AddItemToPost's result is not checked, and n is
							// subtracted either way.
							do {
								var n = (itemNum < itemInfo.maxNum ? itemNum : itemInfo.maxNum);
								AddItemToPost(itemInfo.serialNo, n);
								itemNum -= n;
							} while (itemNum > 0);
						}
					}
				}

				// Each listed type goes through the whole purchase path again, including its own
				// flags, bits and deliveries.
				if (shopItemInfo.setItemList.Count > 0) {
					foreach (var n in shopItemInfo.setItemList) {
						PurchaseShopItem(n);
					}
				}
			}
		}

		/// <summary>
		/// Matches on type alone, even for a zero count, unlike HaveItem which needs a nonzero
		/// count.
		/// </summary>
		public bool HaveItemInBag(int itemType) {
			for (var i = 0; i < Work.numBelongingsInBag; i++) {
				if (Work.belongingsInBag[i].itemType == itemType) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reads tempSlot's box through the relay property.
		/// </summary>
		public bool HaveItemInBox(int itemType) {
			for (var i = 0; i < belongingsInBox.Length; i++) {
				if (belongingsInBox[i].itemType == itemType) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Entries marked moved are not counted as waiting in the post.
		/// </summary>
		public bool HaveItemInPost(int itemType) {
			for (var i = 0; i < belongingsInPost.Length; i++) {
				if (belongingsInPost[i].itemType == itemType && !belongingsInPost[i].moved) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Puts the item in the first entry that is empty and not moved; returns false for itemType
		/// 0 or when no such entry exists. count 0 means the item's default quantity from Data.
		/// </summary>
		public bool AddItemToPost(int itemType, int count = 1) {
			if (itemType == 0) {
				return false;
			}
			
			if (count == 0) {
				var itemInfo = Data.GetItemInfoBySerialNo(itemType);
				count = itemInfo.num;
			}

			for (var i = 0; i < belongingsInPost.Length; i++) {
				if (belongingsInPost[i].itemType == 0 && !belongingsInPost[i].moved) {
					belongingsInPost[i].itemType	= itemType;
					belongingsInPost[i].count		= count;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Counts entries with a nonzero type, whether moved or not.
		/// </summary>
		public int CountItemOfPost() {
			var count = 0;
			for (var i = 0; i < belongingsInPost.Length; i++) {
				if (belongingsInPost[i].itemType != 0) {
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Full means no entry has type 0; an empty entry marked moved counts as free here although
		/// AddItemToPost will not use it.
		/// </summary>
		public bool IsFullItemOfPost() {
			for (var i = 0; i < belongingsInPost.Length; i++) {
				if (belongingsInPost[i].itemType == 0) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Both rocket launcher items give RocketLauncher, and the grenade gun depends on
		/// tempSlot's grenadeGunItemType: bullet types 2 and 3 pick their variants, anything else
		/// GrenadeGun_1. Non-weapon types give None.
		/// </summary>
		public Weapon.Type ConvertItemTypeToWeaponType(int itemType) {
			switch (itemType) {
				case Define.ITEM_TYPE_WEAPON_HAMMER: {
					return Weapon.Type.Hammer;
				}
				case Define.ITEM_TYPE_WEAPON_WATER_GUN: {
					return Weapon.Type.WaterGun;
				}
				case Define.ITEM_TYPE_WEAPON_SHOT_GUN: {
					return Weapon.Type.ShotGun;
				}
				case Define.ITEM_TYPE_WEAPON_MAGNUM_GUN: {
					return Weapon.Type.MagnumGun;
				}
				case Define.ITEM_TYPE_WEAPON_FLAMETHROWER:	{
					return Weapon.Type.Flamethrower;
				}
				case Define.ITEM_TYPE_WEAPON_ROCKET_LAUNCHER: {
					return Weapon.Type.RocketLauncher;
				}
				case Define.ITEM_TYPE_WEAPON_INFINITE_ROCKET_LAUNCHER: {
					return Weapon.Type.RocketLauncher;
				}
				case Define.ITEM_TYPE_WEAPON_GRENADE_GUN: {
					switch (grenadeGunItemType) {
						case Define.ITEM_TYPE_BULLET2_FOR_GRENADE_GUN: {
							return Weapon.Type.GrenadeGun_2;
						}
						case Define.ITEM_TYPE_BULLET3_FOR_GRENADE_GUN: {
							return Weapon.Type.GrenadeGun_3;
						}
						default: {
							return Weapon.Type.GrenadeGun_1;
						}
					}
				}
			}

			return Weapon.Type.None;
		}

		// コレクションの閲覧済みフラグを書き込む
		private void WriteCollectionFlag() {
			var i = 0;
			while (true) {
				var storyEventInfo = Data.GetStoryEventInfoByCollectionNo(i);
				if (storyEventInfo != null) {
					var flagInfo = Data.GetFlagInfoByDefine(storyEventInfo.ID);
					
					if (IsFlagSetAllSlot(flagInfo.no)) {
						collectionEventVieweds[i / DATA_BLOCK_SWAP_COUNT] |= (1 << (i % DATA_BLOCK_SWAP_COUNT & (DATA_BLOCK_SWAP_COUNT - 1)));
					}

					i++;
				} else {
					break;
				}
			}

			// Same pass for event pictures, into the two-int picture set.
			var j = 0;
			while (true) {
				var eventPictureInfo = Data.GetEventPictureInfoByCollectionNo(j);
				if (eventPictureInfo != null) {
					var flagInfo = Data.GetFlagInfoByDefine(eventPictureInfo.ID);
					
					if (IsFlagSetAllSlot(flagInfo.no)) {
						collectionPictureVieweds[j / DATA_BLOCK_SWAP_COUNT] |= (1 << (j % DATA_BLOCK_SWAP_COUNT & (DATA_BLOCK_SWAP_COUNT - 1)));
					}

					j++;
				} else {
					break;
				}
			}
		}

		/// <summary>
		/// Sums all nine deadCounts entries; the literal loop bound must match the array length.
		/// </summary>
		public int GetDeadCountOfAllSlot() {
			var counts = 0;

			for (var i = 0; i < 9; i++) {
				counts += deadCounts[i];
			}

			return counts;
		}
	}
}
