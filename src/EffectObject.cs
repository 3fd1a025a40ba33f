/*
 * Abstract base for effect tasks. Effect.Entry gives each one a parent object, a position and an
 * integer parameter before returning it, and the protected fields expose these values to
 * subclasses.
 */
using UnityEngine;

namespace Evlelia
{
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	/// <summary>
	///  エフェクトオブジェクトクラス。
	/// </summary>
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	public abstract class EffectObject : Task
	{
		/// <summary>
		/// Stays null unless Entry was given a parent.
		/// </summary>
		protected Object	f_parent	= null;
		protected int		f_param		= 0;

		protected Vector3 f_position = new Vector3(0.0f, 0.0f, 0.0f);

		//!--------------------------------------------------------
		///  初期化。
		//!-------------------------------------------------------
		public override void OnAwake()
		{
			SetName("EffectObject");
		}
		
		//!--------------------------------------------------------
		///  スタート時。
		//!-------------------------------------------------------
		public override void OnStart()
		{
		}
		
		//!--------------------------------------------------------
		///  更新。
		//!-------------------------------------------------------
		public override void OnUpdate()
		{
		}		
		
		public void SetEffectParent(Object parent)
		{
			f_parent = parent;
		}

		public void SetEffectPosition(Vector3 position)
		{
			SetEffectPosition(position.x, position.y, position.z);
		}

		/// <summary>
		/// Writes into the existing f_position in place; the Vector3 overload forwards here.
		/// </summary>
		public void SetEffectPosition(float x, float y, float z)
		{
			f_position.Set(x, y, z);
		}

		public void SetParam(int param)
		{
			f_param = param;
		}
	}
}
