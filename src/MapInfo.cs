namespace Evlelia {
	/// <summary>
	/// マップ情報.
	/// </summary>
	public class MapInfo {
		//! シリアルNo.
		private CryptInt f_serialNo = new CryptInt( 0 );
		//! ID.
		private CryptInt f_ID = new CryptInt( 0 );
		//! マップ.
		private CryptInt f_map = new CryptInt( 0 );
		//! 名前.
		private CryptString f_name = new CryptString( string.Empty );
		//! ステージライト色Ｒ.
		private CryptInt f_stageLightColorR = new CryptInt( 0 );
		//! ステージライト色Ｇ.
		private CryptInt f_stageLightColorG = new CryptInt( 0 );
		//! ステージライト色Ｂ.
		private CryptInt f_stageLightColorB = new CryptInt( 0 );
		//! ステージライトα.
		private CryptInt f_stageLightAlpha = new CryptInt( 0 );
		//! ステージライト大きさ.
		private CryptInt f_stageLightSize = new CryptInt( 0 );
		//! BGMNo.
		private CryptInt f_bgmNo = new CryptInt( -1 );
		//! BGM音量.
		private CryptInt f_bgmVolume = new CryptInt( -1 );
		//! 環境SE No.
		private CryptInt f_environmentalSoundNo = new CryptInt( -1 );
		//! 環境SE 音量.
		private CryptInt f_environmentalSoundVolume = new CryptInt( -1 );
		//! 体力回復.
		private CryptBool f_lifeRecovery = new CryptBool( false );
		//! テキスト色.
		private CryptInt f_colorNo = new CryptInt( 0 );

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
		/// マップ.
		/// </summary>
		/// <value>The map.</value>
		public MapView.Map		 map { get { return (MapView.Map)f_map.value; } set { f_map.value = (int)value; } }
		/// <summary>
		/// エリア名.
		/// </summary>
		/// <value>エリア名.</value>
		public string			 name { get { return f_name.value; } set { f_name.value = value; } }
		/// <summary>
		/// ステージライトの色Ｒ値.
		/// </summary>
		/// <value>The stage light color r.</value>
		public int				 stageLightColorR { get { return f_stageLightColorR.value; } set { f_stageLightColorR.value = value; } }
		/// <summary>
		/// ステージライトの色Ｇ値.
		/// </summary>
		/// <value>The stage light color g.</value>
		public int				 stageLightColorG { get { return f_stageLightColorG.value; } set { f_stageLightColorG.value = value; } }
		/// <summary>
		/// ステージライトの色Ｂ値.
		/// </summary>
		/// <value>The stage light color b.</value>
		public int				 stageLightColorB { get { return f_stageLightColorB.value; } set { f_stageLightColorB.value = value; } }
		/// <summary>
		/// ステージライトのα値.
		/// </summary>
		/// <value>The stage light alpha.</value>
		public int				 stageLightAlpha { get { return f_stageLightAlpha.value; } set { f_stageLightAlpha.value = value; } }
		/// <summary>
		/// ステージライトの大きさ.
		/// </summary>
		/// <value>The stage light size.</value>
		public int				 stageLightSize { get { return f_stageLightSize.value; } set { f_stageLightSize.value = value; } }
		/// <summary>
		/// BGMNo..
		/// </summary>
		/// <value>BGMNo..</value>
		public int				 bgmNo { get { return f_bgmNo.value; } set { f_bgmNo.value = value; } }
		/// <summary>
		/// BGM音量.
		/// </summary>
		/// <value>The bgm volume.</value>
		public int				 bgmVolume { get { return f_bgmVolume.value; } set { f_bgmVolume.value = value; } }
		/// <summary>
		/// 環境SE No.
		/// </summary>
		/// <value>The environmental sound no.</value>
		public int				 environmentalSoundNo { get { return f_environmentalSoundNo.value; } set { f_environmentalSoundNo.value = value; } }
		/// <summary>
		/// 環境SE 音量.
		/// </summary>
		/// <value>The environmental sound volume.</value>
		public int				 environmentalSoundVolume { get { return f_environmentalSoundVolume.value; } set { f_environmentalSoundVolume.value = value; } }
		/// <summary>
		/// 体力回復するかどうか.
		/// </summary>
		/// <value>The life recovery.</value>
		public bool				 lifeRecovery { get { return f_lifeRecovery.value; } set { f_lifeRecovery.value = value; } }
		/// <summary>
		/// テキスト色.
		/// </summary>
		/// <value>The color no.</value>
		public int				 colorNo { get { return f_colorNo.value; } set { f_colorNo.value = value; } }
	};
};
