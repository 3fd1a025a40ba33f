/*
 * Static time helpers that convert between DateTime ticks, seconds counted from a local-time
 * epoch, and formatted strings. GetUnixTime and UnixTimeToDateTime both measure against
 * START_TIME, so local times converted one way come back the same way.
 */
using System;

namespace Evlelia
{
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	/// <summary>
	///  時間情報を扱うクラス。
	/// </summary>
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	public class Date
	{
		#region <<INFO>>

		//!--------------------------------------------------------
		/// <summary>
		/// タイムを明示するスタートとなる時間です。
		/// </summary>
		//!-------------------------------------------------------
		private static readonly DateTime START_TIME = new DateTime(1970, 1, 1).ToLocalTime();

		//!--------------------------------------------------------
		///  DateTimeの時間 (実校歴) ＼(^▽^)／
		//!-------------------------------------------------------
		public static long GetTime()
		{
			// Local time in 100-nanosecond ticks since 0001-01-01.
			return DateTime.Now.Ticks;
		}

		//!--------------------------------------------------------
		///  DateTimeの時間をUnix時間(1970/01/01 00:00:00からの経過時間)に変換 ＼(^▽^)／
		//!-------------------------------------------------------
		public static long GetUnixTime(long ticks = -1)
		{
			// -1 means "use the current local time"; a real DateTime tick count is never negative.
			if (ticks == -1)
			{
				ticks = DateTime.Now.Ticks;
			}
			// START_TIME is 1970-01-01 treated as UTC and shifted to local time, so both sides of
			// the subtraction are local. Dividing the 100-nanosecond tick difference by 10,000,000
			// gives whole seconds, truncated toward zero.
			return (ticks - START_TIME.Ticks) / 10000000;
		}

		//!--------------------------------------------------------
		///  Unix時間(1970/01/01 09:00:00からの経過時間)をDateTimeの時間に変換 ＼(^▽^)／
		//!-------------------------------------------------------
		public static DateTime UnixTimeToDateTime(int unixTime)
		{
			return UnixTimeToDateTime((long)unixTime);
		}

		//!--------------------------------------------------------
		///  Unix時間(1970/01/01 09:00:00からの経過時間)をDateTimeの時間に変換 ＼(^▽^)／
		//!-------------------------------------------------------
		public static DateTime  UnixTimeToDateTime(long unixTime)
		{
			// Adds the seconds to the local-time epoch, so the result is a local time.
			return START_TIME.AddSeconds(unixTime);
		}

		//!--------------------------------------------------------
		///  日時を文字列で取得 ＼(^▽^)／
		//!-------------------------------------------------------
		public static string NowTimeToString(string format = "yyyy/MM/dd HH:mm:ss")
		{
			return DateTime.Now.ToString(format);
		}

		//!--------------------------------------------------------
		///  指定日時を文字列を取得。
		/// param unixTime : Unix時間
		//!-------------------------------------------------------
		public static string TimeToString(int unixTime, string format = "yyyy/MM/dd HH:mm:ss")
		{
			return TimeToString((long)unixTime, format);
		}

		//!--------------------------------------------------------
		///  指定日時を文字列を取得。
		/// param unixTime : Unix時間
		//!-------------------------------------------------------
		public static string TimeToString(long unixTime, string format = "yyyy/MM/dd HH:mm:ss")
		{
			return UnixTimeToDateTime(unixTime).ToString(format);
		}

		//!--------------------------------------------------------
		///  日時文字列をUNIX時刻に変換 ＼(^▽^)／
		//!-------------------------------------------------------
		public static long StringToTime(string timeString)
		{
			// Parses using the current culture's rules; a string that cannot be parsed throws
			// FormatException.
			return GetUnixTime(DateTime.Parse(timeString).Ticks);
		}

		//!--------------------------------------------------------
		///  日時Ａと日時Ｂの差分を取得(補正なしの実行時間差) ＼(^▽^)／
		//!-------------------------------------------------------
		public static TimeSpan GetDiffDateTime(DateTime dayTimeA, DateTime dayTimeB)
		{
			return dayTimeA - dayTimeB;
		}

		//!--------------------------------------------------------
		///  日時Ａと日時Ｂの差分を取得(補正なしの実行時間差) ＼(^▽^)／
		//!-------------------------------------------------------
		public static TimeSpan GetDiffDateTime(long dayTimeA, long dayTimeB)
		{
			// Both arguments are read as tick counts, so the difference is in 100-nanosecond
			// units; passing Unix seconds here would give a span ten million times too short.
			return new TimeSpan(dayTimeA - dayTimeB);
		}
		#endregion INFO
	}
}
