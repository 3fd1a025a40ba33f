namespace Evlelia {
	/// <summary>
	/// イベント画像情報.
	/// </summary>
	public class EventPictureInfo {
		//! シリアルNo.
		private CryptInt f_serialNo = new CryptInt( 0 );
		//! ID.
		private CryptInt f_ID = new CryptInt( 0 );
		//! 名前.
		private CryptString f_name = new CryptString( string.Empty );
		//! プレハブ名.
		private CryptString f_prefabName = new CryptString( string.Empty );
		//! 項目No.
		private CryptInt f_collectionNo = new CryptInt( 0 );
		//! 項目名.
		private CryptString f_collectionName = new CryptString( string.Empty );

		/// <summary>
		/// シリアルNo.
		/// </summary>
		/// <value>シリアルNo.</value>
		public int				 serialNo { get { return f_serialNo.value; } set { f_serialNo.value = value; } }
		/// <summary>
		/// ID
		/// </summary>
		/// <value>ID.</value>
		public int				 ID { get { return f_ID.value; } set { f_ID.value = value; } }
		/// <summary>
		/// 名前.
		/// </summary>
		/// <value>名前.</value>
		public string			 name { get { return f_name.value; } set { f_name.value = value; } }
		/// <summary>
		/// プレハブ名.
		/// </summary>
		/// <value>プレハブ名.</value>
		public string			 prefabName { get { return f_prefabName.value; } set { f_prefabName.value = value; } }
		/// <summary>
		/// 項目No.
		/// </summary>
		/// <value>項目No.</value>
		public int				 collectionNo { get { return f_collectionNo.value; } set { f_collectionNo.value = value; } }
		/// <summary>
		/// 項目名.
		/// </summary>
		/// <value>項目名.</value>
		public string			 collectionName { get { return f_collectionName.value; } set { f_collectionName.value = value; } }
	};
};
