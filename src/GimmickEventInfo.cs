namespace Evlelia {
	/// <summary>
	/// ギミックイベント情報.
	/// </summary>
	public class GimmickEventInfo : EventInfo {
		//! ギミックID.
		private CryptInt f_gimmickID = new CryptInt( 0 );
		//! アクション.
		private CryptInt f_action = new CryptInt( 0 );
		//! 実行可能キャラID.
		private CryptInt f_executableCharacterID = new CryptInt( 0 );

		/// <summary>
		/// ギミックID.
		/// </summary>
		/// <value>ギミックID.</value>
		public int				 gimmickID { get { return f_gimmickID.value; } set { f_gimmickID.value = value; } }
		/// <summary>
		/// アクション.
		/// </summary>
		/// <value>アクション.</value>
		public MapObject.Action	 action { get { return (MapObject.Action)f_action.value; } set { f_action.value = (int)value; } }
		/// <summary>
		/// 実行可能キャラID.
		/// </summary>
		/// <value>実行可能キャラID.</value>
		public int				 executableCharacterID { get { return f_executableCharacterID.value; } set { f_executableCharacterID.value = value; } }
	};
};
