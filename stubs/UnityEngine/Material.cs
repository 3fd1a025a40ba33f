// Stand-in for the Unity engine: materials and shaders (properties are kept; nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, object> m_properties = new Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader != null ? shader.name : string.Empty;
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			m_properties = new Dictionary<string, object>(source.m_properties);
		}

		internal override void OnCloned()
		{
			base.OnCloned();
			m_properties = new Dictionary<string, object>(m_properties);
		}

		public Shader shader { get; set; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		/// <summary>True for "_Color", "_MainTex" and any property set on this material.</summary>
		public bool HasProperty(string propertyName)
		{
			// Unity answers from the properties the shader declares, not from what was set on the
			// material.
			return propertyName == "_Color" || propertyName == "_MainTex" || m_properties.ContainsKey(propertyName);
		}

		T Get<T>(string key, T fallback)
		{
			object v;
			return m_properties.TryGetValue(key, out v) && v is T ? (T)v : fallback;
		}

		public void SetColor(string propertyName, Color color) { m_properties[propertyName] = color; }
		public Color GetColor(string propertyName) { return Get(propertyName, propertyName == "_Color" ? Color.white : Color.clear); }
		public void SetFloat(string propertyName, float value) { m_properties[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetInt(string propertyName, int value) { m_properties[propertyName] = (float)value; }
		public int GetInt(string propertyName) { return (int)Get(propertyName, 0f); }
		public void SetVector(string propertyName, Vector4 vector) { m_properties[propertyName] = vector; }
		public Vector4 GetVector(string propertyName) { return Get(propertyName, Vector4.zero); }
		public void SetTexture(string propertyName, Texture texture) { m_properties[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

		Shader() { }

		/// <summary>Every shader name is known; the same name gives the same shader.</summary>
		public static Shader Find(string name)
		{
			Shader s;
			// Unity returns null for a shader name it cannot find; here a shader is made for any
			// name.
			if (!s_shaders.TryGetValue(name, out s) || !s) s_shaders[name] = s = new Shader { name = name };
			return s;
		}
	}
}
