using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// RPGスクリプトの管理クラス
/// </summary>
namespace Evlelia
{
	public partial class RpgScript : Object
	{
		//-------------------------------------------
		// メンバ関数とメンバ変数
		//-------------------------------------------

		public RpgScript ()
		{
		}

		// システムデータ用のリスト
		private List<Data> f_dataList = new List<Data>();
		
		// テキスト用のリスト
		private List<Text> f_textList = new List<Text>();
		
		// ラベル用の辞書
		private Dictionary<int, int> f_labelDictionary = new Dictionary<int, int>();

		// （レイヤー）ID
		private int f_ID = -1;

		// ファイル名
		private string f_fileName = string.Empty;
	} // Evlelia.RpgScript
} // namespace Evlelia
