namespace Evlelia {
	/// <summary>
	/// 敵イベントの情報.
	/// </summary>
	public class EnemyEventInfo : EventInfo {
		//! 敵ID.
		private CryptInt f_enemyID = new CryptInt( 0 );
		//! アクション.
		private CryptInt f_action = new CryptInt( 0 );
		//! 向き.
		private CryptInt f_direction = new CryptInt( 0 );
		//! 行動が有効である.
		private CryptBool f_behaviorEnabled = new CryptBool( false );
		//! 復活済み.
		private CryptBool f_resurrected = new CryptBool( false );
		//! 敵が死んだときに実行されるスクリプト.
		private CryptInt f_diedScriptID = new CryptInt( 0 );


		/// <summary>
		/// 敵ID.
		/// </summary>
		/// <value>敵ID.</value>
		public int				 enemyID { get { return f_enemyID.value; } set { f_enemyID.value = value; } }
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
		/// <summary>
		/// 行動が有効であるかどうか.
		/// </summary>
		/// <value>行動が有効であるかどうか.</value>
		public bool				 behaviorEnabled { get { return f_behaviorEnabled.value; } set { f_behaviorEnabled.value = value; } }
		/// <summary>
		/// 復活済みかどうか.
		/// </summary>
		/// <value>復活済みかどうか.</value>
		public bool				 resurrected { get { return f_resurrected.value; } set { f_resurrected.value = value; } }
		/// <summary>
		/// 敵が死んだときに実行されるスクリプト.
		/// </summary>
		/// <value>The died script I.</value>
		public int				 diedScriptID { get { return f_diedScriptID.value; } set { f_diedScriptID.value = value; } }
	};
};
