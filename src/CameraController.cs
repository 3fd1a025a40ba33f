/*
 * Positions a Unity camera on a circle around a look-at point. It is driven by one shared Param
 * instance that holds the distance, angle, absolute height, field of view, up vector and the point
 * itself. Every Set method writes into f_param and calls UpdateParam at once, and OnUpdate calls
 * UpdateParam again each frame, so the camera keeps reflecting the latest values and follows the
 * reference object when one is held. Move and the MoveX methods either apply values immediately
 * when time is zero or less, or hand each property to the Tween system, whose string-named
 * handlers deliver the interpolated values. Store copies f_param into a second Param so that
 * Restore can later move the camera back to it.
 */
using UnityEngine;

namespace Evlelia
{
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	/// <summary>
	///  カメラ管理クラス。
	/// </summary>
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	[System.Serializable]
	public class CameraController : Task
	{
		#region <<共通データ>>

		//-------------------------------------------------------
		/// <summary>
		/// カメラ制御用パラメータデータ
		/// </summary>
		//-------------------------------------------------------
		[System.Serializable]
		public class Param
		{
			/// <summary>
			///  距離
			/// </summary>
			public float f_distance;

			/// <summary>
			///  角度
			/// </summary>
			public float f_angle;

			/// <summary>
			///  高さ
			/// </summary>
			public float f_height;

			/// <summary>
			///  注視対象座標
			/// </summary>
			public Vector3 f_targetPoint = Vector3.zero;

			/// <summary>
			///  視野角
			/// </summary>
			public float f_fieldOfView = 20.0f;

			/// <summary>
			///  天地角
			/// </summary>
			public Vector3 f_upDirection = Vector3.up;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public Param()
			{
			}

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public Param(Vector3 targetPoint, float distance, float angle, float height, float fieldOfView, Vector3 upDirection)
			{
				// Writes the fields directly instead of going through the properties, so the
				// fieldOfView clamp is not applied here; passing 0 for fieldOfView keeps a field
				// of view of 0.
				f_targetPoint	= targetPoint;
				f_distance		= distance;
				f_angle			= angle;
				f_height		= height;
				f_fieldOfView	= fieldOfView;
				f_upDirection	= upDirection;
			}

			/// <summary>
			///  注視対象座標
			/// </summary>
			public Vector3 targetPoint
			{
				get { return f_targetPoint; }
				// Overwrites the components of the existing field in place. Because Vector3 is a
				// struct, the getter gives callers a copy, so changing a returned vector never
				// moves the camera.
				set { f_targetPoint.Set(value.x, value.y, value.z); }
			}

			/// <summary>
			///  距離
			/// </summary>
			public float distance
			{
				get { return f_distance; }
				set { f_distance = value; }
			}

			/// <summary>
			///  角度
			/// </summary>
			public float angle
			{
				get { return f_angle; }
				set { f_angle = value; }
			}

			/// <summary>
			///  高さ
			/// </summary>
			public float height
			{
				get { return f_height; }
				set { f_height = value; }
			}

			/// <summary>
			///  視野角
			/// </summary>
			public float fieldOfView
			{
				get { return f_fieldOfView; }
				// Keeps the value in the range 1 to 179: 0 becomes 1 and 200 becomes 179. Only
				// writes made through this property are clamped.
				set { f_fieldOfView = Mathf.Clamp(value, 1.0f, 179.0f); }
			}

			/// <summary>
			///  天地角
			/// </summary>
			public Vector3 upDirection
			{
				get { return f_upDirection; }
				set { f_upDirection = value; }
			}
		}

		// パラメーター制御リスト
		public Param		f_param			= new Param();
		/// <summary>
		/// Snapshot that Store fills and Restore reads. Until Store runs it holds the Param
		/// defaults: zero distance, angle and height, a field of view of 20, Vector3.up as the up
		/// vector and a zero target point.
		/// </summary>
		Param				f_storedParam	= new Param();

		//!--------------------------------------------------------
		/// <summary>
		///  対象カメラ
		/// </summary>
		//!-------------------------------------------------------
		Camera				f_targetCamera;

		//!--------------------------------------------------------
		/// <summary>
		///  カメラの注視点の基準になるオブジェクト
		/// </summary>
		//!-------------------------------------------------------
		GameObject			f_targetObject;

		//!--------------------------------------------------------
		/// <summary>
		///  パラメーター情報
		/// </summary>
		//!-------------------------------------------------------
		bool				f_targetPointMoved;
		bool				f_distanceMoved;
		bool				f_angleMoved;
		bool				f_heightMoved;
		bool				f_fieldOfViewMoved;
		bool				f_upDirectionMoved;

		#endregion

		#region <<AiTask Member Func>>

		//!--------------------------------------------------------
		///  初期化。
		//!-------------------------------------------------------
		public override void OnAwake()
		{
			// Starts from a known pose before the first UpdateParam call.
			ResetParam();
		}

		//!--------------------------------------------------------
		///  更新。
		//!-------------------------------------------------------
		public override void OnUpdate()
		{
			// Runs every frame, so tweened values and a moving reference object take effect even
			// when no setter was called.
			base.OnUpdate();
			UpdateParam();
		}

		#endregion	// AiTask Member Func

		#region <<Business Function>>
		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 更新処理
		/// </summary>
		//!-------------------------------------------------------
		protected virtual void UpdateParam()
		{
			// Without a target camera nothing is computed, so every setter and Move call only
			// records values until a camera is held.
			if (f_targetCamera != null)
			{
				// Mathf.Cos and Mathf.Sin take radians, while f_param.angle is kept in degrees.
				float angle = f_param.angle * Mathf.Deg2Rad;						// 角度値をラジアンに変換

				Vector3 targetPoint = f_param.targetPoint;

				// With a reference object, f_param.targetPoint acts as an offset from that
				// object's position; without one it is an absolute world point.
				if (f_targetObject != null)
				{
					targetPoint	 = f_targetObject.transform.position;			// カメラの注視点の基準となる				
					targetPoint	+= f_param.targetPoint;							// 注視点
				}

				// Applied on every update, not only when the field of view changes.
				f_targetCamera.SetFieldOfView(f_param.fieldOfView);
				// The camera orbits in the XZ plane. Its x and z lie distance away from the
				// look-at point at the given angle, while y is f_param.height as an absolute world
				// height that does not follow targetPoint.y. With the reset values (zero target,
				// distance 1, angle 270, height 1), cos 270° is 0 and sin 270° is -1, so the
				// camera sits at about (0, 1, -1).
				f_targetCamera.SetPosition(targetPoint.x + Mathf.Cos(angle) * f_param.distance, f_param.height, targetPoint.z + Mathf.Sin(angle) * f_param.distance);	// カメラの位置を設定
				// Called after the position is set, so the rotation is worked out from the new
				// position; the up vector decides the roll.
				f_targetCamera.LookAt(targetPoint, f_param.upDirection);												// カメラの注視点を設定
			}
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// リセットパラメータ
		/// </summary>
		//!-------------------------------------------------------
		protected virtual void ResetParam()
		{
			// These writes go through the properties, so the fieldOfView clamp applies. An angle
			// of 270 degrees places the camera on the negative z side of the look-at point.
			f_param.targetPoint = Vector3.zero;
			f_param.distance	= 1.0f;
			f_param.angle		= 270.0f;
			f_param.height		= 1.0f;
			f_param.fieldOfView	= 20.0f;
			f_param.upDirection = Vector3.up;
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 目的地設定
		/// </summary>
		//!-------------------------------------------------------
		public void SetTargetPoint(float x, float y, float z)
		{
			// Builds the vector and passes it to the Vector3 overload, which also refreshes the
			// camera.
			SetTargetPoint(new Vector3(x, y, z));
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 目的地設定
		/// </summary>
		//!-------------------------------------------------------
		public void SetTargetPoint(Vector3 targetPoint)
		{
			// Each setter applies its change straight away through UpdateParam, so the camera
			// moves within the same call rather than on the next frame. When no camera is held,
			// the value is only stored.
			f_param.targetPoint = targetPoint;

			UpdateParam();
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 目的地取得
		/// </summary>
		//!-------------------------------------------------------
		public Vector3 GetTargetPoint()
		{
			// Returns the stored offset or world point, not the final look-at point, which also
			// adds the reference object's position when one is held.
			return f_param.targetPoint;
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 距離を設定
		/// </summary>
		//!-------------------------------------------------------
		public void SetDistance(float distance)
		{
			f_param.distance = distance;

			UpdateParam();
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 距離を取得
		/// </summary>
		//!-------------------------------------------------------
		public float GetDistance()
		{
			return f_param.distance;
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 角度を設定
		/// </summary>
		//!-------------------------------------------------------
		public void SetAngle(float angle)
		{
			f_param.angle = angle;

			UpdateParam();
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 角度を取得
		/// </summary>
		//!-------------------------------------------------------
		public float GetAngle()
		{
			return f_param.angle;
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 高さを設定
		/// </summary>
		//!-------------------------------------------------------
		public void SetHeight(float height)
		{
			f_param.height = height;

			UpdateParam();
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 高さを取得
		/// </summary>
		//!-------------------------------------------------------
		public float GetHeight()
		{
			return f_param.height;
		}	
	
		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 視野角を設定
		/// </summary>
		//!-------------------------------------------------------
		public void SetFieldOfView(float fieldOfView)
		{
			f_param.fieldOfView = fieldOfView;

			UpdateParam();
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 視野角を取得
		/// </summary>
		//!-------------------------------------------------------
		public float GetFieldOfView()
		{
			return f_param.fieldOfView;
		}	

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 上方向を設定
		/// </summary>
		//!-------------------------------------------------------
		public void SetUpDirection(Vector3 upDirection)
		{
			f_param.upDirection = upDirection;

			UpdateParam();
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 上方向を取得
		/// </summary>
		//!-------------------------------------------------------
		public Vector3 GetUpDirection()
		{
			return f_param.upDirection;
		}		

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 設定を保存する
		/// </summary>
		//!-------------------------------------------------------
		public virtual void Store()
		{
			// Copies each value through the properties. Since Vector3 is a struct, the snapshot
			// gets its own vectors, so later changes to f_param do not alter it; the stored field
			// of view is clamped on the way in.
			f_storedParam.targetPoint	= f_param.targetPoint;
			f_storedParam.distance		= f_param.distance;
			f_storedParam.angle			= f_param.angle;
			f_storedParam.height		= f_param.height;
			f_storedParam.fieldOfView	= f_param.fieldOfView;
			f_storedParam.upDirection	= f_param.upDirection;
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 設定を復元する
		/// </summary>
		//!-------------------------------------------------------
		public virtual void Restore(Mathf.InterpolationMode mode, int time)
		{
			// Goes through Move, so a time of zero or less snaps back at once and a positive time
			// tweens every property back over that time with the given mode.
			Move(f_storedParam.targetPoint, f_storedParam.distance, f_storedParam.angle, f_storedParam.height, f_storedParam.fieldOfView, f_storedParam.upDirection, mode, time);
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 指定パラメータまで移動（time が 0 の時は instant）。
		/// </summary>
		//!-------------------------------------------------------
		public void Move(Vector3 targetPoint, float distance, float angle, float height, float fieldOfView, Vector3 upDirection, Mathf.InterpolationMode mode, int time)
		{
			// A zero or negative time writes all six values first and then calls UpdateParam once,
			// rather than once per property as the separate MoveX calls would.
			if (time <= 0)
			{
				f_param.targetPoint	= targetPoint;
				f_param.distance	= distance;
				f_param.angle		= angle;
				f_param.height		= height;
				f_param.fieldOfView	= fieldOfView;
				f_param.upDirection = upDirection;

				UpdateParam();
			}
			else
			{
				// Starts six independent tweens with the same mode and time, each with the default
				// loop type and no delay.
				MoveTargetPoint(targetPoint, mode, time);
				MoveDistance(distance, mode, time);
				MoveAngle(angle, mode, time);
				MoveHeight(height, mode, time);
				MoveFieldOfView(fieldOfView, mode, time);
				MoveUpDirection(upDirection, mode, time);
			}
		}

		#endregion	// Business Function

		#region <<Move Function>>

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 移動イベントの種類。
		/// </summary>
		//!-------------------------------------------------------
		public enum MoveEventType
		{
			/// <summary>
			/// Passed to the shared start and complete handlers so they can tell which property's
			/// tween began or finished.
			/// </summary>
			TargetPoint,
			Distance,
			Angle,
			Height,
			FieldOfView,
			UpDirection,
		};

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 注視点移動（time が 0 の時は instant）。
		/// </summary>
		//!-------------------------------------------------------
		public void MoveTargetPoint(Vector3 targetPoint, Mathf.InterpolationMode mode, int time, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0)
		{
			// Same split as Move: a zero or negative time goes through the setter and applies at
			// once.
			if (time <= 0)
			{
				SetTargetPoint(targetPoint);
			}
			else
			{
				// A fresh TweenInfo for each call carries the requested value, the current f_param
				// value, the timing options and the handler names.
				Tween.TweenInfo tweenInfo = new Tween.TweenInfo();
				// Handler names are passed as strings and must match the receiving method names
				// exactly. The update handler is specific to this property, while the start and
				// complete handlers are shared and told apart by the MoveEventType argument.
				tweenInfo.SetParamOfValueTo(targetPoint, f_param.targetPoint, time, mode, loopType, delay,
					"OnTweenEventStart", MoveEventType.TargetPoint, "OnTweenTargetPointEventUpdate", this.gameObject,
					"OnTweenEventComplete", MoveEventType.TargetPoint
				);
				// Plays the tween on this component's game object, the same object named in the
				// info next to the update handler.
				Tween.PlayValueTo(this.gameObject, tweenInfo);
			}
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 距離移動（time が 0 の時は instant）。
		/// </summary>
		//!-------------------------------------------------------
		public void MoveDistance(float distance, Mathf.InterpolationMode mode, int time, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0)
		{
			if (time <= 0)
			{
				SetDistance(distance);
			}
			else
			{
				Tween.TweenInfo tweenInfo = new Tween.TweenInfo();
				// Same pattern as MoveTargetPoint, here with the float distance and its current
				// value; the update handler name is specific to distance.
				tweenInfo.SetParamOfValueTo(distance, f_param.distance, time, mode, loopType, delay,
					"OnTweenEventStart", MoveEventType.Distance, "OnTweenDistanceEventUpdate", this.gameObject,
					"OnTweenEventComplete", MoveEventType.Distance
				);
				Tween.PlayValueTo(this.gameObject, tweenInfo);
			}
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 角度移動（time が 0 の時は instant）。
		/// </summary>
		//!-------------------------------------------------------
		public void MoveAngle(float angle, Mathf.InterpolationMode mode, int time, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0)
		{
			if (time <= 0)
			{
				SetAngle(angle);
			}
			else
			{
				Tween.TweenInfo tweenInfo = new Tween.TweenInfo();
				// The angle is passed as a plain float in degrees and is not wrapped here, so
				// values such as 350 and 10 are handed over exactly as given.
				tweenInfo.SetParamOfValueTo(angle, f_param.angle, time, mode, loopType, delay,
					"OnTweenEventStart", MoveEventType.Angle, "OnTweenAngleEventUpdate", this.gameObject,
					"OnTweenEventComplete", MoveEventType.Angle
				);
				Tween.PlayValueTo(this.gameObject, tweenInfo);
			}
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 高さ移動（time が 0 の時は instant）。
		/// </summary>
		//!-------------------------------------------------------
		public void MoveHeight(float height, Mathf.InterpolationMode mode, int time, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0)
		{
			if (time <= 0)
			{
				SetHeight(height);
			}
			else
			{
				Tween.TweenInfo tweenInfo = new Tween.TweenInfo();
				// Height is the absolute camera y that UpdateParam uses, so tweening it raises or
				// lowers the camera whatever the look-at point is.
				tweenInfo.SetParamOfValueTo(height, f_param.height, time, mode, loopType, delay,
					"OnTweenEventStart", MoveEventType.Height, "OnTweenHeightEventUpdate", this.gameObject,
					"OnTweenEventComplete", MoveEventType.Height
				);
				Tween.PlayValueTo(this.gameObject, tweenInfo);
			}
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 視野角移動（time が 0 の時は instant）。
		/// </summary>
		//!-------------------------------------------------------
		public void MoveFieldOfView(float fieldOfView, Mathf.InterpolationMode mode, int time, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0)
		{
			if (time <= 0)
			{
				// Goes through SetFieldOfView and so through the clamp on the Param property.
				SetFieldOfView(fieldOfView);
			}
			else
			{
				Tween.TweenInfo tweenInfo = new Tween.TweenInfo();
				tweenInfo.SetParamOfValueTo(fieldOfView, f_param.fieldOfView, time, mode, loopType, delay,	
					"OnTweenEventStart", MoveEventType.FieldOfView, "OnTweenFieldOfViewEventUpdate", this.gameObject,
					"OnTweenEventComplete", MoveEventType.FieldOfView
				);
				Tween.PlayValueTo(this.gameObject, tweenInfo);
			}
		}

		//!-------------------------------------------------------
		/// 
		//!-------------------------------------------------------
		/// <summary>
		/// 上方向移動（time が 0 の時は instant）。
		/// </summary>
		//!-------------------------------------------------------
		public void MoveUpDirection(Vector3 upDirection, Mathf.InterpolationMode mode, int time, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0)
		{
			if (time <= 0)
			{
				SetUpDirection(upDirection);
			}
			else
			{
				Tween.TweenInfo tweenInfo = new Tween.TweenInfo();
				// UpdateParam uses the up vector in LookAt, so tweening it changes the camera's
				// roll over time.
				tweenInfo.SetParamOfValueTo(upDirection, f_param.upDirection, time, mode, loopType, delay,	
					"OnTweenEventStart", MoveEventType.UpDirection, "OnTweenUpDirectionEventUpdate", this.gameObject,
					"OnTweenEventComplete", MoveEventType.UpDirection
				);
				Tween.PlayValueTo(this.gameObject, tweenInfo);
			}
		}

		#endregion	// Move Function
	}
}
