using UnityEngine;

namespace Evlelia
{
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	/// <summary>
	///  端末情報を扱うクラス。
	/// </summary>
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	public class Device
	{
		#region <<ENUM>>

		//!--------------------------------------------------------
		///  オペレーティング・システム の種類
		//!-------------------------------------------------------
		public enum OperationSystem
		{
			Unknown = 0,
			Windows,
			Mac,
			Android,
			iOS,
		}

		//!--------------------------------------------------------
		///  バッテリ状態の種類。
		//!-------------------------------------------------------
		public enum BatteryStatus
		{
			Unknown = -1,
			Charging = 0,
			NotCharging = 1,
			Full = 2,
		};
		#endregion ENUM

		#region <<INFO DATA>>

		private static Device.OperationSystem	f_operationSystem;
		private static string					f_modelName = string.Empty;

		#endregion INFO DATA

		#region <<DEVICE>>

		//!--------------------------------------------------------
		///  スピードアップの設定
		//!-------------------------------------------------------
		public static void SetTimeScale(float time)
		{
			Time.timeScale = time;
		}

		//!--------------------------------------------------------
		///  スピードアップの設定を取得
		//!-------------------------------------------------------
		public static float GetTimeScale()
		{
			return Time.timeScale;
		}

		//!--------------------------------------------------------
		///  オペレーティング・システム の種類
		//!-------------------------------------------------------
		public static OperationSystem GetOperationSystem()
		{
			if (f_operationSystem == OperationSystem.Unknown)
			{
				if (SystemInfo.operatingSystem.Contains("Windows"))
				{
					f_operationSystem = OperationSystem.Windows;
				}
				else if (SystemInfo.operatingSystem.Contains("Mac"))
				{
					f_operationSystem = OperationSystem.Mac;
				}
				else if (SystemInfo.operatingSystem.Contains("Android"))
				{
					f_operationSystem = OperationSystem.Android;
				}
				else if (SystemInfo.operatingSystem.Contains("iPhone"))
				{
					f_operationSystem = OperationSystem.iOS;
				}
			}

			return f_operationSystem;
		}
		
		//!--------------------------------------------------------
		///  機種名を取得
		//!-------------------------------------------------------
		public static string GetModelName()
		{
			if (string.IsNullOrEmpty(f_modelName))
			{
				f_modelName = SystemInfo.deviceModel;
			}
			
			return f_modelName;
		}

		//!--------------------------------------------------------
		///  システム言語の取得
		//!-------------------------------------------------------
		public static SystemLanguage GetSystemLanguage()
		{
			return Application.systemLanguage;
		}

		//!--------------------------------------------------------
		///  ネットワーク通信が使用可能か
		//!-------------------------------------------------------
		public static bool IsInternetConnecting()
		{
			return Application.internetReachability == NetworkReachability.NotReachable ? false : true;
		}

		//!--------------------------------------------------------
		///  端末のメモリ容量
		//!-------------------------------------------------------
		public static int GetSystemMemorySize()
		{
			return SystemInfo.systemMemorySize;
		}

		//!--------------------------------------------------------
		///  現在確保されている全Mono関連メモリの量
		//!-------------------------------------------------------
		public static uint GetMonoUsedSize()
		{
			return Profiler.GetMonoUsedSize();
		}

		//!--------------------------------------------------------
		///  ヒープサイズを取得 ※Profilerを利用しているため、不要な場合は取り除いてください
		//!-------------------------------------------------------
		public static uint GetMonoHeapSize()
		{
			return Profiler.GetMonoHeapSize();
		}

		//!--------------------------------------------------------
		///  現在何バイトのメモリが確保されているか ※Profilerを利用しているため、不要な場合は取り除いてください
		//!-------------------------------------------------------
		public static uint GetTotalAllocatedMemory()
		{
			return Profiler.GetTotalAllocatedMemory();
		}
		
		//!--------------------------------------------------------
		///  何バイトのメモリがシステムのために予約されているか ※Profilerを利用しているため、不要な場合は取り除いてください
		//!-------------------------------------------------------
		public static uint GetTotalReservedMemory()
		{
			return Profiler.GetTotalReservedMemory();
		}

		//!--------------------------------------------------------
		///  不要なメモリの開放を要求
		//!-------------------------------------------------------
		public static void StartGarbageCollection()
		{
			System.GC.Collect();
		}

		//!--------------------------------------------------------
		///  アプリケーションの終了
		//!-------------------------------------------------------
		public static void QuitApplication()
		{
			Application.Quit();
		}

		//!--------------------------------------------------------
		///  バッテリー残量の取得。%表示とする
		//!-------------------------------------------------------
		public static int GetBatteryLevel()
		{
			int batteryLevel = 0;

#if UNITY_ANDROID && !UNITY_EDITOR
			using (AndroidJavaClass bc = new AndroidJavaClass("jp.co.evlelia.Battery"))
			{
				batteryLevel = bc.CallStatic<int>("GetBatteryLevel");
			}
#endif	// UNITY_ANDROID && !UNITY_EDITOR

			return batteryLevel;
		}

		//!--------------------------------------------------------
		///  バッテリー状態の取得
		//!-------------------------------------------------------
		public static BatteryStatus GetBatteryStatus()
		{
			BatteryStatus state = BatteryStatus.Unknown;
#if UNITY_ANDROID || UNITY_EDITOR
			int iState = -1;

#if !UNITY_EDITOR
			using (AndroidJavaClass bc = new AndroidJavaClass("jp.co.evlelia.Battery"))
			{
				iState = bc.CallStatic<int>("GetBatteryStatus");
			}
#endif //!UNITY_EDITOR

			switch (iState)
			{
				case -1:
					state = BatteryStatus.Unknown;
					break;
				case 0:
					state = BatteryStatus.Charging;
					break;
				case 1:
					state = BatteryStatus.NotCharging;
					break;
				case 2:
					state = BatteryStatus.Full;
					break;
			}
#endif	// UNITY_ANDROID

			return state;
		}
		#endregion
	}
}
