// Stand-in for the Unity engine: Resources.Load (files from the Resources folder as text assets; blank placeholders for art).
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_bytes;

		internal TextAsset(string name, byte[] bytes) { this.name = name; m_bytes = bytes; }

		public byte[] bytes { get { return (byte[])m_bytes.Clone(); } }

		public string text
		{
			get
			{
				int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
			}
		}
	}

	/// <summary>
	/// A path names a file under the folder "Resources" (beside the program, else in the working directory or one above it)
	/// without its extension, and loads as a TextAsset. A missing prefab, sound, texture or material loads as a blank
	/// one of the asked type (a prefab is a GameObject outside the scene); anything else missing loads as null.
	/// </summary>
	public static class Resources
	{
		static readonly string[] Extensions = { ".bytes", ".txt", ".tsv", ".csv", ".json", ".xml" };
		static string s_root;

		static string Root()
		{
			if (s_root != null) return s_root;
			string beside = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (Directory.Exists(beside)) return s_root = beside;
			for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
			{
				string candidate = Path.Combine(d.FullName, "Resources");
				if (Directory.Exists(candidate)) return s_root = candidate;
			}
			return beside;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Type type = systemTypeInstance;
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				foreach (string ext in Extensions)
				{
					string file = Path.Combine(Root(), path + ext);
					if (File.Exists(file)) return new TextAsset(name, File.ReadAllBytes(file));
				}
			}
			if (type == typeof(Object) || type == typeof(GameObject)) return new GameObject(name, true);
			if (type == typeof(AudioClip)) return AudioClip.Create(name, 0, 1, 44100, false);
			if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
			if (type == typeof(Material)) return new Material(Shader.Find("Diffuse")) { name = name };
			return null;
		}
	}
}
