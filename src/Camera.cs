/*
 * Wraps the engine camera on the same GameObject: each setter and getter reaches it through
 * GetCameraOfUnityEngine, which finds or adds it on first use, so calls made before OnAwake still
 * reach the one camera. SetDefaultSetting picks the projection and the main tag, the culling mask
 * is built by ResetCullingMask and then one SetCullingMask per layer, and moves go through Tween
 * keyed by this GameObject, so a new MovePosition cancels the one before.
 */
using UnityEngine;

namespace Evlelia
{

/// <summary>
/// The game's camera: a component beside the engine's camera that sets it up for 2D or 3D,
/// draws one layer, and moves, turns and aims it.
/// </summary>
public class Camera : Object
{
	public enum TargetMode
	{
		Target2D,
		Target3D,
	}
	
	public enum ClearFlags
	{
		Skybox,
		SolidColor,
		Depth,
		Nothing,
	}
	
	/// <summary>
	/// Cached engine camera; null until the first GetCameraOfUnityEngine call fills it.
	/// </summary>
	private UnityEngine.Camera	f_camera		= null;
	private TargetMode			f_targetMode	= TargetMode.Target2D;
	
	public override void OnAwake()
	{
		base.OnAwake();
		GetCameraOfUnityEngine();
	}
	
	public UnityEngine.Camera GetCameraOfUnityEngine()
	{
		// Looks the component up once and keeps it; a new one is added only when the GameObject
		// has none, so repeated calls never add a second camera.
		if (f_camera == null)
		{
			f_camera = GetComponent<UnityEngine.Camera>();
			if (f_camera == null)
			{
				f_camera = gameObject.AddComponent<UnityEngine.Camera>();
			}
		}
		return f_camera;
	}
	
	/// <summary>
	/// 2D is orthographic, 3D perspective; the main camera is the one that Camera.main finds.
	/// </summary>
	public void SetDefaultSetting(TargetMode targetMode, bool mainCamera)
	{
		UnityEngine.Camera camera = GetCameraOfUnityEngine();
		f_targetMode = targetMode;
		camera.orthographic = (targetMode == TargetMode.Target2D);
		if (mainCamera)
		{
			gameObject.tag = "MainCamera";
		}
		// The camera goes back to its parent's origin with no turn, so any earlier placing is
		// lost.
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
	}
	public TargetMode GetTargetMode()
	{
		return f_targetMode;
	}
	
	// ---- drawing ----
	
	public void ResetCullingMask()
	{
		// A mask of 0 draws no layer until SetCullingMask adds some.
		GetCameraOfUnityEngine().cullingMask = 0;
	}
	/// <summary>
	/// Adds the layer to those the camera draws.
	/// </summary>
	public void SetCullingMask(int layer)
	{
		// Layers accumulate: after layers 3 and 5 the mask is 8 | 32 = 40.
		GetCameraOfUnityEngine().cullingMask |= (1 << layer);
	}
	public int GetCullingMask()
	{
		return GetCameraOfUnityEngine().cullingMask;
	}
	
	public void SetClearFlag(ClearFlags clearFlags)
	{
		// Skybox is the starting value, so ClearFlags.Skybox falls through the switch and still
		// gives CameraClearFlags.Skybox.
		CameraClearFlags flags = CameraClearFlags.Skybox;
		switch (clearFlags)
		{
			case ClearFlags.SolidColor:	flags = CameraClearFlags.SolidColor;	break;
			case ClearFlags.Depth:		flags = CameraClearFlags.Depth;			break;
			case ClearFlags.Nothing:	flags = CameraClearFlags.Nothing;		break;
		}
		GetCameraOfUnityEngine().clearFlags = flags;
	}
	public void SetBackGroundColor(Color color)
	{
		GetCameraOfUnityEngine().backgroundColor = color;
	}
	public void SetNearClipPlane(float near)
	{
		GetCameraOfUnityEngine().nearClipPlane = near;
	}
	public void SetFarClipPlane(float far)
	{
		GetCameraOfUnityEngine().farClipPlane = far;
	}
	public void SetDepth(float depth)
	{
		GetCameraOfUnityEngine().depth = depth;
	}
	public void SetFieldOfView(float fieldOfView)
	{
		GetCameraOfUnityEngine().fieldOfView = fieldOfView;
	}
	public float GetFieldOfView()
	{
		return GetCameraOfUnityEngine().fieldOfView;
	}
	public void SetOrthographicSize(float size)
	{
		GetCameraOfUnityEngine().orthographicSize = size;
	}
	public float GetOrthographicSize()
	{
		return GetCameraOfUnityEngine().orthographicSize;
	}
	
	/// <summary>
	/// The part of the screen drawn, in the pixels of the game's resolution.
	/// </summary>
	public void SetRect(float x, float y, float width, float height)
	{
		// The engine rect is in fractions of the screen; with the fallback 640x1136, SetRect(0,
		// 568, 640, 568) gives (0, 0.5, 1, 0.5), the upper half, as the engine's y counts from the
		// bottom.
		Vector2 resolution = (systemConfig != null) ? systemConfig.resolution : new Vector2(640.0f, 1136.0f);
		GetCameraOfUnityEngine().rect = new Rect(x / resolution.x, y / resolution.y, width / resolution.x, height / resolution.y);
	}
	public Rect GetRect()
	{
		return GetCameraOfUnityEngine().rect;
	}
	
	// ---- placing ----
	
	public void SetPosition(float x, float y, float z)
	{
		transform.localPosition = new Vector3(x, y, z);
	}
	public void SetPosition(Vector3 position)
	{
		transform.localPosition = position;
	}
	public Vector3 GetPosition()
	{
		return transform.localPosition;
	}
	public void SetRotation(float x, float y, float z)
	{
		transform.localEulerAngles = new Vector3(x, y, z);
	}
	public Vector3 GetRotation()
	{
		return transform.localEulerAngles;
	}
	public void SetScale(float x, float y, float z)
	{
		transform.localScale = new Vector3(x, y, z);
	}
	public Vector3 GetScale()
	{
		return transform.localScale;
	}
	
	public void LookAt(Vector3 target)
	{
		transform.LookAt(target);
	}
	public void LookAt(Vector3 target, Vector3 up)
	{
		transform.LookAt(target, up);
	}
	
	/// <summary>
	/// Moves the camera to the position over time frames.
	/// </summary>
	public void MovePosition(Vector3 position, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0)
	{
		// Any running move is stopped first, so moves never stack; with time and delay both 0 or
		// less the camera jumps at once, but time 0 with delay 3 still goes through Tween.
		Tween.StopMoveTo(gameObject);
		if (time <= 0 && delay <= 0)
		{
			SetPosition(position);
			return;
		}
		Tween.TweenInfo tweenInfo = new Tween.TweenInfo();
		tweenInfo.SetParamOfTransformTo(position, time, mode, loopType, delay, null, null, null, null);
		Tween.PlayMoveTo(gameObject, tweenInfo);
	}
	public void MovePosition(float x, float y, float z, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0)
	{
		MovePosition(new Vector3(x, y, z), time, mode, loopType, delay);
	}
	public bool IsPositionMoving()
	{
		// Only tweens of type Move count; other tweens on this GameObject are not seen here.
		return Tween.IsPlaying(gameObject, Tween.Type.Move);
	}
	public void CancelMovePosition()
	{
		Tween.StopMoveTo(gameObject);
	}
}

}
