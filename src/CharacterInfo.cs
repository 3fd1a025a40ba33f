namespace Evlelia {
	/// <summary>
	/// キャラクター情報.
	/// </summary>
	public class CharacterInfo {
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
		//! ソート優先度.
		private CryptInt f_sortPriority = new CryptInt( 0 );
		//! 鳴き声サウンドNo.
		private CryptInt f_speakSoundNo = new CryptInt( 0 );
		//! 足音サウンドNo.
		private CryptInt f_footstepsSoundNo1 = new CryptInt( 0 );
		/// <summary>
		/// Second footstep sound number, kept beside the first under the same comment. Like every
		/// field here it starts at 0, so a record that never sets it reads as sound number 0 rather
		/// than as "no sound".
		/// </summary>
		private CryptInt f_footstepsSoundNo2 = new CryptInt( 0 );
		//! 体力.
		private CryptInt f_lifePoint = new CryptInt( 0 );
		//! パーティメンバー追加可フラグ.
		//	パーティメンバー追加後、解除されることはない.
		private CryptBool f_partyMemberAddable = new CryptBool( false );		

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
		/// ソート優先度.
		/// </summary>
		/// <value>ソート優先度.</value>
		public int			 sortPriority { get { return f_sortPriority.value; } set { f_sortPriority.value = value; } }
		/// <summary>
		/// 鳴き声サウンドNo.
		/// </summary>
		/// <value>鳴き声サウンドNo.</value>
		public int			 speakSoundNo { get { return f_speakSoundNo.value; } set { f_speakSoundNo.value = value; } }
		/// <summary>
		/// 足音サウンドNo.
		/// </summary>
		/// <value>足音サウンドNo.</value>
		public int			 footstepsSoundNo1 { get { return f_footstepsSoundNo1.value; } set { f_footstepsSoundNo1.value = value; } }
		/// <summary>
		/// Getter and setter for the second footstep sound number, paired with footstepsSoundNo1
		/// above. It goes through the CryptInt wrapper like the other members, so values set here
		/// are held obscured and read back through value.
		/// </summary>
		public int			 footstepsSoundNo2 { get { return f_footstepsSoundNo2.value; } set { f_footstepsSoundNo2.value = value; } }
		/// <summary>
		/// 体力.
		/// </summary>
		/// <value>体力.</value>
		public int			 lifePoint { get { return f_lifePoint.value; } set { f_lifePoint.value = value; } }
		/// <summary>
		/// パーティメンバー追加可フラグ.
		/// </summary>
		/// <value>パーティメンバー追加可フラグ.</value>
		public bool			 partyMemberAddable { get { return f_partyMemberAddable.value; } set { f_partyMemberAddable.value = value; } }
	};
};
