//! @file SystemConfig.cs
//! @brief システム設定
//! @date 2013/08/30

namespace Evlelia
{
	using UnityEngine;

	//! システム設定
	public class SystemConfig : MonoBehaviour
	{
		//! 内蔵効果音のデフォルトのファイル名
		[System.Serializable]
		public class ButtonSeDefaultFileName
		{
			[SerializeField] public string decided = string.Empty;				// 決定
			public string pressed = string.Empty;				// ボタンを押した時
			public string released = string.Empty;				// ボタンを離した時
			public string doubleClicked = string.Empty;		// ボタンをダブルクリックした時
			public string repeated = string.Empty;				// ボタンを押し続けた時
		}

		//! デバッグログを表示するグループの設定
		[System.Serializable]
		public class EnableDebugLogGroup
		{
			public bool Graphic = true;				// Texture,Image
			public bool Sound = true;				// ES,BGM
			public bool Resource = true;			// リソースリクエスト
			public bool Network = true;				// ネットワーク
			public bool Other = true;				// その他
		}

		/// <summary>
		/// Settings measured in frames depend on this rate: at 30 fps the networkTimeOut of 120
		/// frames is about four seconds.
		/// </summary>
		public int fps = 30;														// フレームレート
		public int buttonRepeatFrame = 15;											// ボタン長押しによる状態遷移時間
		/// <summary>
		/// Has no initializer, so it is 0 unless set in the Unity inspector.
		/// </summary>
		public int layerDefault3D;													// デフォルトの3Dレイヤー番号
		public int layerDefault2D = 8;												// デフォルトの2Dレイヤー番号
		public int layerDefaultLetterBoxMask = 5;									// 上下にあるレターボックスのマスク用のデフォルトのレイヤー番号
		public string fontDefaultFileName = "FontPrefabs/unity_font"; 				// デフォルトのフォントのファイル名
		public string fontSystemFileName = "FontPrefabs/main_font"; 				// システム用のフォントのファイル名
		public string replaceStringToLineBreak;										// 改行文字メモリアドレスに置き換える文字
		public int networkTimeOut = 120;											// ネットワークのタイムアウト時間（単位：フレーム）
		public int resourceLoaderProgressDisplayedTime = 10;						// リソースロード完了時のプログレス表示時間（単位：フレーム）
		public int resourceLoaderProgressDelayHideTime = 10;						// ユーザ操作により待機させた時間（単位：フレーム）
		public int numOfResourceLoaderParallelReadingFiles = 3;    					// リソースロードの同時読み込み数
		/// <summary>
		/// The default 640 by 1136 gives a ratio of 1136 / 640 = 1.775, inside the fixed range of
		/// 1.5 to 1.785 set below.
		/// </summary>
		public Vector2 resolution = new Vector2(640f, 1136f);						// 解像度
		public float displayRatioFixedMin = 1.5f;									// 画面比率が固定される最小値
		public float displayRatioFixedMax = 1.785f;									// 画面比率が固定される最大値
		public Display.AdjustMode displayAdjustMode;								// 表示領域の調整方法
		/// <summary>
		/// Created here so these nested settings are not null by default, before Unity serializes
		/// any values into them.
		/// </summary>
		public ButtonSeDefaultFileName buttonSeDefaultFileName = new ButtonSeDefaultFileName();		// 内蔵効果音のデフォルトのファイル名
		public EnableDebugLogGroup enableDebugLogGroup = new EnableDebugLogGroup(); // デバッググループのログ表示の設定
	}
}
