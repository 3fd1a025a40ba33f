namespace Evlelia {
	/// <summary>
	/// 条件フラグの情報.
	/// </summary>
	public class FlagInfo {
		//! 条件フラグNo.
		private CryptInt f_no = new CryptInt( 0 );
		//! フラグ定数.
		private CryptInt f_define = new CryptInt( 0 );
		//! 文字色.
		private CryptInt f_colorNo = new CryptInt( 0 );
		//! 説明.
		private CryptString f_description = new CryptString( string.Empty );

		/// <summary>
		/// 条件フラグNo.
		/// </summary>
		/// <value>条件フラグNo.</value>
		public int		 no { get { return f_no.value; } set { f_no.value = value; } }
		/// <summary>
		/// フラグの定義.
		/// </summary>
		/// <value>フラグの定義.</value>
		public int		 define { get { return f_define.value; } set { f_define.value = value; } }
		/// <summary>
		/// カラーNo.
		/// </summary>
		/// <value>カラーNo.</value>
		public int		 colorNo { get { return f_colorNo.value; } set { f_colorNo.value = value; } }
		/// <summary>
		/// 説明.
		/// </summary>
		/// <value>説明.</value>
		public string	 description { get { return f_description.value; } set { f_description.value = value; } }
	};
};
