// Stand-in for the Unity engine: the base of every engine object, with Unity's null semantics for destroyed objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;

		internal int m_id = ++s_nextId;
		internal bool m_destroyed;
		internal bool m_destroyPending;
		internal bool m_dying;
		string m_name = string.Empty;

		public string name
		{
			get
			{
				Component c = this as Component;
				if (c != null) return c.m_gameObject != null ? c.m_gameObject.name : string.Empty;
				return m_name;
			}
			set
			{
				Component c = this as Component;
				if (c != null) { if (c.m_gameObject != null) c.m_gameObject.name = value; }
				else m_name = value ?? string.Empty;
			}
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (ReferenceEquals(o, null) && other != null) return false;
			return this == o;
		}

		public override int GetHashCode() { return m_id; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (IsNull(a) && IsNull(b)); }

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// ---- creation ----

		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			return Cloner.Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			return Cloner.Clone(original, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		/// <summary>Called on a fresh memberwise copy; resets engine-held state.</summary>
		internal virtual void OnCloned()
		{
			m_id = ++s_nextId;
			m_destroyed = false;
			m_destroyPending = false;
			m_dying = false;
		}

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		// ---- destruction ----

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj) || obj.m_destroyPending) return;
			EngineLoop.RequestDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			EngineLoop.DestroyNow(obj);
		}

		/// <summary>
		/// This does nothing here; in Unity the target is kept alive when a new scene is loaded.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>Frees what the object holds; scene objects are handled by the frame loop.</summary>
		internal virtual void OnDestroyed() { }

		// ---- finding ----

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in EngineLoop.FindLive(type)) return o;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object[] FindObjectsOfType(Type type)
		{
			return new List<Object>(EngineLoop.FindLive(type)).ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in EngineLoop.FindLive(typeof(T))) list.Add((T)o);
			return list.ToArray();
		}
	}
}
