/*
 * Animates one GameObject over a count of Update calls rather than seconds. Each Play adds a new
 * Tween component to the target, and that component's Update counts down the delay, takes the
 * start value, then steps a frame counter and applies the interpolated value. Stop and completion
 * both set f_stopped before Destroy, because Unity removes the component only at the end of the
 * frame, and the flag hides it from GetTweens, IsPlaying and its own Update until then. Looping
 * tweens never complete and end only through Stop.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evlelia
{

/// <summary>
/// A frame-counted tween that sits on the GameObject it moves. Move, rotate and scale tweens
/// change the local transform; a value tween changes nothing itself and sends the value to its
/// update target. Start, update and complete are called back by method name, so a handler that
/// does not exist is skipped.
/// </summary>
public class Tween : MonoBehaviour
{
	/// <summary>
	/// Picks what Apply writes and which Stop and IsPlaying calls match the tween; Value also takes
	/// Apply's default branch.
	/// </summary>
	public enum Type
	{
		Value,
		Move,
		Rotate,
		Scale,
	}
	
	/// <summary>
	/// Shared by reference with the tween that plays it: Update writes the start it reads into
	/// from, so a TweenInfo passed to a second Play keeps that start instead of reading the
	/// transform again.
	/// </summary>
	public class TweenInfo
	{
		/// <summary>
		/// A null from means the start is read from the transform once the delay has passed.
		/// </summary>
		public object							from;
		/// <summary>
		/// Its runtime type picks the branch in Interpolate, and from must box the same type or the
		/// cast there throws.
		/// </summary>
		public object							to;
		/// <summary>
		/// Length in Update calls; 0 or less counts as 1, so such a tween finishes on its first
		/// stepped frame.
		/// </summary>
		public int								time;
		public int								delay;
		public Mathf.InterpolationMode			mode		= Mathf.InterpolationMode.Linear;
		public Mathf.InterpolationLoopType		loopType	= Mathf.InterpolationLoopType.None;
		public string							startName;
		public object							startParam;
		public string							updateName;
		/// <summary>
		/// Receives the update message of a value tween; when null, the tweened GameObject receives
		/// it.
		/// </summary>
		public GameObject						updateTarget;
		public string							completeName;
		public object							completeParam;
		
		public void SetParamOfValueTo(float to, float from, int time, Mathf.InterpolationMode mode, Mathf.InterpolationLoopType loopType, int delay,
			string startName, object startParam, string updateName, GameObject updateTarget, string completeName, object completeParam)
		{
			SetParam(to, from, time, mode, loopType, delay, startName, startParam, updateName, updateTarget, completeName, completeParam);
		}
		public void SetParamOfValueTo(Vector3 to, Vector3 from, int time, Mathf.InterpolationMode mode, Mathf.InterpolationLoopType loopType, int delay,
			string startName, object startParam, string updateName, GameObject updateTarget, string completeName, object completeParam)
		{
			SetParam(to, from, time, mode, loopType, delay, startName, startParam, updateName, updateTarget, completeName, completeParam);
		}
		public void SetParamOfValueTo(Color to, Color from, int time, Mathf.InterpolationMode mode, Mathf.InterpolationLoopType loopType, int delay,
			string startName, object startParam, string updateName, GameObject updateTarget, string completeName, object completeParam)
		{
			SetParam(to, from, time, mode, loopType, delay, startName, startParam, updateName, updateTarget, completeName, completeParam);
		}
		
		/// <summary>
		/// For move, rotate and scale: the tween starts from the transform as it is when the delay
		/// has passed.
		/// </summary>
		public void SetParamOfTransformTo(Vector3 to, int time, Mathf.InterpolationMode mode, Mathf.InterpolationLoopType loopType, int delay,
			string startName, object startParam, string completeName, object completeParam)
		{
			// The null from is what makes Update read the transform; no update callback is kept,
			// as Apply writes the transform itself for these types.
			SetParam(to, null, time, mode, loopType, delay, startName, startParam, null, null, completeName, completeParam);
		}
		
		private void SetParam(object to, object from, int time, Mathf.InterpolationMode mode, Mathf.InterpolationLoopType loopType, int delay,
			string startName, object startParam, string updateName, GameObject updateTarget, string completeName, object completeParam)
		{
			this.to				= to;
			this.from			= from;
			this.time			= time;
			this.mode			= mode;
			this.loopType		= loopType;
			this.delay			= delay;
			this.startName		= startName;
			this.startParam		= startParam;
			this.updateName		= updateName;
			this.updateTarget	= updateTarget;
			this.completeName	= completeName;
			this.completeParam	= completeParam;
		}
	}
	
	private Type		f_type;
	private TweenInfo	f_info;
	private int			f_delay;
	private int			f_frame;
	private bool		f_started;
	/// <summary>
	/// Once set, Update does nothing and GetTweens leaves the tween out, even before Unity removes
	/// the component.
	/// </summary>
	private bool		f_stopped;
	
	/// <summary>
	/// Play leaves earlier tweens of the same type running, so two move tweens on one object both
	/// write localPosition every frame; call the matching Stop first to replace one.
	/// </summary>
	public static Tween PlayValueTo(GameObject target, TweenInfo tweenInfo)
	{
		return Play(target, Type.Value, tweenInfo);
	}
	public static Tween PlayMoveTo(GameObject target, TweenInfo tweenInfo)
	{
		return Play(target, Type.Move, tweenInfo);
	}
	public static Tween PlayRotateTo(GameObject target, TweenInfo tweenInfo)
	{
		return Play(target, Type.Rotate, tweenInfo);
	}
	public static Tween PlayScaleTo(GameObject target, TweenInfo tweenInfo)
	{
		return Play(target, Type.Scale, tweenInfo);
	}
	
	public static void StopValueTo(GameObject target)
	{
		Stop(target, Type.Value, null);
	}
	public static void StopMoveTo(GameObject target)
	{
		Stop(target, Type.Move, null);
	}
	public static void StopRotateTo(GameObject target)
	{
		Stop(target, Type.Rotate, null);
	}
	public static void StopScaleTo(GameObject target)
	{
		Stop(target, Type.Scale, null);
	}
	
	/// <summary>
	/// Stops the value tweens of the target that call back the given update method, leaving its
	/// other value tweens running.
	/// </summary>
	public static void StopValueTo(GameObject target, string updateName)
	{
		Stop(target, Type.Value, updateName);
	}
	
	/// <summary>
	/// A tween counts as playing from the moment it is added, during its delay too, until it is
	/// stopped or completes.
	/// </summary>
	public static bool IsPlaying(GameObject target, Type type)
	{
		foreach (Tween tween in GetTweens(target))
		{
			if (tween.f_type == type)
			{
				return true;
			}
		}
		return false;
	}
	
	private static Tween Play(GameObject target, Type type, TweenInfo tweenInfo)
	{
		if (target == null || tweenInfo == null)
		{
			return null;
		}
		Tween tween		= target.AddComponent<Tween>();
		tween.f_type	= type;
		tween.f_info	= tweenInfo;
		tween.f_delay	= tweenInfo.delay;
		return tween;
	}
	
	/// <summary>
	/// A null updateName matches every tween of the type; otherwise only tweens whose updateName is
	/// equal.
	/// </summary>
	private static void Stop(GameObject target, Type type, string updateName)
	{
		foreach (Tween tween in GetTweens(target))
		{
			if (tween.f_type == type && (updateName == null || tween.f_info.updateName == updateName))
			{
				tween.f_stopped = true;
				Destroy(tween);
			}
		}
	}
	
	/// <summary>
	/// A new list is returned, so Stop can destroy components while walking it; a null target gives
	/// an empty list.
	/// </summary>
	private static List<Tween> GetTweens(GameObject target)
	{
		List<Tween> tweens = new List<Tween>();
		if (target != null)
		{
			foreach (Tween tween in target.GetComponents<Tween>())
			{
				if (!tween.f_stopped)
				{
					tweens.Add(tween);
				}
			}
		}
		return tweens;
	}
	
	private void Update()
	{
		if (f_stopped || f_info == null)
		{
			return;
		}
		// Example: delay 2 skips two Update calls, and the third call runs the start callback and
		// already steps frame 1.
		if (f_delay > 0)
		{
			f_delay --;
			return;
		}
		if (!f_started)
		{
			f_started = true;
			if (f_info.from == null)
			{
				f_info.from = GetTransformValue();
			}
			Call(gameObject, f_info.startName, f_info.startParam);
			// The start handler may call Stop on this tween; then no frame is stepped.
			if (f_stopped)
			{
				return;
			}
		}
		
		f_frame ++;
		// Example: time 4 gives the ratios 0.25, 0.5, 0.75 and 1.0 on the four stepped frames,
		// before Mathf.LoopRate maps them by loop type.
		int		time	= (f_info.time > 0) ? f_info.time : 1;
		float	rate	= Mathf.LoopRate(f_info.loopType, (float)f_frame / time);
		Apply(rate);
		
		// Only loop type None completes; a looping tween keeps stepping past time until stopped.
		if (f_info.loopType == Mathf.InterpolationLoopType.None && f_frame >= time && !f_stopped)
		{
			// The flag is set before the complete handler runs, so inside it IsPlaying already
			// reports false for this tween.
			f_stopped = true;
			Destroy(this);
			Call(gameObject, f_info.completeName, f_info.completeParam);
		}
	}
	
	private void Apply(float rate)
	{
		object value = Interpolate(f_info.from, f_info.to, rate);
		switch (f_type)
		{
			case Type.Move:		transform.localPosition		= (Vector3)value;	break;
			// Euler angles are interpolated per axis, so with Linear mode a turn from (0,0,350) to
			// (0,0,10) passes through 180 instead of crossing 0.
			case Type.Rotate:	transform.localEulerAngles	= (Vector3)value;	break;
			case Type.Scale:	transform.localScale		= (Vector3)value;	break;
			default:
				Call((f_info.updateTarget != null) ? f_info.updateTarget : gameObject, f_info.updateName, value);
				break;
		}
	}
	
	private object Interpolate(object from, object to, float rate)
	{
		Mathf.InterpolationMode mode = f_info.mode;
		if (to is float)
		{
			return Mathf.Interpolate(mode, (float)from, (float)to, rate);
		}
		if (to is Vector3)
		{
			Vector3 a = (Vector3)from;
			Vector3 b = (Vector3)to;
			return new Vector3(Mathf.Interpolate(mode, a.x, b.x, rate), Mathf.Interpolate(mode, a.y, b.y, rate), Mathf.Interpolate(mode, a.z, b.z, rate));
		}
		if (to is Color)
		{
			Color a = (Color)from;
			Color b = (Color)to;
			return new Color(Mathf.Interpolate(mode, a.r, b.r, rate), Mathf.Interpolate(mode, a.g, b.g, rate), Mathf.Interpolate(mode, a.b, b.b, rate), Mathf.Interpolate(mode, a.a, b.a, rate));
		}
		// Any other type of to is returned as it is, so the value jumps to the end on the first
		// stepped frame.
		return to;
	}
	
	private object GetTransformValue()
	{
		switch (f_type)
		{
			case Type.Move:		return transform.localPosition;
			case Type.Rotate:	return transform.localEulerAngles;
			case Type.Scale:	return transform.localScale;
		}
		return f_info.to;
	}
	
	private static void Call(GameObject target, string methodName, object value)
	{
		if (target != null && !string.IsNullOrEmpty(methodName))
		{
			// DontRequireReceiver turns a missing handler into no call; every component on the
			// target with that method name receives the value.
			target.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}
	}
}

}
