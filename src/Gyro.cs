/*
 * Static wrappers over Unity's gyroscope and accelerometer input that remap the device x and y
 * axes by a quarter turn. Plain acceleration is also smoothed by a low-pass filter whose state
 * lives in f_acceleration. Enable and Disable switch the gyro on or off and reset that filter.
 */
using UnityEngine;

namespace Evlelia
{
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	/// <summary>
	///  ジャイロセンサー制御クラス。
	/// </summary>
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	public class Gyro
	{
		#region <<SUPPORT>>

		// フィルタ済み加速度
		private static Vector3 f_acceleration = new Vector3();

		#endregion SUPPORT

		#region <<BASIC FUNCTION>>

		//!--------------------------------------------------------
		///  使用できるかどうか。
		//!-------------------------------------------------------
		public static bool IsSupported()
		{
			return SystemInfo.supportsGyroscope;
		}

		//!--------------------------------------------------------
		///  有効化。
		//!-------------------------------------------------------
		public static void Enable()
		{
			UnityEngine.Input.gyro.enabled = true;
			// Resetting the filter makes the next GetAcceleration call start smoothing from zero.
			f_acceleration = Vector3.zero;
		}

		//!--------------------------------------------------------
		///  無効化。
		//!-------------------------------------------------------
		public static void Disable()
		{
			UnityEngine.Input.gyro.enabled = false;
			f_acceleration = Vector3.zero;
		}
		#endregion

		#region <<DATA CONTROLL>>

		//!--------------------------------------------------------
		///  加速度データを取得。
		//!-------------------------------------------------------
		/// <param name="kFilteringFactor">フィルタ</param>
		public static Vector3 GetAcceleration(float kFilteringFactor = 0.1f)
		{
			// Axes are swapped so that x = -acceleration.y and y = acceleration.x, the same
			// quarter turn the gyro methods below apply.
			Vector3 tempAcceleration = Vector3.zero;
			tempAcceleration.x = -UnityEngine.Input.acceleration.y;
			tempAcceleration.y = UnityEngine.Input.acceleration.x;
			tempAcceleration.z = UnityEngine.Input.acceleration.z;
			
			// Exponential smoothing: each call moves the stored value by the fraction
			// kFilteringFactor toward the raw reading. With k = 0.1, a stored 0 and a steady raw
			// 1, successive calls give 0.1, 0.19 and 0.271, so the filter advances per call, not
			// per unit of time.
			f_acceleration.x = (tempAcceleration.x * kFilteringFactor) + (f_acceleration.x * (1.0f - kFilteringFactor));
			f_acceleration.y = (tempAcceleration.y * kFilteringFactor) + (f_acceleration.y * (1.0f - kFilteringFactor));
			f_acceleration.z = (tempAcceleration.z * kFilteringFactor) + (f_acceleration.z * (1.0f - kFilteringFactor));
			
			return f_acceleration;
		}

		//!--------------------------------------------------------
		///  ユーザが加えた加速度データを取得。
		//!-------------------------------------------------------
		public static Vector3 GetUserAcceleration()
		{
			// 値は-1～1
			Vector3 val = Vector3.zero;
			// A 90 degree rotation: cos 90° is nearly 0 and sin 90° is 1, so x comes out as about
			// -userAcceleration.y and y as userAcceleration.x, and float rounding leaves a tiny
			// share of the other axis.
			val.x = (UnityEngine.Input.gyro.userAcceleration.x * Mathf.Cos(90.0f * Mathf.Deg2Rad)) - (UnityEngine.Input.gyro.userAcceleration.y * Mathf.Sin(90.0f * Mathf.Deg2Rad));
			val.y = (UnityEngine.Input.gyro.userAcceleration.x * Mathf.Sin(90.0f * Mathf.Deg2Rad)) + (UnityEngine.Input.gyro.userAcceleration.y * Mathf.Cos(90.0f * Mathf.Deg2Rad));
			val.z = UnityEngine.Input.gyro.userAcceleration.z;
			return val;
		}

		//!--------------------------------------------------------
		///  角速度データを取得。
		//!-------------------------------------------------------
		public static Vector3 GetRotation()
		{
			// 値は-8～8付近
			Vector3 val = Vector3.zero;
			// The same quarter turn is applied to the rotation rate, which Unity reports in
			// radians per second.
			val.x = (UnityEngine.Input.gyro.rotationRate.x * Mathf.Cos(90.0f * Mathf.Deg2Rad)) - (UnityEngine.Input.gyro.rotationRate.y * Mathf.Sin(90.0f * Mathf.Deg2Rad));
			val.y = (UnityEngine.Input.gyro.rotationRate.x * Mathf.Sin(90.0f * Mathf.Deg2Rad)) + (UnityEngine.Input.gyro.rotationRate.y * Mathf.Cos(90.0f * Mathf.Deg2Rad));
			val.z = UnityEngine.Input.gyro.rotationRate.z;
			return val;
		}

		//!--------------------------------------------------------
		///  重力データを取得。
		//!-------------------------------------------------------
		public static Vector3 GetGravity()
		{
			// 値は-1～1
			Vector3 val = Vector3.zero;
			// Gravity is copied without the axis remap the other getters use.
			val.x = UnityEngine.Input.gyro.gravity.x;
			val.y = UnityEngine.Input.gyro.gravity.y;
			val.z = UnityEngine.Input.gyro.gravity.z;
			return val;
		}

		//!--------------------------------------------------------
		///  姿勢データを取得。
		//!-------------------------------------------------------
		public static Quaternion GetAttitude()
		{
			return UnityEngine.Input.gyro.attitude;
		}
		#endregion
	}
}
