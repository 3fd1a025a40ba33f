using System.Collections.Generic;

namespace Evlelia {
	/// <summary>
	/// 敵情報.
	/// </summary>
	public class EnemyInfo {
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
		//! 体力.
		private CryptInt f_lifePoint = new CryptInt( 0 );
		//! 攻撃力.
		private CryptInt f_attackPower = new CryptInt( 0 );
		//! 攻撃可能距離.
		private CryptInt f_attackDistance = new CryptInt( 0 );
		//! 毒アタック有効.
		private CryptBool f_havePoison = new CryptBool( false );
		//! 攻撃パラメータ.
		//	追跡発見距離 or 徘徊可能移動距離 or バウンド速度.
		private CryptInt f_attackParam = new CryptInt( 0 );
		//! 武器耐性リスト.
		//	リストに登録された武器は入手した場合に攻撃力が半減する.
		private List< int >	 f_weaponListOfTolerability = new List< int >();
		//! 弱点武器リスト.
		//	リストに登録された武器は入手した場合に攻撃力が２倍になる.
		private List< int >	 f_weaponListOfWeakPoint = new List< int >();
		//! 無効武器リスト.
		//	リストに登録された武器は入手した場合に攻撃力が０になる.
		private List< int >	 f_weaponListOfInvalid = new List< int >();
		//! 再攻撃可能待ち時間.
		//	発見検索移動モード : 何フレーム間隔で攻撃／モード変更要求を出すことができるか.
		//	徘徊モード         : 警戒状態になると攻撃できるが次に攻撃できるまでに何フレーム必要か.
		//	バウンドモード     : 攻撃の後モード変更をするまでに何フレーム必要か.
		private CryptInt f_recoveryTime = new CryptInt( 0 );
		//! 攻撃タイムラグ.
		//	発見検索移動モード : index.
		//		 0	攻撃モードに入ってすぐ攻撃
		//		 1	あらかじめ登録された数のフレーム後に攻撃
		//		 2  パーティ中のプレイヤーが発見できる距離に入ったら警戒モードになりすぐ攻撃
		//		 3  パーティ中のプレイヤーが発見できる距離に入り一定時間経過したら攻撃
		//	警戒状態の徘徊モード
		//		攻撃までに何フレーム必要か.
		private CryptInt f_attackTimeLag = new CryptInt( 0 );
		//! 移動速度.
		private CryptInt f_moveSpeed = new CryptInt( 0 );
		//! ダメージサウンドNo.
		private CryptInt	f_damageSoundNo = new CryptInt( 0 );
		//! やられるサウンドNo.
		private CryptInt	f_deadSoundNo = new CryptInt( 0 );
		//! 咆哮サウンドNo.
		private CryptInt	f_howlSoundNo = new CryptInt( 0 );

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
		/// 名前.
		/// </summary>
		/// <value>名前.</value>
		public string			 name { get { return f_name.value; } set { f_name.value = value; } }
		/// <summary>
		/// 種別.
		/// </summary>
		/// <value>種別.</value>
		public Enemy.Type		 type { get { return (Enemy.Type)f_type.value; } set { f_type.value = (int)value; } }
		/// <summary>
		/// プレハブ名.
		/// </summary>
		/// <value>プレハブ名.</value>
		public string			 prefabName { get { return f_prefabName.value; } set { f_prefabName.value = value; } }
		/// <summary>
		/// 横幅.
		/// </summary>
		/// <value>横幅.</value>
		public int				 w { get { return f_w.value; } set { f_w.value = value; } }
		/// <summary>
		/// 縦幅.
		/// </summary>
		/// <value>縦幅.</value>
		public int				 h { get { return f_h.value; } set { f_h.value = value; } }
		/// <summary>
		/// 高さ.
		/// </summary>
		/// <value>高さ.</value>
		public int				 d { get { return f_d.value; } set { f_d.value = value; } }
		/// <summary>
		/// 体力.
		/// </summary>
		/// <value>体力.</value>
		public int				 lifePoint { get { return f_lifePoint.value; } set { f_lifePoint.value = value; } }
		/// <summary>
		/// 攻撃力.
		/// </summary>
		/// <value>攻撃力.</value>
		public int				 attackPower { get { return f_attackPower.value; } set { f_attackPower.value = value; } }
		/// <summary>
		/// 攻撃可能距離.
		/// </summary>
		/// <value>攻撃可能距離.</value>
		public int				 attackDistance { get { return f_attackDistance.value; } set { f_attackDistance.value = value; } }
		/// <summary>
		/// 毒アタック有効かどうか.
		/// </summary>
		/// <value>true:毒アタック有効/false:毒アタック無効.</value>
		public bool				 havePoison { get { return f_havePoison.value; } set { f_havePoison.value = value; } }
		/// <summary>
		/// 攻撃パラメータ.
		/// </summary>
		/// <value>追跡発見距離 or 徘徊可能移動距離.</value>
		public int				 attackParam { get { return f_attackParam.value; } set { f_attackParam.value = value; } }
		/// <summary>
		/// 武器耐性リスト.
		/// </summary>
		/// <value>The weapon list of tolerability.</value>
		public List< int >		 weaponListOfTolerability { get { return f_weaponListOfTolerability; } }
		/// <summary>
		/// 弱点武器リスト.
		/// </summary>
		/// <value>The weapon list of weak point.</value>
		public List< int >		 weaponListOfWeakPoint { get { return f_weaponListOfWeakPoint; } }
		/// <summary>
		/// 無効武器リスト.
		/// </summary>
		/// <value>The weapon list of invalid.</value>
		public List< int >		 weaponListOfInvalid { get { return f_weaponListOfInvalid; } }
		/// <summary>
		/// 再攻撃可能待ち時間.
		/// </summary>
		/// <value>攻撃間隔.</value>
		public int				 recoveryTime { get { return f_recoveryTime.value; } set { f_recoveryTime.value = value; } }
		/// <summary>
		/// 攻撃タイムラグ.
		/// </summary>
		/// <value>The attack time lag.</value>
		public int				 attackTimeLag { get { return f_attackTimeLag.value; } set { f_attackTimeLag.value = value; } }
		/// <summary>
		/// 移動速度.
		/// </summary>
		/// <value>The move speed.</value>
		public int				 moveSpeed { get { return f_moveSpeed.value; } set { f_moveSpeed.value = value; } }
		/// <summary>
		/// ダメージサウンドNo.
		/// </summary>
		/// <value>The damage sound no.</value>
		public int				 damageSoundNo { get { return f_damageSoundNo.value; } set { f_damageSoundNo.value = value; } }
		/// <summary>
		/// やられるサウンドNo.
		/// </summary>
		/// <value>The dead sound no.</value>
		public int				 deadSoundNo { get { return f_deadSoundNo.value; } set { f_deadSoundNo.value = value; } }
		/// <summary>
		/// 咆哮サウンドNo.
		/// </summary>
		public int				 howlSoundNo { get { return f_howlSoundNo.value; } set { f_howlSoundNo.value = value; } }
	};
};
