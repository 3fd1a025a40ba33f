/*
 * Drawn objects here are built from named parts, each a child GameObject with a cached PartsInfo.
 * Every setter, getter and tween first resolves its part through GetPartsInfo, which finds the
 * part or makes it under the render object. The object itself is the root part, with an empty
 * name, and is never stored in f_partsInfos. Colours are kept per part and multiplied by the root
 * colour when applied to widgets. Tweens run through the static Tween calls, and each part's
 * UITweenListener tracks which of the five tween kinds are running. The update callbacks at the
 * end feed tweened colour and alpha back into the part.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evlelia
{

/// <summary>
/// The base of everything drawn: an object made of named parts (child GameObjects) that can be
/// placed, scaled, turned, coloured and shown one by one, or moved over frames by tweens. A part
/// that is named and does not exist yet is made blank under the drawn object. Passing no part
/// name means the object itself.
/// </summary>
public class GraphicObject : Object
{
	/// <summary>
	/// These values key the listener's per-kind state and are passed as the event parameter to the
	/// Tween callbacks; PlayTransformTween only plays the first three.
	/// </summary>
	public const int TWEEN_TYPE_MOVE	= 0;
	public const int TWEEN_TYPE_ROTATE	= 1;
	public const int TWEEN_TYPE_SCALE	= 2;
	public const int TWEEN_TYPE_COLOR	= 3;
	public const int TWEEN_TYPE_ALPHA	= 4;
	
	public enum MoveEventState
	{
		Start,
		Update,
		Complete,
	}
	
	/// <summary>
	/// The colour kept here is the part's own, before the root colour is multiplied in. A null
	/// parent means the part was looked up under the render object.
	/// </summary>
	public class PartsInfo
	{
		public string			name;
		public GameObject		gameObject;
		public PartsInfo		parent;
		public UITweenListener	tweenListener;
		public Vector3			positionOffset	= Vector3.zero;
		public Color			color			= Color.white;
	}
	
	/// <summary>
	/// The drawn content (a prefab instance, a font or a plane) under this object; parts are
	/// looked up and made under it.
	/// </summary>
	public GameObject				renderObject	= null;
	
	/// <summary>
	/// Made lazily and kept apart from f_partsInfos, so clearing that list in SetRenderObject
	/// leaves the root part and its listener in place.
	/// </summary>
	protected PartsInfo				f_rootPartsInfo	= null;
	protected List<PartsInfo>		f_partsInfos	= new List<PartsInfo>();
	/// <summary>
	/// This is the layer given to the render object and to every part made later; SetLayer ignores
	/// values outside 0 to 31.
	/// </summary>
	protected int					f_renderTarget	= 0;
	
	public override void OnAwake()
	{
		base.OnAwake();
		// Building the root part here gives the object its tween listener before any tween or
		// colour call needs it.
		GetRootPartsInfo();
	}
	
	// ---- parts ----
	
	protected PartsInfo GetRootPartsInfo()
	{
		if (f_rootPartsInfo == null)
		{
			f_rootPartsInfo				= new PartsInfo();
			f_rootPartsInfo.name		= string.Empty;
			f_rootPartsInfo.gameObject	= gameObject;
			f_rootPartsInfo.tweenListener = AddTweenListener(gameObject, f_rootPartsInfo);
		}
		return f_rootPartsInfo;
	}
	
	/// <summary>
	/// Makes a blank render object when none has been set yet, so that parts have a place.
	/// </summary>
	protected virtual GameObject GetRenderObject()
	{
		if (renderObject == null)
		{
			SetRenderObject(new GameObject(GetName() + "_render"));
		}
		return renderObject;
	}
	
	/// <summary>
	/// Puts a new render object under this one in place of the old, whose parts are forgotten.
	/// </summary>
	protected virtual void SetRenderObject(GameObject newObject)
	{
		// Passing the current render object again keeps it rather than destroying it.
		if (renderObject != null && renderObject != newObject)
		{
			Destroy(renderObject);
		}
		// Cached parts point into the old hierarchy, so the cache is emptied and later lookups
		// search the new render object.
		f_partsInfos.Clear();
		renderObject = newObject;
		if (renderObject != null)
		{
			// Passing false keeps the new object's local transform as it was, rather than its
			// world position.
			renderObject.transform.SetParent(transform, false);
			SetLayer(renderObject, f_renderTarget, true);
		}
	}
	
	/// <summary>
	/// The part of that name, under the part parentName when one is given; null and empty names
	/// give the object itself. A missing part is made when create is true.
	/// </summary>
	public PartsInfo GetPartsInfo(string partsName, string parentName = null, bool create = true)
	{
		if (string.IsNullOrEmpty(partsName))
		{
			return GetRootPartsInfo();
		}
		
		PartsInfo parent = null;
		if (!string.IsNullOrEmpty(parentName))
		{
			// The parent is resolved with the same create flag, so with create false a missing
			// parent ends the lookup with null.
			parent = GetPartsInfo(parentName, null, create);
			if (parent == null)
			{
				return null;
			}
		}
		
		foreach (PartsInfo info in f_partsInfos)
		{
			// Entries whose GameObject has been destroyed are skipped, and a fresh entry is made
			// below. With no parentName, a cached part under any parent matches by name alone.
			if (info.name == partsName && info.gameObject != null && (parent == null || info.parent == parent))
			{
				return info;
			}
		}
		
		// Even with create false, a lookup without a parent makes a blank render object when there
		// is none.
		Transform	root	= (parent != null) ? parent.gameObject.transform : GetRenderObject().transform;
		Transform	found	= FindChild(root, partsName);
		// A missing part is made empty and placed directly under root, not nested deeper.
		if (found == null)
		{
			if (!create)
			{
				return null;
			}
			GameObject partsObject = new GameObject(partsName);
			partsObject.transform.SetParent(root, false);
			// Only this new object gets the layer; a part found in the hierarchy keeps whatever
			// layer it already had.
			partsObject.layer = f_renderTarget;
			found = partsObject.transform;
		}
		
		PartsInfo partsInfo		= new PartsInfo();
		partsInfo.name			= partsName;
		partsInfo.gameObject	= found.gameObject;
		partsInfo.parent		= parent;
		partsInfo.tweenListener	= AddTweenListener(found.gameObject, partsInfo);
		f_partsInfos.Add(partsInfo);
		// Subclasses hook this to set up a part. It runs once per cached entry, so again after
		// SetRenderObject clears the cache.
		OnPartsCreated(partsInfo);
		return partsInfo;
	}
	
	public bool HaveParts(string partsName, string parentName = null)
	{
		return GetPartsInfo(partsName, parentName, false) != null;
	}
	
	public GameObject GetPartsObject(string partsName, string parentName = null)
	{
		// Unlike HaveParts, this makes the part when it does not exist.
		PartsInfo info = GetPartsInfo(partsName, parentName);
		return (info != null) ? info.gameObject : null;
	}
	
	/// <summary>
	/// Called once for every part when it is first named.
	/// </summary>
	protected virtual void OnPartsCreated(PartsInfo partsInfo)
	{
	}
	
	/// <summary>
	/// The kind of tween listener that a part gets.
	/// </summary>
	protected virtual System.Type GetTweenListenerType()
	{
		return typeof(UITweenListener);
	}
	
	protected UITweenListener AddTweenListener(GameObject target, PartsInfo partsInfo)
	{
		UITweenListener listener = target.GetComponent<UITweenListener>();
		if (listener == null)
		{
			// The type comes from the overridable GetTweenListenerType, so subclasses can attach
			// their own listener kind.
			listener = target.AddComponent(GetTweenListenerType()) as UITweenListener;
		}
		// An existing listener is bound again, so it reports to this object and this part.
		listener.Initialized(this, partsInfo);
		return listener;
	}
	
	protected static Transform FindChild(Transform root, string name)
	{
		// The search is level by level on the first level only. Direct children are checked before
		// any grandchild, so a child named "a" wins over a deeper "a" under an earlier sibling.
		for (int i = 0; i < root.childCount; i++)
		{
			Transform child = root.GetChild(i);
			if (child.name == name)
			{
				return child;
			}
		}
		for (int i = 0; i < root.childCount; i++)
		{
			Transform found = FindChild(root.GetChild(i), name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}
	
	protected static void SetLayer(GameObject target, int layer, bool children)
	{
		// Unity layers are 0 to 31, so other values leave the object's layer untouched.
		if (target == null || layer < 0 || layer > 31)
		{
			return;
		}
		target.layer = layer;
		if (children)
		{
			for (int i = 0; i < target.transform.childCount; i++)
			{
				SetLayer(target.transform.GetChild(i).gameObject, layer, true);
			}
		}
	}
	
	// ---- show ----
	
	public virtual void Show(string partsName, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info != null)
		{
			info.gameObject.SetActive(true);
		}
	}
	public virtual void Hide(string partsName, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info != null)
		{
			info.gameObject.SetActive(false);
		}
	}
	public virtual bool IsShown(string partsName, string parentName = null)
	{
		// activeInHierarchy makes a part under a hidden parent count as hidden. This lookup never
		// makes the part.
		PartsInfo info = GetPartsInfo(partsName, parentName, false);
		return info != null && info.gameObject.activeInHierarchy;
	}
	
	// ---- position, rotation, scale ----
	
	public virtual void SetPosition(float x, float y, float z, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info != null)
		{
			// The stored offset is always added. For example, position (10,0,0) with offset
			// (0,5,0) gives localPosition (10,5,0).
			info.gameObject.transform.localPosition = new Vector3(x, y, z) + info.positionOffset;
		}
	}
	public virtual void SetPosition(Vector3 position, string partsName = null, string parentName = null)
	{
		SetPosition(position.x, position.y, position.z, partsName, parentName);
	}
	public virtual Vector3 GetPosition(string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		return (info != null) ? info.gameObject.transform.localPosition - info.positionOffset : Vector3.zero;
	}
	
	/// <summary>
	/// The offset is added to the position; the position itself stays as it was set.
	/// </summary>
	public virtual void SetPositionOffset(float x, float y, float z, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info != null)
		{
			// The position without the offset is recovered first. Continuing the example, a new
			// offset (0,2,0) keeps (10,0,0) and moves localPosition to (10,2,0).
			Vector3 position = info.gameObject.transform.localPosition - info.positionOffset;
			info.positionOffset = new Vector3(x, y, z);
			info.gameObject.transform.localPosition = position + info.positionOffset;
		}
	}
	public virtual Vector3 GetPositionOffset(string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		return (info != null) ? info.positionOffset : Vector3.zero;
	}
	
	public virtual void SetRotation(float x, float y, float z, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info != null)
		{
			info.gameObject.transform.localEulerAngles = new Vector3(x, y, z);
		}
	}
	public virtual void SetRotation(float z)
	{
		// This form always turns the object itself, never a part.
		SetRotation(0.0f, 0.0f, z);
	}
	public virtual Vector3 GetRotation(string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		return (info != null) ? info.gameObject.transform.localEulerAngles : Vector3.zero;
	}
	
	public virtual void SetScale(float x, float y, float z, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info != null)
		{
			info.gameObject.transform.localScale = new Vector3(x, y, z);
		}
	}
	public virtual void SetScale(Vector3 scale, string partsName = null, string parentName = null)
	{
		SetScale(scale.x, scale.y, scale.z, partsName, parentName);
	}
	public virtual Vector3 GetScale(string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		return (info != null) ? info.gameObject.transform.localScale : Vector3.one;
	}
	
	// ---- colour ----
	
	public virtual void SetColor(Color color, string partsName, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info != null)
		{
			info.color = color;
			ApplyColor(info);
		}
	}
	public virtual void SetColor(float r, float g, float b, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info != null)
		{
			// Only RGB changes; the part's current alpha is carried over.
			SetColor(new Color(r, g, b, info.color.a), partsName, parentName);
		}
	}
	public virtual Color GetColor(string partsName, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		return (info != null) ? info.color : Color.white;
	}
	
	public virtual void SetAlpha(float alpha, string partsName, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info != null)
		{
			info.color.a = alpha;
			ApplyColor(info);
		}
	}
	public virtual float GetAlpha(string partsName, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		return (info != null) ? info.color.a : 1.0f;
	}
	
	/// <summary>
	/// A part's widgets take the part's colour times the colour of the object itself; a change
	/// on the object itself goes to every part.
	/// </summary>
	protected virtual void ApplyColor(PartsInfo partsInfo)
	{
		// A change on the root recolours the object, its render object and every cached part. Each
		// part's colour is recomputed against the new root colour.
		if (partsInfo == f_rootPartsInfo)
		{
			ApplyColorTo(gameObject, f_rootPartsInfo.color);
			if (renderObject != null)
			{
				ApplyColorTo(renderObject, f_rootPartsInfo.color);
			}
			foreach (PartsInfo info in f_partsInfos)
			{
				ApplyColor(info);
			}
		}
		else if (partsInfo != null && partsInfo.gameObject != null)
		{
			// For example, a part colour of (1,0.5,0.5,1) with a root alpha of 0.5 gives the
			// part's widgets (1,0.5,0.5,0.5).
			ApplyColorTo(partsInfo.gameObject, partsInfo.color * GetRootPartsInfo().color);
		}
	}
	
	/// <summary>
	/// Only components on the target GameObject itself are coloured, not those on its children.
	/// </summary>
	protected virtual void ApplyColorTo(GameObject target, Color color)
	{
		foreach (UIWidget widget in target.GetComponents<UIWidget>())
		{
			widget.color = color;
		}
		foreach (tk2dBaseSprite sprite in target.GetComponents<tk2dBaseSprite>())
		{
			sprite.color = color;
		}
		foreach (TextMesh textMesh in target.GetComponents<TextMesh>())
		{
			textMesh.color = color;
		}
	}
	
	// ---- tweens ----
	
	public virtual void MovePosition(float x, float y, float z, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info == null)
		{
			return;
		}
		// Cancelling first makes a new tween of a kind replace the one running on the part.
		CancelTween(info, TWEEN_TYPE_MOVE);
		// When both time and delay are zero or below, the value is set at once and no tween
		// starts.
		if (time <= 0 && delay <= 0)
		{
			SetPosition(x, y, z, partsName, parentName);
			return;
		}
		// The offset is added so the tween ends at the same localPosition that SetPosition would
		// give.
		PlayTransformTween(info, TWEEN_TYPE_MOVE, new Vector3(x, y, z) + info.positionOffset, time, mode, loopType, delay);
	}
	public virtual void MovePosition(Vector3 position, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0, string partsName = null, string parentName = null)
	{
		MovePosition(position.x, position.y, position.z, time, mode, loopType, delay, partsName, parentName);
	}
	
	public virtual void MoveRotation(float x, float y, float z, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info == null)
		{
			return;
		}
		CancelTween(info, TWEEN_TYPE_ROTATE);
		if (time <= 0 && delay <= 0)
		{
			SetRotation(x, y, z, partsName, parentName);
			return;
		}
		PlayTransformTween(info, TWEEN_TYPE_ROTATE, new Vector3(x, y, z), time, mode, loopType, delay);
	}
	
	public virtual void MoveScale(float x, float y, float z, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info == null)
		{
			return;
		}
		CancelTween(info, TWEEN_TYPE_SCALE);
		if (time <= 0 && delay <= 0)
		{
			SetScale(x, y, z, partsName, parentName);
			return;
		}
		PlayTransformTween(info, TWEEN_TYPE_SCALE, new Vector3(x, y, z), time, mode, loopType, delay);
	}
	
	public virtual void MoveColor(Color color, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info == null)
		{
			return;
		}
		CancelTween(info, TWEEN_TYPE_COLOR);
		if (time <= 0 && delay <= 0)
		{
			info.color = color;
			ApplyColor(info);
			return;
		}
		Tween.TweenInfo tweenInfo = new Tween.TweenInfo();
		// The update callback is named "OnTweenColorEventUpdate", which on this class writes the
		// tweened colour into the part and applies it.
		tweenInfo.SetParamOfValueTo(color, info.color, time, mode, loopType, delay,
			"OnTweenEventStart", TWEEN_TYPE_COLOR, "OnTweenColorEventUpdate", info.gameObject,
			"OnTweenEventComplete", TWEEN_TYPE_COLOR);
		// The listener is told the kind has started before the tween is played.
		info.tweenListener.StartTween(TWEEN_TYPE_COLOR);
		Tween.PlayValueTo(info.gameObject, tweenInfo);
	}
	
	public virtual void MoveAlpha(float alpha, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info == null)
		{
			return;
		}
		CancelTween(info, TWEEN_TYPE_ALPHA);
		if (time <= 0 && delay <= 0)
		{
			info.color.a = alpha;
			ApplyColor(info);
			return;
		}
		Tween.TweenInfo tweenInfo = new Tween.TweenInfo();
		tweenInfo.SetParamOfValueTo(alpha, info.color.a, time, mode, loopType, delay,
			"OnTweenEventStart", TWEEN_TYPE_ALPHA, "OnTweenAlphaEventUpdate", info.gameObject,
			"OnTweenEventComplete", TWEEN_TYPE_ALPHA);
		info.tweenListener.StartTween(TWEEN_TYPE_ALPHA);
		Tween.PlayValueTo(info.gameObject, tweenInfo);
	}
	
	protected void PlayTransformTween(PartsInfo info, int moveEventType, Vector3 to, int time, Mathf.InterpolationMode mode, Mathf.InterpolationLoopType loopType, int delay)
	{
		Tween.TweenInfo tweenInfo = new Tween.TweenInfo();
		tweenInfo.SetParamOfTransformTo(to, time, mode, loopType, delay,
			"OnTweenEventStart", moveEventType, "OnTweenEventComplete", moveEventType);
		info.tweenListener.StartTween(moveEventType);
		// Colour and alpha types fall through here and play nothing; they use Tween.PlayValueTo in
		// their own methods.
		switch (moveEventType)
		{
			case TWEEN_TYPE_MOVE:	Tween.PlayMoveTo(info.gameObject, tweenInfo);	break;
			case TWEEN_TYPE_ROTATE:	Tween.PlayRotateTo(info.gameObject, tweenInfo);	break;
			case TWEEN_TYPE_SCALE:	Tween.PlayScaleTo(info.gameObject, tweenInfo);	break;
		}
	}
	
	/// <summary>
	/// Stops one kind of tween on a part. Colour and alpha are told apart here, so stopping one
	/// leaves the other running.
	/// </summary>
	protected virtual void CancelTween(PartsInfo info, int moveEventType)
	{
		if (info == null || info.tweenListener == null)
		{
			return;
		}
		switch (moveEventType)
		{
			// Colour and alpha tweens are stopped by their update callback name. Completion is
			// then reported to the listener, unless it already counts the kind as finished.
			case TWEEN_TYPE_COLOR:
				Tween.StopValueTo(info.gameObject, "OnTweenColorEventUpdate");
				MarkFinished(info, moveEventType);
				break;
			case TWEEN_TYPE_ALPHA:
				Tween.StopValueTo(info.gameObject, "OnTweenAlphaEventUpdate");
				MarkFinished(info, moveEventType);
				break;
			default:
				// Move, rotate and scale are cancelled by the listener itself.
				info.tweenListener.CancelTween(moveEventType);
				break;
		}
	}
	
	private void MarkFinished(PartsInfo info, int moveEventType)
	{
		if (!info.tweenListener.IsFinishedTween(moveEventType))
		{
			info.tweenListener.OnTweenEventComplete(moveEventType);
		}
	}
	
	protected bool IsMoving(int moveEventType, string partsName, string parentName)
	{
		// This lookup does not make the part, so asking about a part that does not exist gives
		// false.
		PartsInfo info = GetPartsInfo(partsName, parentName, false);
		return info != null && info.tweenListener != null && !info.tweenListener.IsFinishedTween(moveEventType);
	}
	
	public virtual bool IsPositionMoving(string partsName = null, string parentName = null)
	{
		return IsMoving(TWEEN_TYPE_MOVE, partsName, parentName);
	}
	public virtual bool IsRotationMoving(string partsName = null, string parentName = null)
	{
		return IsMoving(TWEEN_TYPE_ROTATE, partsName, parentName);
	}
	public virtual bool IsScaleMoving(string partsName = null, string parentName = null)
	{
		return IsMoving(TWEEN_TYPE_SCALE, partsName, parentName);
	}
	public virtual bool IsColorMoving(string partsName = null, string parentName = null)
	{
		return IsMoving(TWEEN_TYPE_COLOR, partsName, parentName);
	}
	public virtual bool IsAlphaMoving(string partsName = null, string parentName = null)
	{
		return IsMoving(TWEEN_TYPE_ALPHA, partsName, parentName);
	}
	
	public virtual void CancelMovePosition(string partsName = null, string parentName = null)
	{
		// Cancelling never makes a part; a missing one reaches CancelTween as null and nothing
		// happens.
		CancelTween(GetPartsInfo(partsName, parentName, false), TWEEN_TYPE_MOVE);
	}
	public virtual void CancelMoveRotation(string partsName = null, string parentName = null)
	{
		CancelTween(GetPartsInfo(partsName, parentName, false), TWEEN_TYPE_ROTATE);
	}
	public virtual void CancelMoveScale(string partsName = null, string parentName = null)
	{
		CancelTween(GetPartsInfo(partsName, parentName, false), TWEEN_TYPE_SCALE);
	}
	public virtual void CancelMoveColor(string partsName = null, string parentName = null)
	{
		CancelTween(GetPartsInfo(partsName, parentName, false), TWEEN_TYPE_COLOR);
	}
	public virtual void CancelMoveAlpha(string partsName = null, string parentName = null)
	{
		CancelTween(GetPartsInfo(partsName, parentName, false), TWEEN_TYPE_ALPHA);
	}
	
	/// <summary>
	/// Told by a part's tween listener when one of its tweens starts, steps or ends.
	/// </summary>
	public virtual void UpdateTweenEvent(MoveEventState state, int moveEventType, bool completed, PartsInfo partsInfo)
	{
	}
	
	/// <summary>
	/// A tween step's value replaces the part's colour, including alpha, and is applied through
	/// ApplyColor. For the root part, every part is recoloured.
	/// </summary>
	public virtual void OnTweenColorEventUpdate(Color value, PartsInfo partsInfo)
	{
		if (partsInfo != null)
		{
			partsInfo.color = value;
			ApplyColor(partsInfo);
		}
	}
	
	public virtual void OnTweenAlphaEventUpdate(float value, PartsInfo partsInfo)
	{
		if (partsInfo != null)
		{
			// Only alpha changes, so a colour tween and an alpha tween can run on the same part
			// together.
			partsInfo.color.a = value;
			ApplyColor(partsInfo);
		}
	}
}

}
