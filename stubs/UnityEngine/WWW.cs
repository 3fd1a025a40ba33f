// Stand-in for the Unity engine: WWW (file:// URLs are read from disk; anything else fails with "no network").
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		byte[] m_bytes = new byte[0];

		public WWW(string url)
		{
			this.url = url;
			if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = Uri.UnescapeDataString(url.Substring("file://".Length));
				try { m_bytes = File.ReadAllBytes(path); }
				catch (Exception e) { error = "Couldn't open file " + path + ": " + e.Message; }
			}
			else
			{
				error = "no network";
			}
		}

		public string url { get; private set; }
		public bool isDone { get { return true; } }
		public string error { get; private set; }
		public byte[] bytes { get { return m_bytes; } }
		public string text { get { return Encoding.UTF8.GetString(m_bytes); } }

		public void Dispose() { }
	}
}
