/*
 * Defines a static class named Mathf that, inside this namespace, takes the place of
 * UnityEngine.Mathf, so code here calls these forwarding wrappers and game-specific helpers
 * instead. Interpolate clamps a rate to 0..1, maps it through Ease to a curve value, and scales
 * that between two endpoints. LoopRate can first fold an unbounded, growing rate back into 0..1.
 * The distance and angle helpers work on plane points. Nothing is stored, so any call may be made
 * at any time.
 */
using UnityEngine;

namespace Evlelia
{

/// <summary>
/// The game's math: the interpolation curves that tweens and camera moves use, distances and
/// angles on the screen plane, and the standard functions that this name hides.
/// </summary>
public static class Mathf
{
	/// <summary>
	/// Ease picks a curve for each mode; Linear has no case there and falls to the default, which
	/// returns t unchanged.
	/// </summary>
	public enum InterpolationMode
	{
		Linear,
		Add,
		Sub,
		Spring,
		InSine,
		OutSine,
		InOutSine,
		InOutQuad,
		InCubic,
		OutCubic,
		InOutCubic,
		InQuart,
		OutQuart,
		InOutQuart,
		InQuint,
		OutQuint,
		InOutQuint,
		InExpo,
		OutExpo,
		InOutExpo,
		InCirc,
		OutCirc,
		InOutCirc,
		InBack,
		OutBack,
		InOutBack,
		InBounce,
		OutBounce,
		OutElastic,
	}
	
	public enum InterpolationLoopType
	{
		None,
		Loop,
		PingPong,
	}
	
	/// <summary>
	/// These are fully qualified because, inside this class, the bare name Mathf means the class
	/// itself.
	/// </summary>
	public const float PI		= UnityEngine.Mathf.PI;
	public const float Deg2Rad	= UnityEngine.Mathf.Deg2Rad;
	public const float Rad2Deg	= UnityEngine.Mathf.Rad2Deg;
	
	public static float Abs(float v)						{ return System.Math.Abs(v); }
	public static int Abs(int v)							{ return System.Math.Abs(v); }
	public static float Clamp(float v, float min, float max)	{ return UnityEngine.Mathf.Clamp(v, min, max); }
	public static int Clamp(int v, int min, int max)		{ return UnityEngine.Mathf.Clamp(v, min, max); }
	public static float Sin(float v)						{ return (float)System.Math.Sin(v); }
	public static float Cos(float v)						{ return (float)System.Math.Cos(v); }
	public static float Floor(float v)						{ return (float)System.Math.Floor(v); }
	/// <summary>
	/// Floor rounds toward negative infinity, so -1.5 gives -2, not -1.
	/// </summary>
	public static int FloorToInt(float v)					{ return (int)System.Math.Floor(v); }
	public static float Min(float a, float b)				{ return System.Math.Min(a, b); }
	public static int Min(int a, int b)						{ return System.Math.Min(a, b); }
	public static float Pow(float v, float p)				{ return (float)System.Math.Pow(v, p); }
	
	public static float CalcDistance(float x1, float y1, float x2, float y2)
	{
		float dx = x2 - x1;
		float dy = y2 - y1;
		return (float)System.Math.Sqrt(dx * dx + dy * dy);
	}
	public static float CalcDistance(Vector2 from, Vector2 to)
	{
		return CalcDistance(from.x, from.y, to.x, to.y);
	}
	
	/// <summary>
	/// The angle from the first point to the second in degrees, 0 to the right, 90 up, in 0..360.
	/// </summary>
	public static float CalcAngle(float x1, float y1, float x2, float y2)
	{
		// Atan2 gives -180..180 in degrees, and negative results are lifted by 360: from (0,0) to
		// (0,-1), Atan2 gives -90, which becomes 270.
		float angle = (float)(System.Math.Atan2(y2 - y1, x2 - x1) * Rad2Deg);
		return (angle < 0.0f) ? angle + 360.0f : angle;
	}
	public static float CalcAngle(Vector2 from, Vector2 to)
	{
		return CalcAngle(from.x, from.y, to.x, to.y);
	}
	
	/// <summary>
	/// The value between from and to at rate (0..1) along the curve of mode.
	/// </summary>
	public static float Interpolate(InterpolationMode mode, float from, float to, float rate)
	{
		// Only the rate is clamped; Back, Spring and Elastic curves can still return values
		// outside 0..1, so the result can overshoot past from or to. Linear from 10 to 20 at rate
		// 0.25 gives 12.5.
		return from + (to - from) * Ease(mode, Clamp(rate, 0.0f, 1.0f));
	}
	
	/// <summary>
	/// The rate after a loop type: None stops at 1, Loop starts again, PingPong goes back.
	/// </summary>
	public static float LoopRate(InterpolationLoopType loopType, float rate)
	{
		switch (loopType)
		{
			// This keeps the fraction: 2.3 gives about 0.3, -0.25 gives 0.75, and a whole number
			// such as 1.0 gives 0.
			case InterpolationLoopType.Loop:		return rate - Floor(rate);
			// The rate runs up to 1 and back down, so 1.3 gives 0.7.
			case InterpolationLoopType.PingPong:	return UnityEngine.Mathf.PingPong(rate, 1.0f);
			default:								return Clamp(rate, 0.0f, 1.0f);
		}
	}
	
	private static float Ease(InterpolationMode mode, float t)
	{
		// c1 sets how far the Back curves overshoot; c2 is the larger amount that InOutBack uses.
		const float c1 = 1.70158f;
		const float c2 = c1 * 1.525f;
		switch (mode)
		{
			case InterpolationMode.Add:			return t * t;
			case InterpolationMode.Sub:			return 1.0f - (1.0f - t) * (1.0f - t);
			case InterpolationMode.Spring:		return 1.0f - Cos(t * PI * 2.5f) * Pow(1.0f - t, 2.0f);
			case InterpolationMode.InSine:		return 1.0f - Cos(t * PI / 2.0f);
			case InterpolationMode.OutSine:		return Sin(t * PI / 2.0f);
			case InterpolationMode.InOutSine:	return -(Cos(PI * t) - 1.0f) / 2.0f;
			case InterpolationMode.InOutQuad:	return InOut(t, 2.0f);
			case InterpolationMode.InCubic:		return Pow(t, 3.0f);
			case InterpolationMode.OutCubic:	return 1.0f - Pow(1.0f - t, 3.0f);
			case InterpolationMode.InOutCubic:	return InOut(t, 3.0f);
			case InterpolationMode.InQuart:		return Pow(t, 4.0f);
			case InterpolationMode.OutQuart:	return 1.0f - Pow(1.0f - t, 4.0f);
			case InterpolationMode.InOutQuart:	return InOut(t, 4.0f);
			case InterpolationMode.InQuint:		return Pow(t, 5.0f);
			case InterpolationMode.OutQuint:	return 1.0f - Pow(1.0f - t, 5.0f);
			case InterpolationMode.InOutQuint:	return InOut(t, 5.0f);
			// Without this case, t = 0 would give 2^-10, about 0.001, not 0; OutExpo handles t = 1
			// the same way.
			case InterpolationMode.InExpo:		return (t == 0.0f) ? 0.0f : Pow(2.0f, 10.0f * t - 10.0f);
			case InterpolationMode.OutExpo:		return (t == 1.0f) ? 1.0f : 1.0f - Pow(2.0f, -10.0f * t);
			case InterpolationMode.InOutExpo:
				// Both ends are special-cased because the exponential forms miss 0 and 1 by about
				// 0.0005.
				if (t == 0.0f || t == 1.0f) return t;
				return (t < 0.5f) ? Pow(2.0f, 20.0f * t - 10.0f) / 2.0f : (2.0f - Pow(2.0f, -20.0f * t + 10.0f)) / 2.0f;
			case InterpolationMode.InCirc:		return 1.0f - (float)System.Math.Sqrt(1.0f - t * t);
			case InterpolationMode.OutCirc:		return (float)System.Math.Sqrt(1.0f - (t - 1.0f) * (t - 1.0f));
			case InterpolationMode.InOutCirc:
				return (t < 0.5f)
					? (1.0f - (float)System.Math.Sqrt(1.0f - 4.0f * t * t)) / 2.0f
					: ((float)System.Math.Sqrt(1.0f - Pow(-2.0f * t + 2.0f, 2.0f)) + 1.0f) / 2.0f;
			case InterpolationMode.InBack:		return (c1 + 1.0f) * t * t * t - c1 * t * t;
			case InterpolationMode.OutBack:		return 1.0f + (c1 + 1.0f) * Pow(t - 1.0f, 3.0f) + c1 * Pow(t - 1.0f, 2.0f);
			case InterpolationMode.InOutBack:
				return (t < 0.5f)
					? (Pow(2.0f * t, 2.0f) * ((c2 + 1.0f) * 2.0f * t - c2)) / 2.0f
					: (Pow(2.0f * t - 2.0f, 2.0f) * ((c2 + 1.0f) * (t * 2.0f - 2.0f) + c2) + 2.0f) / 2.0f;
			// InBounce is OutBounce mirrored in time and value.
			case InterpolationMode.InBounce:	return 1.0f - Bounce(1.0f - t);
			case InterpolationMode.OutBounce:	return Bounce(t);
			case InterpolationMode.OutElastic:
				// The endpoints are returned as they are, so the curve starts at exactly 0 and
				// ends at exactly 1.
				if (t == 0.0f || t == 1.0f) return t;
				return Pow(2.0f, -10.0f * t) * Sin((t * 10.0f - 0.75f) * (2.0f * PI / 3.0f)) + 1.0f;
			default:							return t;
		}
	}
	
	/// <summary>
	/// The first half is scaled by 2^(p-1) so both halves meet at 0.5: for p = 2 at t = 0.5, 2 ×
	/// 0.25 = 0.5 and 1 - 1/2 = 0.5.
	/// </summary>
	private static float InOut(float t, float p)
	{
		return (t < 0.5f) ? Pow(2.0f, p - 1.0f) * Pow(t, p) : 1.0f - Pow(-2.0f * t + 2.0f, p) / 2.0f;
	}
	
	/// <summary>
	/// Joins four parabolas split at 1/d, 2/d and 2.5/d; each one reaches 1 where it meets the
	/// next. At t = 1/d, 7.5625 × (1/2.75)² = 1, and at t = 1 the last piece gives 0.015625 +
	/// 0.984375 = 1.
	/// </summary>
	private static float Bounce(float t)
	{
		const float n = 7.5625f;
		const float d = 2.75f;
		if (t < 1.0f / d)	return n * t * t;
		if (t < 2.0f / d)	{ t -= 1.5f / d;	return n * t * t + 0.75f; }
		if (t < 2.5f / d)	{ t -= 2.25f / d;	return n * t * t + 0.9375f; }
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}
}

}
