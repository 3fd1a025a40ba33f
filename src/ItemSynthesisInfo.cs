namespace Evlelia {
	/// <summary>
	/// アイテム調合情報.
	/// </summary>
	public class ItemSynthesisInfo {
		//! シリアルNo.
		private CryptInt f_serialNo = new CryptInt( 0 );
		//! 調合対象アイテム１ID.
		private CryptInt f_synthesizingItemID1 = new CryptInt( 0 );
		//! 合成対象アイテム２ID.
		private CryptInt f_synthesizingItemID2 = new CryptInt( 0 );
		//! 合成結果アイテムID.
		private CryptArray< CryptInt, int >	f_synthesizedItemIDs = new CryptArray< CryptInt, int >( 2 );

		/// <summary>
		/// シリアルNo.
		/// </summary>
		/// <value>シリアルNo.</value>
		public int							 serialNo { get { return f_serialNo.value; } set { f_serialNo.value = value; } }
		/// <summary>
		/// 調合対象アイテム１ID.
		/// </summary>
		/// <value>調合対象アイテム１ID.</value>
		public int							 synthesizingItemID1 { get { return f_synthesizingItemID1.value; } set { f_synthesizingItemID1.value = value; } }
		/// <summary>
		/// 合成対象アイテム２ID.
		/// </summary>
		/// <value>合成対象アイテム２ID.</value>
		public int							 synthesizingItemID2 { get { return f_synthesizingItemID2.value; } set { f_synthesizingItemID2.value = value; } }
		/// <summary>
		/// 合成結果アイテムIDの配列.
		/// </summary>
		/// <value>The synthesized item I ds.</value>
		public CryptArray< CryptInt, int >	 synthesizedItemIDs { get { return f_synthesizedItemIDs; } }
	};
};
