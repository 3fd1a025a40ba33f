namespace Evlelia {
	/// <summary>
	/// 資料の文章情報.
	/// </summary>
	public class FileTextInfo {
		//! 資料のアイテムID.
		private CryptInt f_itemID = new CryptInt( 0 );
		//! ページNo.
		private CryptInt f_pageNo = new CryptInt( 0 );
		//! 本文.
		private CryptString f_text = new CryptString( string.Empty );

		/// <summary>
		/// 資料のアイテムID.
		/// </summary>
		/// <value>資料のアイテムID.</value>
		public int			 itemID { get { return f_itemID.value; } set { f_itemID.value = value; } }
		/// <summary>
		/// ページNo.
		/// </summary>
		/// <value>ページNo.</value>
		public int			 pageNo { get { return f_pageNo.value; } set { f_pageNo.value = value; } }
		/// <summary>
		/// 本文.
		/// </summary>
		/// <value>本文.</value>
		public string		 text { get { return f_text.value; } set { f_text.value = value; } }
	};
};
