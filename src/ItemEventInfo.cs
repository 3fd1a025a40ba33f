namespace Evlelia {
	/// <summary>
	/// アイテムイベントの情報.
	/// </summary>
	public class ItemEventInfo : EventInfo {
		/// <summary>
		/// 表示種別.
		/// </summary>
		public enum DisplayType {
			/// <summary>
			/// Stored as a plain int in f_displayType, which starts at 0, so Show is what an unset
			/// record gets. Reordering these members changes the meaning of stored values.
			/// </summary>
			Show,		//!< 常に見える.
			Hide,		//!< 見つけるまで見えない.
			Glitter,	//!< キラキラする.
		};
		//! アイテムID.
		private CryptInt f_itemID = new CryptInt( 0 );
		//! 表示種別.
		private CryptInt f_displayType = new CryptInt( 0 );
		//! 入手可能キャラID.
		private CryptInt f_acquirableCharacterID = new CryptInt( 0 );
		//! 条件フラグNo.
		private CryptInt f_flagNo = new CryptInt( 0 );
		//! 表示位置.
		private CryptInt f_offsetPositionX = new CryptInt( 0 );
		/// <summary>
		/// Vertical display offset, paired with f_offsetPositionX under the same comment. It also
		/// defaults to 0.
		/// </summary>
		private CryptInt f_offsetPositionY = new CryptInt( 0 );


		/// <summary>
		/// アイテムID.
		/// </summary>
		/// <value>アイテムID.</value>
		public int				 itemID { get { return f_itemID.value; } set { f_itemID.value = value; } }
		/// <summary>
		/// 表示種別.
		/// </summary>
		/// <value>表示種別.</value>
		public DisplayType		 displayType { get { return (DisplayType)f_displayType.value; } set { f_displayType.value = (int)value; } }
		/// <summary>
		/// 入手可能キャラクターID.
		/// </summary>
		/// <value>入手可能キャラクターID.</value>
		public int				 acquirableCharacterID { get { return f_acquirableCharacterID.value; } set { f_acquirableCharacterID.value = value; } }
		/// <summary>
		/// 条件フラグNo.
		/// </summary>
		/// <value>条件フラグNo.</value>
		public int				 flagNo { get { return f_flagNo.value; } set { f_flagNo.value = value; } }
		/// <summary>
		/// 表示位置.
		/// </summary>
		/// <value>The offset position x.</value>
		public int				 offsetPositionX { get { return f_offsetPositionX.value; } set { f_offsetPositionX.value = value; } }
		/// <summary>
		/// Vertical counterpart of offsetPositionX, held as an int through CryptInt.
		/// </summary>
		public int				 offsetPositionY { get { return f_offsetPositionY.value; } set { f_offsetPositionY.value = value; } }
	};
};
