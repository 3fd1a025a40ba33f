/*
 * Tracks up to f_touchMax touches, one slot per finger ID, on each update while a target camera is
 * set. Every slot is reset to None, then filled from Unity's touches: status, updates held, start
 * and end points, current and previous pixel points, and the same points scaled to camera units
 * around the screen centre. With two or more slots it also tracks a pinch between slots 0 and 1 as
 * the change in their distance. The getters clamp the slot index, and SetTouchMax reallocates all
 * per-slot arrays.
 */
using UnityEngine;

namespace Evlelia
{
public class TouchPanel : InputObject
{
	public enum TouchStatus
	{
		None = 0,
		Began,			//!<	接触開始
		Moved,			//!<	接触している位置から移動
		Stationary,		//!<	接触しているが、移動はなし
		Ended,			//!<	接触が離れた
		Canceled,		//!<	途中で何らかの理由により中断
		Out,			//!<	領域外
	}

	/// <summary>
	/// The default of 1 disables pinch tracking.
	/// </summary>
	private int f_touchMax = 1;
	private TouchStatus[] f_touchStatus = null;
	private Vector2[] f_touchPoints = null;
	private Vector2[] f_lastTouchPoints = null;
	private Vector2[] f_touchBeganPoints = null;
	private Vector2[] f_touchEndedPoints = null;
	private Vector3[] f_touchPositions = null;
	private Vector3[] f_lastTouchPositions = null;
	/// <summary>
	/// 0 on Began, plus one on each Moved or Stationary update, unchanged on Ended and Canceled.
	/// </summary>
	private int[] f_touchTimes;
	private UnityEngine.Camera f_targetCamera = null;
	private bool f_pinching = false;
	private float f_pinchDistance = 0.0f;
	private float f_firstDistance = 0.0f;

public TouchPanel() : base()
{
}

public override void OnAwake()
{
	SetName("TouchPanel");
	InitTouchStatus();
}

public override void OnUpdate()
{
	// Without a target camera nothing updates and all state keeps its last values.
	UnityEngine.Camera camera = f_targetCamera;
	if (camera != null)
	{
		// screenRate times rectPerPixel equals 2 × orthographicSize / Screen.height:
		// orthographicSize 5, rect height 1 and screen height 1000 give 10 × 0.001 = 0.01 units
		// per pixel.
		float screenRate = camera.orthographicSize / (camera.rect.height / 2);
		float rectPerPixel = camera.rect.height / Screen.height;

		for (int i = 0; i < f_touchMax; i++)
		{
			// Cleared each update, so a slot whose finger is gone reads None.
			f_touchStatus[i] = TouchStatus.None;
		}

		if (UnityEngine.Input.touchCount > 0)
		{
			// A slot is filled only by the touch whose fingerId equals its index; fingers with IDs
			// at or above f_touchMax are ignored.
			for (int i = 0; i < f_touchMax; i++)
			{
				int fingerID = -1;
				int no = -1;
				for (int j = 0; j < UnityEngine.Input.touchCount; j++)
				{
					var t = UnityEngine.Input.GetTouch(j);
					if (t.fingerId == i)
					{
						fingerID = t.fingerId;
						no = j;
						break;
					}
				}

				if (fingerID != -1)
				{
					var touch = UnityEngine.Input.GetTouch(no);

					switch (touch.phase)
					{
						case TouchPhase.Began:		f_touchStatus[fingerID] = TouchStatus.Began;		f_touchTimes[fingerID] = 0; break;
						case TouchPhase.Moved:		f_touchStatus[fingerID] = TouchStatus.Moved;		f_touchTimes[fingerID] += 1; break;
						case TouchPhase.Stationary:	f_touchStatus[fingerID] = TouchStatus.Stationary;	f_touchTimes[fingerID] += 1; break;
						case TouchPhase.Ended:		f_touchStatus[fingerID] = TouchStatus.Ended;		break;
						case TouchPhase.Canceled:	f_touchStatus[fingerID] = TouchStatus.Canceled;		break;
					}

					Vector2 position = touch.position;
					if (touch.phase == TouchPhase.Began)
					{
						f_touchBeganPoints[fingerID].Set(position.x, position.y);
					}
					if (touch.phase == TouchPhase.Ended)
					{
						f_touchEndedPoints[fingerID].Set(position.x, position.y);
					}

					// The previous point is saved before it is overwritten, giving a one-update
					// delta.
					f_lastTouchPoints[fingerID].Set(f_touchPoints[fingerID].x, f_touchPoints[fingerID].y);
					f_touchPoints[fingerID].Set(position.x, position.y);

					// Continuing the example, y 750 on a 1000-pixel screen becomes (750 - 500) ×
					// 0.01 = 2.5. Screen.width / 2 is integer division.
					position.x = (position.x - Screen.width / 2) * screenRate * rectPerPixel;
					position.y = (position.y - Screen.height / 2) * screenRate * rectPerPixel;

					f_lastTouchPositions[fingerID].Set(f_touchPositions[fingerID].x, f_touchPositions[fingerID].y,
						f_touchPositions[fingerID].z);
					f_touchPositions[fingerID].Set(position.x, position.y, 0);
				}
			}
		}

		// The first update with slots 0 and 1 both not None records their starting distance and
		// reports 0; later updates report the current distance minus that start; the pinch ends
		// once either slot is None, so Ended and Canceled still count.
		if (f_touchMax > 1)
		{
			if (f_pinching == false)
			{
				if ((f_touchStatus[0] != TouchStatus.None) && (f_touchStatus[1] != TouchStatus.None))
				{
					Vector2 p1 = f_touchPoints[0];
					Vector2 p2 = f_touchPoints[1];
					f_firstDistance = Mathf.CalcDistance(p1.x, p1.y, p2.x, p2.y);
					f_pinching = true;
				}
				f_pinchDistance = 0;
			}
			else
			{
				if ((f_touchStatus[0] == TouchStatus.None) || (f_touchStatus[1] == TouchStatus.None))
				{
					f_pinchDistance = 0;
					f_pinching = false;
				}
				else
				{
					Vector2 p1 = f_touchPoints[0];
					Vector2 p2 = f_touchPoints[1];
					f_pinchDistance = Mathf.CalcDistance(p1.x, p1.y, p2.x, p2.y) - f_firstDistance;
					f_pinching = true;
				}
			}
		}
	}
}

/// <summary>
/// Marks touches still in progress as Canceled; the next update with a camera resets them to None.
/// </summary>
public override void OnResume()
{
	for (int i = 0; i < f_touchMax; i++)
	{
		if ((f_touchStatus[i] != TouchStatus.None) && (f_touchStatus[i] != TouchStatus.Ended))
		{
			f_touchStatus[i] = TouchStatus.Canceled;
		}
	}
}

private void InitTouchStatus()
{
	f_touchStatus = new TouchStatus[f_touchMax];
	f_touchPoints = new Vector2[f_touchMax];
	f_lastTouchPoints = new Vector2[f_touchMax];
	f_touchBeganPoints = new Vector2[f_touchMax];
	f_touchEndedPoints = new Vector2[f_touchMax];
	f_touchPositions = new Vector3[f_touchMax];
	f_lastTouchPositions = new Vector3[f_touchMax];
	f_touchTimes = new int[f_touchMax];

	for (int i = 0; i < f_touchMax; i++)
	{
		f_touchPoints[i] = Vector2.zero;
		f_lastTouchPoints[i] = Vector2.zero;
		f_touchBeganPoints[i] = Vector2.zero;
		f_touchEndedPoints[i] = Vector2.zero;
		f_touchPositions[i] = Vector3.zero;
		f_lastTouchPositions[i] = Vector3.zero;
		f_touchTimes[i] = 0;
	}
}

public void SetTargetCamera(UnityEngine.Camera targetCamera)
{
	f_targetCamera = targetCamera;
}

public UnityEngine.Camera GetTargetCamera()
{
	return f_targetCamera;
}

/// <summary>
/// Out-of-range indices are clamped, as in every getter below: -3 reads slot 0, and 5 with two
/// slots reads slot 1.
/// </summary>
public Vector3 GetTouchPosition(int touchNo = 0)
{
	if (touchNo < 0)
	{
		touchNo = 0;
	}
	else if (touchNo >= f_touchMax)
	{
		touchNo = f_touchMax - 1;
	}

	return f_touchPositions[touchNo];
}

public Vector2 GetTouchPoint(int touchNo = 0)
{
	if (touchNo < 0)
	{
		touchNo = 0;
	}
	else if (touchNo >= f_touchMax)
	{
		touchNo = f_touchMax - 1;
	}

	return f_touchPoints[touchNo];
}

public Vector3 GetLastTouchPosition(int touchNo = 0)
{
	if (touchNo < 0)
	{
		touchNo = 0;
	}
	else if (touchNo >= f_touchMax)
	{
		touchNo = f_touchMax - 1;
	}

	return f_lastTouchPositions[touchNo];
}

public Vector2 GetLastTouchPoint(int touchNo = 0)
{
	if (touchNo < 0)
	{
		touchNo = 0;
	}
	else if (touchNo >= f_touchMax)
	{
		touchNo = f_touchMax - 1;
	}

	return f_lastTouchPoints[touchNo];
}

public int GetTouchTime(int touchNo = 0)
{
	if (touchNo < 0)
	{
		touchNo = 0;
	}
	else if (touchNo >= f_touchMax)
	{
		touchNo = f_touchMax - 1;
	}

	return f_touchTimes[touchNo];
}

public TouchStatus GetTouchStatus(int touchNo = 0)
{
	if (touchNo < 0)
	{
		touchNo = 0;
	}
	else if (touchNo >= f_touchMax)
	{
		touchNo = f_touchMax - 1;
	}

	return f_touchStatus[touchNo];
}

public bool IsPinching()
{
	return f_pinching;
}

public float GetPinchDistance()
{
	return f_pinchDistance;
}

/// <summary>
/// Reallocates and zeroes every per-slot array, so all recorded touches are lost.
/// </summary>
public void SetTouchMax(int touchMax)
{
	f_touchMax = touchMax;
	InitTouchStatus();
}

public int GetTouchMax()
{
	return f_touchMax;
}
}
}
