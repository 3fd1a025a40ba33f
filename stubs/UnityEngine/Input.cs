// Stand-in for the Unity engine: keys, touches and sensors, fed by the host between frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	/// <summary>
	/// Unity's Touch also carries deltaTime, pressure, radius and type, which this stub lacks.
	/// </summary>
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>
	/// The readings are fixed as for a device lying flat and still, and setting enabled changes
	/// none of them; Unity reports the device's live gyroscope data.
	/// </summary>
	public class Gyroscope
	{
		public bool enabled { get; set; }
		public Quaternion attitude { get { return Quaternion.identity; } }
		public Vector3 rotationRate { get { return Vector3.zero; } }
		public Vector3 userAcceleration { get { return Vector3.zero; } }
		public Vector3 gravity { get { return new Vector3(0f, 0f, -1f); } }
	}

	/// <summary>The device lies still and flat; keys and touches come from SetKey and SetTouch.</summary>
	public static class Input
	{
		class HostTouch
		{
			public Vector2 position;
			public bool held;
			public bool pressed;
		}

		static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_pressed = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_frame = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_previous = new HashSet<KeyCode>();
		static readonly SortedDictionary<int, HostTouch> s_host = new SortedDictionary<int, HostTouch>();
		static Touch[] s_touches = new Touch[0];
		static readonly Gyroscope s_gyro = new Gyroscope();

		// ---- fed by the host (not Unity API) ----

		/// <summary>Holds or releases a key; a key pressed and released between two frames still counts for one frame.</summary>
		public static void SetKey(KeyCode key, bool held)
		{
			if (held) { s_held.Add(key); s_pressed.Add(key); }
			else s_held.Remove(key);
		}

		/// <summary>Puts a finger down at a screen position (pixels, origin bottom-left), moves it, or lifts it.</summary>
		public static void SetTouch(int fingerId, Vector2 position, bool held)
		{
			HostTouch t;
			if (!s_host.TryGetValue(fingerId, out t))
			{
				if (!held) return;
				s_host[fingerId] = t = new HostTouch();
			}
			t.position = position;
			t.held = held;
			if (held) t.pressed = true;
		}

		internal static void BeginFrame()
		{
			s_previous = s_frame;
			s_frame = new HashSet<KeyCode>(s_held);
			s_frame.UnionWith(s_pressed);
			s_pressed.Clear();

			Dictionary<int, Touch> last = new Dictionary<int, Touch>();
			foreach (Touch t in s_touches) if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled) last[t.fingerId] = t;
			SortedSet<int> ids = new SortedSet<int>(s_host.Keys);
			ids.UnionWith(last.Keys);
			List<Touch> next = new List<Touch>();
			foreach (int id in ids)
			{
				HostTouch h;
				s_host.TryGetValue(id, out h);
				Touch prev;
				bool had = last.TryGetValue(id, out prev);
				bool down = h != null && (h.held || h.pressed);
				if (!down && !had) { s_host.Remove(id); continue; }
				Touch t = new Touch();
				t.fingerId = id;
				t.position = h != null ? h.position : prev.position;
				t.deltaPosition = had ? t.position - prev.position : Vector2.zero;
				// Every touch reports one tap here; Unity counts quick repeated taps at the same
				// spot.
				t.tapCount = 1;
				if (!had) t.phase = TouchPhase.Began;
				else if (!down) t.phase = TouchPhase.Ended;
				else t.phase = t.deltaPosition.sqrMagnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
				next.Add(t);
				if (h != null)
				{
					h.pressed = false;
					if (!h.held && had) s_host.Remove(id);
				}
			}
			s_touches = next.ToArray();
		}

		internal static void ResetState()
		{
			s_held.Clear();
			s_pressed.Clear();
			s_frame = new HashSet<KeyCode>();
			s_previous = new HashSet<KeyCode>();
			s_host.Clear();
			s_touches = new Touch[0];
			s_gyro.enabled = false;
		}

		// ---- Unity API ----

		public static bool GetKey(KeyCode key) { return s_frame.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_frame.Contains(key) && !s_previous.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !s_frame.Contains(key) && s_previous.Contains(key); }
		/// <summary>"Horizontal" and "Vertical" from the arrow and WASD keys, without smoothing.</summary>
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal": return Axis(KeyCode.RightArrow, KeyCode.D, KeyCode.LeftArrow, KeyCode.A);
				case "Vertical": return Axis(KeyCode.UpArrow, KeyCode.W, KeyCode.DownArrow, KeyCode.S);
				default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			}
		}

		static float Axis(KeyCode plus1, KeyCode plus2, KeyCode minus1, KeyCode minus2)
		{
			float v = 0f;
			if (GetKey(plus1) || GetKey(plus2)) v += 1f;
			if (GetKey(minus1) || GetKey(minus2)) v -= 1f;
			return v;
		}

		public static int touchCount { get { return s_touches.Length; } }

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= touchCount) throw new ArgumentException("Index out of bounds.");
			return s_touches[index];
		}

		/// <summary>
		/// Fixed at the value for a flat, resting device; Unity reads the device's accelerometer.
		/// </summary>
		public static Vector3 acceleration { get { return new Vector3(0f, 0f, -1f); } }
		public static Gyroscope gyro { get { return s_gyro; } }
	}
}
