namespace Evlelia {
	/// <summary>
	/// 移動イベントの情報.
	/// </summary>
	public class MoveEventInfo : EventInfo {
		/// <summary>
		/// 種別.
		/// </summary>
		public enum Type {
			/// <summary>
			/// None is -1 so that Door takes 0. Because f_type starts as CryptInt(0), a fresh
			/// MoveEventInfo reads as Door, not None, until type is set.
			/// </summary>
			None = -1,	//!< 未定義.
			Door,		//!< ドア.
			Stairs,		//!< 階段.
			Hole,		//!< 穴.
			Vents,		//!< 換気口.
			EV,			//!< エレベーター.
			Ladder,		//!< はしご.
		 	/// <summary>
		 	/// Num follows Ladder, so it equals the count of real types from Door onward (6). None
		 	/// is not counted. Types added after Ladder must go before Num, and existing members
		 	/// must keep their order, because type is stored as a raw int.
		 	/// </summary>
		 	Num,
		};
		//! ２つのマップのID数.
		public const int MAP_ID_NUM = 2;

		//! 種別.
		private CryptInt f_type = new CryptInt( 0 );
		//! マップのID.
		private CryptArray< CryptInt, int > f_mapIDs = new CryptArray< CryptInt, int >( MoveEventInfo.MAP_ID_NUM );
		//! マップ内の方向.
		private Direction[] f_directions = new Direction[ MoveEventInfo.MAP_ID_NUM ];
		//! ドアプレハブ名.
		private CryptArray< CryptString, string > f_doorPrefabNames = new CryptArray< CryptString, string >( MoveEventInfo.MAP_ID_NUM );
		//! 条件フラグのNo.
		private CryptInt f_flagNo = new CryptInt( 0 );
		//! ドア開時のサウンドNo.
		private CryptInt f_soundNoOfDoorOpen = new CryptInt( 0 );
		//! ドア閉時のサウンドNo.
		private CryptInt f_soundNoOfDoorClose = new CryptInt( 0 );


		/// <summary>
		/// 種別.
		/// </summary>
		/// <value>The type.</value>
		public Type		 type { get { return (Type)f_type.value; } set { f_type.value = (int)value; } }
		/// <summary>
		/// マップのID.
		/// </summary>
		/// <value>マップのID.</value>
		public CryptArray< CryptInt, int >	 mapIDs { get { return f_mapIDs; } }
		/// <summary>
		/// マップ内の方向.
		/// </summary>
		/// <value>マップ内の方向.</value>
		public Direction[]				 	 directions { get { return f_directions; } }
		/// <summary>
		/// ドアプレハブ名.
		/// </summary>
		/// <value>The door name.</value>
		public CryptArray< CryptString, string > doorPrefabNames { get { return f_doorPrefabNames; } }
		/// <summary>
		/// 条件を満たしているかどうかのフラグ番号.
		/// </summary>
		/// <value>条件を満たしているかどうかのフラグ番号.</value>
		public int				 flagNo { get { return f_flagNo.value; } set { f_flagNo.value = value; } }
		/// <summary>
		/// ドア開時に鳴らすサウンドNo.
		/// </summary>
		/// <value>ドア開サウンドNo.</value>
		public int				 soundNoOfDoorOpen { get { return f_soundNoOfDoorOpen.value; } set { f_soundNoOfDoorOpen.value = value; } }
		/// <summary>
		/// ドア閉時に鳴らすサウンドNo.
		/// </summary>
		/// <value>ドア閉サウンドNo.</value>
		public int				 soundNoOfDoorClose { get { return f_soundNoOfDoorClose.value; } set { f_soundNoOfDoorClose.value = value; } }
	};
};
