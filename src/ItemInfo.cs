namespace Evlelia {
	/// <summary>
	/// アイテム情報.
	/// </summary>
	public class ItemInfo {
		//! シリアルNo.
		private CryptInt f_serialNo = new CryptInt( 0 );
		//! ID.
		private CryptInt f_ID = new CryptInt( 0 );
		//! 調べるイベントID.
		private CryptInt f_lookAtScriptID = new CryptInt( 0 );
		//! 入手時イベントID.
		private CryptInt f_afterObtainScripID = new CryptInt( 0 );
		//! 使用時イベントID.
		private CryptInt f_afterUseScriptID = new CryptInt( 0 );
		//! 名前.
		private CryptString f_name = new CryptString( string.Empty );
		//! 説明.
		private CryptString f_description = new CryptString( string.Empty );
		//! プレハブ名.
		private CryptString f_prefabName = new CryptString( string.Empty );
		//! スプライト名.
		private CryptString f_spriteName = new CryptString( string.Empty );
		//! 名前２.
		private CryptString f_name2 = new CryptString( string.Empty );
		//! 説明２.
		private CryptString f_description2 = new CryptString( string.Empty );
		//! プレハブ名２.
		private CryptString f_prefabName2 = new CryptString( string.Empty );
		//! スプライト名２.
		private CryptString f_spriteName2 = new CryptString( string.Empty );
		//! カテゴリ
		private CryptInt f_category = new CryptInt( 0 );
		//! 複数所持可能.
		private CryptBool f_haveMany = new CryptBool( false );
		//! 使い切りフラグ.
		private CryptBool f_discarded = new CryptBool( false );
		//! 消滅条件.
		private CryptInt f_discardedCondtion = new CryptInt( 0 );
		//! 調合フラグ.
		private CryptBool f_synthesizable = new CryptBool( false );
		//! 個数.
		private CryptInt f_num = new CryptInt( 0 );
		//! 最大所持数.
		private CryptInt f_maxNum = new CryptInt( 0 );
		//! デバッグモード時のソートNo.
		private CryptInt f_sortNoForDebugMode = new CryptInt( 0 );
		//! テキスト色.
		//	Text.cs ColorInfo参照.
		private CryptInt f_colorNo = new CryptInt( 0 );
		//! デバッグモード時に表示する.
		private CryptBool f_visibleInDebugMode = new CryptBool( false );

		/// <summary>
		/// シリアルNo.
		/// </summary>
		/// <value>シリアルNo.</value>
		public int				 serialNo { get { return f_serialNo.value; } set { f_serialNo.value = value; } }
		/// <summary>
		/// ID.
		/// </summary>
		/// <value>ID.</value>
		public int				 ID { get { return f_ID.value; } set { f_ID.value = value; } }
		/// <summary>
		/// 調べるイベントID.
		/// </summary>
		/// <value>The look at script I.</value>
		public int				 lookAtScriptID { get { return f_lookAtScriptID.value; } set { f_lookAtScriptID.value = value; } }
		/// <summary>
		/// 入手時イベントID.
		/// </summary>
		/// <value>The after obtain scrip I.</value>
		public int				 afterObtainScripID { get { return f_afterObtainScripID.value; } set { f_afterObtainScripID.value = value; } }
		/// <summary>
		/// 使用時イベントID.
		/// </summary>
		/// <value>The after use scrip I.</value>
		public int				 afterUseScripID { get { return f_afterUseScriptID.value; } set { f_afterUseScriptID.value = value; } }
		/// <summary>
		/// 名前.
		/// </summary>
		/// <value>名前.</value>
		public string			 name { get { return f_name.value; } set { f_name.value = value; } }
		/// <summary>
		/// 説明.
		/// </summary>
		/// <value>説明.</value>
		public string			 description { get { return f_description.value; } set { f_description.value = value; } }
		/// <summary>
		/// プレハブ名.
		/// </summary>
		/// <value>プレハブ名.</value>
		public string			 prefabName { get { return f_prefabName.value; } set { f_prefabName.value = value; } }
		/// <summary>
		/// スプライト名.
		/// </summary>
		/// <value>スプライト名.</value>
		public string			 spriteName { get { return f_spriteName.value; } set { f_spriteName.value = value; } }
		/// <summary>
		/// 名前２.
		/// </summary>
		/// <value>名前２.</value>
		public string			 name2 { get { return f_name2.value; } set { f_name2.value = value; } }
		/// <summary>
		/// 説明２.
		/// </summary>
		/// <value>記述２.</value>
		public string			 description2 { get { return f_description2.value; } set { f_description2.value = value; } }
		/// <summary>
		/// プレハブ名２.
		/// </summary>
		/// <value>プレハブ名２.</value>
		public string			 prefabName2 { get { return f_prefabName2.value; } set { f_prefabName2.value = value; } }
		/// <summary>
		/// スプライト名２.
		/// </summary>
		/// <value>スプライト名２.</value>
		public string			 spriteName2 { get { return f_spriteName2.value; } set { f_spriteName2.value = value; } }
		/// <summary>
		/// カテゴリ.
		/// </summary>
		/// <value>カテゴリ.</value>
		public Item.Category	 category { get { return (Item.Category)f_category.value; } set { f_category.value = (int)value; } }
		/// <summary>
		/// 複数所持可能かどうか.
		/// </summary>
		/// <value>true:所持可能/false:一度のみ所持.</value>
		public bool				 haveMany { get { return f_haveMany.value; } set { f_haveMany.value = value; } }
		/// <summary>
		/// 使用により消滅するかどうか.
		/// </summary>
		/// <value>true:消滅する/false:消滅しない.</value>
		public bool				 discarded { get { return f_discarded.value; } set { f_discarded.value = value; } }
		/// <summary>
		/// 消滅条件.
		/// </summary>
		/// <value>The discarded condtion.</value>
		public int				 discardedCondtion { get { return f_discardedCondtion.value; } set { f_discardedCondtion.value = value; } }
		/// <summary>
		/// 調合が可能かどうか.
		/// </summary>
		/// <value>true:可/false:否.</value>
		public bool				 synthesizable { get { return f_synthesizable.value; } set { f_synthesizable.value = value; } }
		/// <summary>
		/// 個数.
		/// </summary>
		/// <value>個数.</value>
		public int				 num { get { return f_num.value; } set { f_num.value = value; } }
		/// <summary>
		/// 最大所持数.
		/// </summary>
		/// <value>最大所持数.</value>
		public int				 maxNum { get { return f_maxNum.value; } set { f_maxNum.value = value; } }
		/// <summary>
		/// デバッグモード時のソートNo.
		/// </summary>
		/// <value>ソートNo.</value>
		public int				 sortNoForDebugMode { get { return f_sortNoForDebugMode.value; } set { f_sortNoForDebugMode.value = value; } }
		/// <summary>
		/// 色No.
		/// </summary>
		/// <value>色No.</value>
		public int				 colorNo { get { return f_colorNo.value; } set { f_colorNo.value = value; } }
		/// <summary>
		/// デバッグモード時に表示するかどうか.
		/// </summary>
		/// <value>The visible in debug mode.</value>
		public bool				 visibleInDebugMode { get { return f_visibleInDebugMode.value; } set { f_visibleInDebugMode.value = value; } }
	};
};
