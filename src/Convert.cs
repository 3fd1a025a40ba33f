/*
 * Static helpers that turn byte ranges into an int, UTF-8 text or hex, parse hex back into bytes,
 * and build a Color from 0 to 255 channel values.
 */
using System;
using System.Text;
using UnityEngine;

namespace Evlelia
{
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	/// <summary>
	///  変換クラス。
	/// </summary>
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	public class Convert
	{
		#region <<CONVERT>>
		//!--------------------------------------------------------
		/// <summary>
		/// バイト配列をintに変換
		/// </summary>
		//!--------------------------------------------------------
		public static int ByteToInt(byte[] data, int index, int max)
		{
			byte[] ret = new byte[max];
			for (int i = 0; i < ret.Length; ++i)
			{
				ret[i] = data[index + i];
			}
			// BitConverter reads the first four bytes of the copy in the platform's byte order, so
			// max must be at least 4, and any extra bytes are ignored.
			return BitConverter.ToInt32(ret, 0);
		}

		//!--------------------------------------------------------
		///  バイト配列を文字列に変換。
		//!--------------------------------------------------------
		public static string ByteToString(byte[] data, int index, int max)
		{
			byte[] ret = new byte[max];
			for (int i = 0; i < ret.Length; ++i)
			{
				ret[i] = data[index + i];
			}

			return Encoding.UTF8.GetString(ret);
		}

		//!--------------------------------------------------------
		///  バイト配列を16進文字列に変換。
		//!-------------------------------------------------------
		public static string ByteToHex(byte[] data)
		{
			// BitConverter.ToString yields "0A-1B"; removing the dashes gives "0A1B".
			return BitConverter.ToString(data).Replace("-", string.Empty);
		}

		//!--------------------------------------------------------
		///  16進文字列をバイト配列に変換。
		//!-------------------------------------------------------
		public static byte[] HexToByte(string hex)
		{
			// Two characters make one byte, and an odd trailing character is dropped, so "0A1B"
			// yields {0x0A, 0x1B}.
			byte[] ret = new byte[hex.Length / 2];
			int index = 0;
			for (int i = 0; i < ret.Length; i++)
			{
				ret[i] = System.Convert.ToByte(hex.Substring(index, 2), 16);
				index += 2;
			}

			return ret;
		}

		//!--------------------------------------------------------
		///  RGBから色を生成です。
		//!-------------------------------------------------------
		public static Color ToColor(int r, int g, int b, int a = 0xFF)
		{
			// Each channel is masked to 0..255 and scaled to 0..1, so 255 gives 1.0 and 128 gives
			// about 0.502.
			return new Color(
				((r & 0xFF) * (1 / 255f)),
				((g & 0xFF) * (1 / 255f)),
				((b & 0xFF) * (1 / 255f)),
				((a & 0xFF) * (1 / 255f))
			);
		}

		#endregion CONVERT
	}
}
