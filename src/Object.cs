/*
 * Turns Unity's message methods into virtual On* hooks, so a subclass overrides the hooks instead
 * of the messages. It also gives shortcuts to the game's shared services, parent handling over the
 * Transform hierarchy, and log lines tagged with a group and the concrete type's name.
 */
using UnityEngine;

namespace Evlelia
{

/// <summary>
/// The base of the game's components: forwards the engine's callbacks to the virtual On* methods
/// and names the GameObject it sits on.
/// </summary>
public class Object : MonoBehaviour
{
	private DebugLogGroup	f_debugLogGroup	= DebugLogGroup.Other;
	
	protected Input			input			{ get { return Input.GetInstance(); } }
	protected Sound			sound			{ get { return Sound.GetInstance(); } }
	protected Resource		resource		{ get { return Resource.GetInstance(); } }
	protected Resource		resourceLoader	{ get { return Resource.GetInstance(); } }
	protected Graphic		graphic			{ get { return Graphic.GetInstance(); } }
	protected Display		display			{ get { return Display.GetInstance(); } }
	/// <summary>
	/// Searches the scene with FindObjectOfType on every read and gives null when no active
	/// SystemConfig exists.
	/// </summary>
	protected SystemConfig	systemConfig	{ get { return (SystemConfig)FindObjectOfType(typeof(SystemConfig)); } }
	
	/// <summary>
	/// A subclass that overrides Awake, Start, Update or LateUpdate must call the base method, or
	/// its On* hook never runs.
	/// </summary>
	protected virtual void Awake()
	{
		OnAwake();
	}
	protected virtual void Start()
	{
		OnStart();
	}
	protected virtual void Update()
	{
		OnUpdate();
	}
	protected virtual void LateUpdate()
	{
		OnLateUpdate();
	}
	protected virtual void OnDisable()
	{
	}
	/// <summary>
	/// Unity passes true on pause and false on return, so a pause reaches OnSuspend and a return
	/// reaches OnResume.
	/// </summary>
	private void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			OnSuspend();
		}
		else
		{
			OnResume();
		}
	}
	
	public virtual void OnAwake()
	{
	}
	public virtual void OnStart()
	{
	}
	public virtual void OnUpdate()
	{
	}
	public virtual void OnLateUpdate()
	{
	}
	/// <summary>
	/// OnDestroy is itself a Unity message, so the engine calls this method directly.
	/// </summary>
	public virtual void OnDestroy()
	{
	}
	public virtual void OnSuspend()
	{
	}
	public virtual void OnResume()
	{
	}
	
	public void SetName(string name)
	{
		gameObject.name = name;
	}
	public string GetName()
	{
		return gameObject.name;
	}
	
	public void SetParent(Object parent)
	{
		// Passing null moves the object to the scene root.
		transform.parent = (parent != null) ? parent.transform : null;
	}
	public void SetParent(GameObject parent)
	{
		transform.parent = (parent != null) ? parent.transform : null;
	}
	public Object GetParent()
	{
		Transform parent = transform.parent;
		// Also null when the parent has no Object component.
		return (parent != null) ? parent.GetComponent(typeof(Object)) as Object : null;
	}
	
	public void SetDebugLogGroup(DebugLogGroup group)
	{
		f_debugLogGroup = group;
	}
	
	public void DebugPrint(string message)
	{
		// For example, group Other on MgPartsFit logs "[Other] MgPartsFit: " and then the message.
		Debug.Log("[" + f_debugLogGroup + "] " + GetType().Name + ": " + message);
	}
	public void DebugWarning(string message)
	{
		Debug.LogWarning("[" + f_debugLogGroup + "] " + GetType().Name + ": " + message);
	}
	public void DebugError(string message, string detail = "")
	{
		// The detail is appended with no separator.
		Debug.LogError("[" + f_debugLogGroup + "] " + GetType().Name + ": " + message + detail);
	}
}

}
