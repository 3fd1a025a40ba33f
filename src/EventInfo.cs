using System.Collections.Generic;

namespace Evlelia {
	/// <summary>
	/// イベントの情報の基底クラス.
	/// </summary>
	public class EventInfo {
		/// <summary>
		/// フラグのクラス.
		/// </summary>
		public class Flag {
			//! 条件を満たしているかどうかのフラグの定義.
			public CryptInt	 f_define = new CryptInt( 0 );
			//! 条件を満たしているかどうかのフラグのチェック状態.
			public CryptBool f_check = new CryptBool( false );

			/// <summary>
			/// 条件を満たしているかどうかのフラグの定義.
			/// </summary>
			/// <value>The define.</value>
			public int		 define { get { return f_define.value; } set { f_define.value = value; } }
			/// <summary>
			/// 条件を満たしているかどうかのフラグのチェック状態.
			/// </summary>
			/// <value>The check.</value>
			public bool		 check { get { return f_check.value; } set { f_check.value = value; } }
		};

		/// <summary>
		/// 所持アイテムのクラス.
		/// </summary>
		public class BelongingItem {
			//! アイテムのID.
			public CryptInt	 f_ID = new CryptInt( 0 );
			//! 個数.
			public CryptInt	 f_count = new CryptInt( 0 );

			/// <summary>
			/// アイテムのID.
			/// </summary>
			/// <value>アイテムのID.</value>
			public int		 ID { get { return f_ID.value; } set { f_ID.value = value; } }
			/// <summary>
			/// 個数.
			/// </summary>
			/// <value>個数.</value>
			public int		 count { get { return f_count.value; } set { f_count.value = value; } }
		};

		/// <summary>
		/// 入手予約アイテム.
		/// </summary>
		public class ObtainItem {
			//! アイテムのID.
			public CryptInt	 f_ID = new CryptInt( 0 );
			//! 入手済み.
			public CryptBool f_obtained = new CryptBool( false );

			/// <summary>
			/// アイテムのID.
			/// </summary>
			/// <value>アイテムのID.</value>
			public int		 ID { get { return f_ID.value; } set { f_ID.value = value; } }
			/// <summary>
			/// 入手済みかどうか.
			/// </summary>
			/// <value>true:入手済み/false:未入手.</value>
			public bool		 obtained { get { return f_obtained.value; } set { f_obtained.value = value; } }
		};
		//! 入場可能方向のbitフラグ.
		private int f_playableDirections;
		//! ID.
		private CryptInt f_ID = new CryptInt( 0 );
		//! スクリプトID.
		private CryptInt f_scriptID = new CryptInt( 0 );
		//! 条件を満たしているかどうかのフラグのリスト.
		private List< Flag > f_flagList = new List< Flag >();
		//! 条件を満たしている所持アイテムのリスト.
		private List< BelongingItem > f_belongingItemList = new List< BelongingItem >();
		//! 対象プレイヤーID.
		private CryptInt f_playerID = new CryptInt( 0 );
		//! 対象パーティIDのリスト.
		private List< int > f_partyMemberIDList = new List< int >();
		//! 必要なアイテムID.
		private List< int > f_useItemIDList = new List< int >();
		//! 所持候補アイテム.
		//	この中から１つ以上入手していないと条件を満たさない.
		private List< ObtainItem > f_obtainItemList = new List< ObtainItem >();
		//! 有効フラグ.
		//	アイテム入手や体力回復などで削除済みである.
		private CryptBool f_enabled = new CryptBool( true );

		/// <summary>
		/// ID.
		/// </summary>
		/// <value>ID.</value>
		public int						 ID { get { return f_ID.value; } set { f_ID.value = value; } }
		/// <summary>
		/// スクリプトID.
		/// </summary>
		/// <value>スクリプトID.</value>
		public int						 scriptID { get { return f_scriptID.value; } set { f_scriptID.value = value; } }
		/// <summary>
		/// 条件を満たしているかどうかのフラグのリスト.
		/// </summary>
		/// <value>条件を満たしているかどうかのフラグのリスト.</value>
		public List< Flag >				 flagList { get { return f_flagList; } }
		/// <summary>
		/// 条件を満たしている所持アイテムのリスト.
		/// </summary>
		/// <value>条件を満たしている所持アイテムのリスト.</value>
		public List< BelongingItem >	 belongingItemList { get { return f_belongingItemList; } }
		/// <summary>
		/// 対象プレイヤーID.
		/// </summary>
		/// <value>対象プレイヤーID.</value>
		public int						 playerID { get { return f_playerID.value; } set { f_playerID.value = value; } }
		/// <summary>
		/// 対象パーティIDのリスト.
		/// </summary>
		/// <value>対象パーティIDのリスト.</value>
		public List< int >				 partyMemberIDList { get { return f_partyMemberIDList; } }
		/// <summary>
		/// 必要なアイテムIDのリスト.
		/// </summary>
		/// <value>条件アイテムIDのリスト.</value>
		public List< int >				 useItemIDList { get { return f_useItemIDList; } }
		/// <summary>
		/// 所持候補アイテム.
		/// この中から１つ以上入手していないと条件を満たさない.
		/// </summary>
		/// <value>所持候補アイテム.</value>
		public List< ObtainItem >		 obtainItemList { get { return f_obtainItemList; } }
		/// <summary>
		/// 入場可能方向を指定する.
		/// </summary>
		/// <param name="direction">Direction.</param>
		public void SetPlayableDirection( Direction direction ) { f_playableDirections |= 1 << ( (int)direction & 31 ); }
		/// <summary>
		/// 入場可能方向を解除する.
		/// </summary>
		/// <param name="direction">Direction.</param>
		public void ResetPlayableDirection( Direction direction ) { f_playableDirections &= ~( 1 << ( (int)direction & 31 ) ); }
		/// <summary>
		/// 入場可能方向がセットされているかどうかを取得する.
		/// </summary>
		/// <param name="direction">Direction.</param>
		public bool IsPlayableDirection( Direction direction ) { return ( f_playableDirections & ( 1 << (int)direction ) ) != 0 ? true : false; }
		/// <summary>
		/// イベントを発生させるかどうかのフラグ.
		/// </summary>
		/// <value>true:発生させる/false:発生させない.</value>
		public bool						 enabled { get { return f_enabled.value; } set { f_enabled.value = value; } }
	};
};
