// Stand-in for the Unity engine: Animator (parameters and the current state are kept; there are no clips, so a state is over one frame after it starts).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string m_name;
		internal float m_normalizedTime;

		/// <summary>Matches "State" or "Layer.State".</summary>
		public bool IsName(string name)
		{
			if (m_name == null || name == null) return false;
			return name == m_name || name.EndsWith("." + m_name) || m_name.EndsWith("." + name);
		}

		public float normalizedTime { get { return m_normalizedTime; } }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> m_parameters = new Dictionary<string, object>();
		string m_state;
		int m_stateFrame;

		public float speed { get; set; } = 1f;
		public float playbackTime { get; set; }

		internal override void OnCloned()
		{
			base.OnCloned();
			m_parameters = new Dictionary<string, object>(m_parameters);
		}

		/// <summary>A trigger reads as a true bool parameter until it is reset.</summary>
		public void SetTrigger(string name) { m_parameters[name] = true; }
		public void ResetTrigger(string name) { m_parameters[name] = false; }
		public void SetBool(string name, bool value) { m_parameters[name] = value; }
		public bool GetBool(string name) { object v; return m_parameters.TryGetValue(name, out v) && v is bool && (bool)v; }

		public void Play(string stateName) { Play(stateName, -1); }

		public void Play(string stateName, int layer)
		{
			m_state = stateName;
			m_stateFrame = EngineLoop.framesBegun;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.m_name = m_state;
			info.m_normalizedTime = m_state == null || EngineLoop.framesBegun > m_stateFrame ? 1f : 0f;
			return info;
		}
	}
}
