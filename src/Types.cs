//! @file Types.cs
//! @brief 各種型定義
//! @date 2013/07/31

namespace Evlelia
{
	//! 各種型定義
	public class Types
	{
		/// <summary>
		/// All three share -1, so a value alone cannot tell unset, unused and error apart.
		/// </summary>
		public const int UNSET = -1;						//!< 未設定
		public const int UNUSE = -1;						//!< 未使用
		public const int ERROR = -1;						//!< エラー
	}
}
