// Stand-in for the Unity engine: coroutines and what they can wait on (a frame, seconds, another coroutine, a WWW).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	/// <summary>A running coroutine: a stack of enumerators (a yielded enumerator runs nested) and what the top one waits on.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		enum Wait { None, Frame, Seconds, Other }

		internal readonly MonoBehaviour m_owner;
		internal readonly IEnumerator m_root;
		internal bool m_done;
		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		Wait m_wait;
		float m_until;
		object m_waitOn;
		int m_frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_root = routine;
			m_stack.Push(routine);
		}

		/// <summary>Whatever it waits on, a coroutine resumes in a later frame than the one it yielded in.</summary>
		bool Ready()
		{
			if (m_wait == Wait.None) return true;
			if (m_frame >= EngineLoop.framesBegun) return false;
			if (m_wait == Wait.Seconds) return Time.time >= m_until;
			if (m_wait == Wait.Other) return m_waitOn is Coroutine ? ((Coroutine)m_waitOn).m_done : ((WWW)m_waitOn).isDone;
			return true;
		}

		/// <summary>Runs the coroutine until its next wait, if what it waits on is over.</summary>
		internal void Advance()
		{
			while (!m_done && Ready())
			{
				IEnumerator top = m_stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch
				{
					m_done = true;
					throw;
				}
				if (m_done) return;
				m_wait = Wait.None;
				if (!more)
				{
					m_stack.Pop();
					if (m_stack.Count == 0) m_done = true;
					continue;
				}
				object y = top.Current;
				m_frame = EngineLoop.framesBegun;
				m_waitOn = y;
				if (y is WaitForSeconds) { m_wait = Wait.Seconds; m_until = Time.time + ((WaitForSeconds)y).m_seconds; }
				else if (y is IEnumerator) { m_stack.Push((IEnumerator)y); continue; }
				else if (y is Coroutine || y is WWW) m_wait = Wait.Other;
				else m_wait = Wait.Frame;
				return;
			}
		}
	}
}
