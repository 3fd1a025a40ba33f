namespace Evlelia {
	/// <summary>
	/// 医療品情報.
	/// </summary>
	public class MedicineInfo {
		//! シリアルNo.
		private CryptInt f_serialNo = new CryptInt( 0 );
		//! アイテムID.
		private CryptInt f_itemID = new CryptInt( 0 );
		//! 体力回復量.
		private CryptInt f_recoveryLifePoint = new CryptInt( 0 );
		//! 毒回復フラグ.
		private CryptBool f_poisonRecovery = new CryptBool( false );

		/// <summary>
		/// シリアルNo.
		/// </summary>
		/// <value>シリアルNo.</value>
		public int		 serialNo { get { return f_serialNo.value; } set { f_serialNo.value = value; } }
		/// <summary>
		/// アイテムID.
		/// </summary>
		/// <value>アイテムID.</value>
		public int		 itemID { get { return f_itemID.value; } set { f_itemID.value = value; } }
		/// <summary>
		/// 体力回復量.
		/// </summary>
		/// <value>回復量.</value>
		public int		 recoveryLifePoint { get { return f_recoveryLifePoint.value; } set { f_recoveryLifePoint.value = value; } }
		/// <summary>
		/// 毒回復フラグ.
		/// </summary>
		/// <value>true:回復する/false:回復しない.</value>
		public bool		 poisonRecovery { get { return f_poisonRecovery.value; } set { f_poisonRecovery.value = value; } }
	};
};
