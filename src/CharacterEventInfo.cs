namespace Evlelia {
	/// <summary>
	/// キャラクターイベントの情報.
	/// </summary>
	public class CharacterEventInfo : EventInfo {
		//! キャラクターID.
		private CryptInt f_characterID = new CryptInt( 0 );
		//! アクション.
		private CryptInt f_action = new CryptInt( 0 );
		//! 向き.
		private CryptInt f_direction = new CryptInt( 0 );

		/// <summary>
		/// キャラクターID.
		/// </summary>
		/// <value>キャラクターID.</value>
		public int			 characterID { get { return f_characterID.value; } set { f_characterID.value = value; } }
		/// <summary>
		/// アクション.
		/// </summary>
		/// <value>アクション.</value>
		public MapObject.Action	 action { get { return (MapObject.Action)f_action.value; } set { f_action.value = (int)value; } }
		/// <summary>
		/// 向き.
		/// </summary>
		/// <value>向き.</value>
		public Direction		 direction { get { return (Direction)f_direction.value; } set { f_direction.value = (int)value; } }
	};
};
