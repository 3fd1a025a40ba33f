namespace Evlelia {
	/// <summary>
	/// エリア情報.
	/// </summary>
	public class AreaInfo {
		//! シリアルNo.
		private CryptInt f_serialNo = new CryptInt( 0 );
		//! 名前.
		private CryptString f_name = new CryptString( string.Empty );


		/// <summary>
		/// シリアルNo.
		/// </summary>
		/// <value>シリアルNo.</value>
		public int			 serialNo { get { return f_serialNo.value; } set { f_serialNo.value = value; } }
		/// <summary>
		/// 名前.
		/// </summary>
		/// <value>名前.</value>
		public string		 name { get { return f_name.value; } set { f_name.value = value; } }
	};
};
