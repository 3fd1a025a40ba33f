namespace Evlelia {
	/// <summary>
	/// ギミック情報.
	/// </summary>
	public class GimmickInfo {
		//! シリアルNo.
		private CryptInt f_serialNo = new CryptInt( 0 );
		//! ID.
		private CryptInt f_ID = new CryptInt( 0 );
		//! 名前.
		private CryptString f_name = new CryptString( string.Empty );
		//! 種別.
		private CryptInt f_type = new CryptInt( 0 );
		//! プレハブ名.
		private CryptString f_prefabName = new CryptString( string.Empty );
		//! 横幅.
		private CryptInt f_w = new CryptInt( 0 );
		//! 縦幅.
		private CryptInt f_h = new CryptInt( 0 );
		//! 高さ.
		private CryptInt f_d = new CryptInt( 0 );

		/// <summary>
		/// シリアルNo.
		/// </summary>
		/// <value>シリアルNo.</value>
		public int			 serialNo { get { return f_serialNo.value; } set { f_serialNo.value = value; } }
		/// <summary>
		/// ID.
		/// </summary>
		/// <value>ID.</value>
		public int			 ID { get { return f_ID.value; } set { f_ID.value = value; } }
		/// <summary>
		/// 名前.
		/// </summary>
		/// <value>名前.</value>
		public string		 name { get { return f_name.value; } set { f_name.value = value; } }
		/// <summary>
		/// 種別.
		/// </summary>
		/// <value>種別.</value>
		public Character.Type	 type { get { return (Character.Type)f_type.value; } set { f_type.value = (int)value; } }
		/// <summary>
		/// プレハブ名.
		/// </summary>
		/// <value>プレハブ名.</value>
		public string		 prefabName { get { return f_prefabName.value; } set { f_prefabName.value = value; } }
		/// <summary>
		/// 横幅.
		/// </summary>
		/// <value>横幅.</value>
		public int			 w { get { return f_w.value; } set { f_w.value = value; } }
		/// <summary>
		/// 縦幅.
		/// </summary>
		/// <value>縦幅.</value>
		public int			 h { get { return f_h.value; } set { f_h.value = value; } }
		/// <summary>
		/// 高さ.
		/// </summary>
		/// <value>高さ.</value>
		public int			 d { get { return f_d.value; } set { f_d.value = value; } }
	};
};
