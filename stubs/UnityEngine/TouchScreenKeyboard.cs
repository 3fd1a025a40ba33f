// Stand-in for the Unity engine: the on-screen keyboard; it stays open until the host finishes it.
namespace UnityEngine
{
	public enum TouchScreenKeyboardType
	{
		Default = 0,
		NumberPad = 4,
	}

	public class TouchScreenKeyboard
	{
		static TouchScreenKeyboard s_current;
		bool m_active;

		TouchScreenKeyboard(string text)
		{
			this.text = text ?? string.Empty;
			m_active = true;
		}

		public string text { get; set; }
		public bool done { get; private set; }
		public bool wasCanceled { get; private set; }

		public bool active
		{
			get { return m_active; }
			set
			{
				m_active = value;
				if (!value && s_current == this) s_current = null;
			}
		}

		public static bool visible { get { return s_current != null; } }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			s_current = new TouchScreenKeyboard(text);
			return s_current;
		}

		/// <summary>The user types this text and presses done, or cancels (not Unity API).</summary>
		public static void Finish(string text, bool canceled = false)
		{
			TouchScreenKeyboard k = s_current;
			if (k == null) return;
			k.text = text ?? string.Empty;
			k.done = true;
			k.wasCanceled = canceled;
			k.active = false;
		}

		internal static void ResetState() { s_current = null; }
	}
}
