// Stand-in for the Unity engine: the frame loop the host drives (not Unity API).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Runs frames: Start, Update, coroutines, LateUpdate, camera image effects (OnRenderImage, once started), end-of-frame destroys, then time moves on.</summary>
	public static class EngineLoop
	{
		/// <summary>
		/// Only these messages are sent here; Unity also sends others, such as FixedUpdate, OnGUI
		/// and OnApplicationFocus, which never run in this loop.
		/// </summary>
		enum Hook { Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationPause, OnApplicationQuit, OnRenderImage, Count }

		static readonly Type[][] s_hookParams =
		{
			Type.EmptyTypes, Type.EmptyTypes, Type.EmptyTypes, Type.EmptyTypes, Type.EmptyTypes, Type.EmptyTypes, Type.EmptyTypes,
			new Type[] { typeof(bool) }, Type.EmptyTypes, new Type[] { typeof(RenderTexture), typeof(RenderTexture) },
		};

		static readonly Dictionary<Type, MethodInfo[]> s_hooks = new Dictionary<Type, MethodInfo[]>();
		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Behaviour> s_behaviours = new List<Behaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
		static bool s_dirty;
		static bool s_quitNotified;

		/// <summary>Frames begun so far; something that waits a frame waits for this to grow.</summary>
		internal static int framesBegun;

		/// <summary>Set by Application.Quit; Run stops once it is set.</summary>
		public static bool quitRequested;

		// ---- the frame ----

		public static void Step()
		{
			framesBegun++;
			Input.BeginFrame();
			Compact();
			Behaviour[] frame = s_behaviours.ToArray();
			foreach (Behaviour b in frame)
			{
				AudioSource a = b as AudioSource;
				if (a != null && !a.m_destroyed) a.Advance(Time.unscaledDeltaTime);
			}
			foreach (Behaviour b in frame)
			{
				MonoBehaviour mb = b as MonoBehaviour;
				if (mb != null && mb.m_live && !mb.m_started && !mb.m_destroyed)
				{
					mb.m_started = true;
					Call(mb, Hook.Start);
				}
			}
			Run(frame, Hook.Update);
			StepCoroutines();
			Run(frame, Hook.LateUpdate);
			Render();
			// Destroys fall due after the image effects here, while Unity finishes object
			// destruction after the Update loop and before rendering.
			ProcessDestroys();
			// Only OnApplicationQuit is sent here; when Unity quits it also disables and destroys
			// the scene objects, calling OnDisable and OnDestroy.
			if (quitRequested && !s_quitNotified)
			{
				s_quitNotified = true;
				foreach (Behaviour b in s_behaviours.ToArray())
				{
					MonoBehaviour mb = b as MonoBehaviour;
					if (mb != null && mb.m_awoken && !mb.m_destroyed && mb.m_gameObject.activeInHierarchy) Call(mb, Hook.OnApplicationQuit);
				}
			}
			Time.EndFrame();
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames && !quitRequested; i++) Step();
		}

		/// <summary>OnApplicationPause(paused) on every awake behaviour of an active object.</summary>
		public static void ApplicationPause(bool paused)
		{
			object[] args = { paused };
			foreach (Behaviour b in s_behaviours.ToArray())
			{
				MonoBehaviour mb = b as MonoBehaviour;
				if (mb != null && mb.m_awoken && !mb.m_destroyed && mb.m_gameObject.activeInHierarchy) Call(mb, Hook.OnApplicationPause, args);
			}
		}

		/// <summary>Destroys every object at once (no callbacks) and clears input, time, frame counters and recorded URLs.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_objects)
			{
				go.m_destroyed = true;
				foreach (Component c in go.m_components) c.m_destroyed = true;
			}
			s_objects.Clear();
			s_behaviours.Clear();
			s_coroutines.Clear();
			s_destroys.Clear();
			s_dirty = false;
			quitRequested = false;
			framesBegun = 0;
			s_quitNotified = false;
			Input.ResetState();
			Time.ResetState();
			Application.ResetState();
			Screen.ResetState();
			Random.ResetState();
			TouchScreenKeyboard.ResetState();
			RenderTexture.active = null;
			Graphics.ResetState();
		}

		static void Run(Behaviour[] frame, Hook hook)
		{
			foreach (Behaviour b in frame)
			{
				MonoBehaviour mb = b as MonoBehaviour;
				if (mb != null && mb.m_live && mb.m_started && !mb.m_destroyed) Call(mb, hook);
			}
		}

		static void StepCoroutines()
		{
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (c.m_done) continue;
				if (c.m_owner.m_destroyed) { c.m_done = true; continue; }
				c.Advance();
			}
			s_coroutines.RemoveAll(c => c.m_done);
		}

		static void Render()
		{
			List<Camera> cameras = new List<Camera>();
			foreach (Behaviour b in s_behaviours)
			{
				Camera cam = b as Camera;
				if (cam != null && cam.m_live && !cam.m_destroyed) cameras.Add(cam);
			}
			if (cameras.Count == 0) return;
			cameras.Sort((a, b) => a.depth.CompareTo(b.depth));
			foreach (Camera cam in cameras)
			{
				List<MonoBehaviour> effects = new List<MonoBehaviour>();
				foreach (Component c in cam.m_gameObject.m_components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.m_live && mb.m_started && Hooks(mb.GetType())[(int)Hook.OnRenderImage] != null) effects.Add(mb);
				}
				if (effects.Count == 0) continue;
				RenderTexture source = new RenderTexture(cam.pixelWidth, cam.pixelHeight, 24);
				// The source holds only the clear colour because no scene is drawn; in Unity it
				// holds the camera's rendered image.
				source.Fill(cam.backgroundColor);
				for (int i = 0; i < effects.Count; i++)
				{
					RenderTexture dest = i == effects.Count - 1 ? cam.targetTexture : new RenderTexture(source.width, source.height, 24);
					Call(effects[i], Hook.OnRenderImage, new object[] { source, dest });
					source = dest;
				}
			}
		}

		// ---- lifecycle ----

		static MethodInfo[] Hooks(Type type)
		{
			MethodInfo[] hooks;
			if (s_hooks.TryGetValue(type, out hooks)) return hooks;
			hooks = new MethodInfo[(int)Hook.Count];
			for (int h = 0; h < hooks.Length; h++)
			{
				string name = ((Hook)h).ToString();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && hooks[h] == null; t = t.BaseType)
				{
					MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, s_hookParams[h], null);
					if (m != null && !m.IsAbstract) hooks[h] = m;
				}
			}
			return s_hooks[type] = hooks;
		}

		static void Call(MonoBehaviour mb, Hook hook, object[] args = null)
		{
			MethodInfo m = Hooks(mb.GetType())[(int)hook];
			// The return value is dropped, so a Start declared to return IEnumerator does not run
			// as a coroutine as it would in Unity. An exception thrown by a message unwinds Step
			// here, whereas Unity logs it and goes on with the other scripts.
			if (m != null) m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void RegisterGameObject(GameObject go) { s_objects.Add(go); }

		internal static void RegisterComponent(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null) return;
			s_behaviours.Add(b);
			Refresh(b);
		}

		internal static void RegisterClones(List<GameObject> gos)
		{
			foreach (GameObject go in gos)
			{
				s_objects.Add(go);
				foreach (Component c in go.m_components) if (c is Behaviour) s_behaviours.Add((Behaviour)c);
			}
			foreach (GameObject go in gos)
			{
				foreach (Component c in go.m_components.ToArray()) if (c is Behaviour) Refresh((Behaviour)c);
			}
		}

		/// <summary>Brings a behaviour's Awake / OnEnable / OnDisable up to date with its enabled flag and its object's activity.</summary>
		internal static void Refresh(Behaviour b)
		{
			GameObject go = b.m_gameObject;
			if (b.m_destroyed || b.m_dying || go == null || go.m_isAsset || go.m_destroyed || go.m_dying) return;
			bool active = go.activeInHierarchy;
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb != null && active && !mb.m_awoken)
			{
				mb.m_awoken = true;
				Call(mb, Hook.Awake);
				if (b.m_destroyed || b.m_dying) return;
				active = go.activeInHierarchy;
			}
			bool live = active && b.m_enabled;
			if (live == b.m_live) return;
			b.m_live = live;
			if (mb != null) Call(mb, live ? Hook.OnEnable : Hook.OnDisable);
			else b.OnLiveChanged(live);
		}

		internal static void RefreshSubtree(GameObject root)
		{
			List<GameObject> gos = new List<GameObject>();
			root.CollectSubtree(gos, true);
			foreach (GameObject go in gos)
			{
				foreach (Component c in go.m_components.ToArray()) if (c is Behaviour) Refresh((Behaviour)c);
			}
			if (!root.activeInHierarchy)
			{
				foreach (Coroutine c in s_coroutines)
				{
					GameObject owner = c.m_owner.m_gameObject;
					if (owner != null && !owner.activeInHierarchy) c.m_done = true;
				}
			}
		}

		internal static void AddCoroutine(Coroutine c) { s_coroutines.Add(c); }

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in s_coroutines) if (c.m_owner == owner && match(c)) c.m_done = true;
		}

		// ---- destruction ----

		internal static void RequestDestroy(Object obj, float delay)
		{
			obj.m_destroyPending = true;
			s_destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
		}

		static void ProcessDestroys()
		{
			for (int guard = 0; guard < 1000; guard++)
			{
				List<Object> due = new List<Object>();
				for (int i = 0; i < s_destroys.Count; i++)
				{
					if (s_destroys[i].Value <= Time.time) { due.Add(s_destroys[i].Key); s_destroys.RemoveAt(i--); }
				}
				if (due.Count == 0) break;
				foreach (Object o in due) DestroyNow(o);
			}
			Compact();
		}

		internal static void DestroyNow(Object o)
		{
			if (o.m_destroyed || o.m_dying) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				List<GameObject> gos = new List<GameObject>();
				go.CollectSubtree(gos, true);
				foreach (GameObject g in gos) g.m_dying = true;
				foreach (GameObject g in gos) foreach (Component c in g.m_components.ToArray()) Disable(c);
				foreach (GameObject g in gos)
				{
					foreach (Component c in g.m_components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.m_awoken && !mb.m_destroyed) { mb.m_dying = true; Call(mb, Hook.OnDestroy); }
					}
				}
				foreach (GameObject g in gos)
				{
					g.m_destroyed = true;
					foreach (Component c in g.m_components) { c.m_destroyed = true; c.OnDestroyed(); }
				}
				Transform t = go.m_transform;
				if (t.m_parent != null) t.m_parent.m_children.Remove(t);
				s_dirty = true;
				return;
			}
			if (o is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			Component comp = o as Component;
			if (comp != null)
			{
				Disable(comp);
				comp.m_dying = true;
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null && mb.m_awoken) Call(mb, Hook.OnDestroy);
				comp.m_destroyed = true;
				if (comp.m_gameObject != null) comp.m_gameObject.m_components.Remove(comp);
				comp.OnDestroyed();
				s_dirty = true;
				return;
			}
			o.m_destroyed = true;
			o.OnDestroyed();
		}

		static void Disable(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || !b.m_live || b.m_destroyed) return;
			b.m_live = false;
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb != null) Call(mb, Hook.OnDisable);
			else b.OnLiveChanged(false);
		}

		static void Compact()
		{
			if (!s_dirty) return;
			s_dirty = false;
			s_objects.RemoveAll(g => g.m_destroyed);
			s_behaviours.RemoveAll(b => b.m_destroyed);
			s_coroutines.RemoveAll(c => c.m_done || c.m_owner.m_destroyed);
		}

		// ---- lookup ----

		internal static List<GameObject> LiveGameObjects()
		{
			List<GameObject> list = new List<GameObject>(s_objects.Count);
			foreach (GameObject go in s_objects) if (!go.m_destroyed) list.Add(go);
			return list;
		}

		internal static IEnumerable<Object> FindLive(Type type)
		{
			foreach (GameObject go in LiveGameObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.m_components.ToArray())
				{
					if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
				}
			}
		}
	}
}
