using UnityEngine;

namespace Evlelia
{

/// <summary>
/// The screen in the game's own units: the game is laid out for the resolution of SystemConfig
/// (640 wide), and a screen of another shape shows as much of it as the fixed display ratio
/// allows, the rest being letterboxed.
/// </summary>
public class Display
{
	/// <summary>
	/// Fit shows the whole display range; Width and Height match that side of the screen and
	/// cut off the other.
	/// </summary>
	public enum AdjustMode
	{
		Fit,
		Width,
		Height,
	}
	
	private static Display f_instance = null;
	
	public static Display GetInstance()
	{
		if (f_instance == null)
		{
			f_instance = new Display();
		}
		return f_instance;
	}
	
	private static SystemConfig GetSystemConfig()
	{
		return UnityEngine.Object.FindObjectOfType(typeof(SystemConfig)) as SystemConfig;
	}
	
	private Vector2 GetResolution()
	{
		SystemConfig config = GetSystemConfig();
		return (config != null) ? config.resolution : new Vector2(640.0f, 1136.0f);
	}
	
	/// <summary>
	/// The screen's height over width, held within the fixed ratio range.
	/// </summary>
	private float GetFixedRatio()
	{
		SystemConfig	config	= GetSystemConfig();
		float			min		= (config != null) ? config.displayRatioFixedMin : 1.5f;
		float			max		= (config != null) ? config.displayRatioFixedMax : 1.785f;
		float			ratio	= (Screen.width > 0) ? (float)Screen.height / Screen.width : max;
		return UnityEngine.Mathf.Clamp(ratio, min, max);
	}
	
	private AdjustMode GetAdjustMode()
	{
		SystemConfig config = GetSystemConfig();
		return (config != null) ? config.displayAdjustMode : AdjustMode.Fit;
	}
	
	/// <summary>
	/// Game units per screen pixel: 1 on a 640x1136 screen, 0.5 on 1280x2272.
	/// </summary>
	public float GetScreenScale()
	{
		if (Screen.width <= 0 || Screen.height <= 0)
		{
			return 1.0f;
		}
		float rangeW = GetRangeRight() * 2.0f;
		float rangeH = GetRangeTop() * 2.0f;
		switch (GetAdjustMode())
		{
			case AdjustMode.Width:	return rangeW / Screen.width;
			case AdjustMode.Height:	return rangeH / Screen.height;
		}
		return UnityEngine.Mathf.Max(rangeW / Screen.width, rangeH / Screen.height);
	}
	
	/// <summary>
	/// Half the width of the display range in game units, from the centre to the right edge.
	/// </summary>
	public float GetRangeRight()
	{
		return GetResolution().x * 0.5f;
	}
	
	/// <summary>
	/// Half the height of the display range in game units, from the centre to the top edge.
	/// </summary>
	public float GetRangeTop()
	{
		return GetResolution().x * GetFixedRatio() * 0.5f;
	}
	
	/// <summary>
	/// Sets the camera to show an area of width x height units over the display range, so that
	/// a camera adjusted to 160x284 draws its sprites four times as large as one adjusted to
	/// 640x1136.
	/// </summary>
	public void Adjust(Camera camera, float width, float height)
	{
		if (camera == null)
		{
			return;
		}
		Vector2	resolution	= GetResolution();
		float	screenH		= Screen.height * GetScreenScale();
		camera.SetOrthographicSize(height * 0.5f * screenH / resolution.y);
	}
}

}
