// Stand-in for the Unity engine: renderers (they keep a material and an enabled flag; nothing is drawn).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_material;
		bool m_ownsMaterial;

		public bool enabled { get; set; } = true;

		internal override void OnCloned()
		{
			base.OnCloned();
			m_ownsMaterial = false;
		}

		public Material sharedMaterial
		{
			get { return m_material; }
			set { m_material = value; m_ownsMaterial = false; }
		}

		/// <summary>This renderer's own copy of its material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!m_ownsMaterial || m_material == null)
				{
					Material own = m_material != null ? new Material(m_material) : new Material(Shader.Find("Diffuse"));
					own.name = (m_material != null ? m_material.name : "Default-Material") + " (Instance)";
					m_material = own;
					m_ownsMaterial = true;
				}
				return m_material;
			}
			set { m_material = value; m_ownsMaterial = true; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public sealed class MeshFilter : Component
	{
	}
}
