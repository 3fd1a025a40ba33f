/*
 * Keeps a fixed-size table of active effect tasks. Entry creates an effect task in the first empty
 * slot and gives it a position, parent and parameter, and OnLateUpdate empties the slots whose
 * effect has exited. Cancel and CancelAll only ask effects to exit; their slots and the live count
 * are released on a later OnLateUpdate. SetObjectMax replaces the table, so it stops tracking
 * anything still running.
 */
using System;
using UnityEngine;

namespace Evlelia
{
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	/// <summary>
	///  エフェクト制御クラス。
	/// </summary>
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	public class Effect : Task
	{
		// 定数定義
		const int DEFAULT_EFFECT_OBJECT_MAX = 10;

		/// <summary>
		/// Slot table in which a null entry is free; after SetObjectMax its length equals
		/// f_objectMax.
		/// </summary>
		EffectObject[]	f_effectObjects		= null;		// エフェクトオブジェクト
		int				f_objectMax			= 0;		// エフェクトオブジェクト配列最大値
		/// <summary>
		/// Counts filled slots, including effects that were told to exit but have not yet been
		/// cleared by OnLateUpdate.
		/// </summary>
		int				f_entryEffectNum	= 0;		// 発生中エフェクト数

		//!--------------------------------------------------------
		///  初期化。
		//!-------------------------------------------------------
		public override void OnAwake()
		{
			SetName("Effect");
			// On the first call f_objectMax is still 0, so CancelAll loops zero times and never
			// reads the table, which does not exist yet.
			SetObjectMax(DEFAULT_EFFECT_OBJECT_MAX);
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
		
		//!--------------------------------------------------------
		///  最終更新。
		//!-------------------------------------------------------
		public override void OnLateUpdate()
		{
			// Each exited effect frees its slot and lowers the count, which makes room for later
			// Entry calls.
			for (int i = 0; i < f_objectMax; ++i)
			{
				if (f_effectObjects[i] != null)
				{
					if (f_effectObjects[i].IsExited())
					{
						--f_entryEffectNum;
						f_effectObjects[i] = null;
					}
				}
			}
		}	

		//!--------------------------------------------------------
		/// <summary>
		/// エフェクトオブジェクト発生。
		/// </summary>
		//!-------------------------------------------------------
		/// <param name="type">エフェクトタスククラスのタイプ</param>
		/// <param name="position">エフェクトの表示位置</param>
		/// <param name="param">エフェクトの独自パラメータ</param>
		//!-------------------------------------------------------
		public EffectObject Entry(Type type, Vector3 position, int param = 0)
		{
			// Goes through the float overload, which passes a null parent.
			return Entry(type, position.x, position.y, position.z, param);
		}

		//!--------------------------------------------------------
		/// <summary>
		/// エフェクトオブジェクト発生。
		/// </summary>
		//!--------------------------------------------------------
		/// <param name="type">エフェクトタスククラスのタイプ</param>
		/// <param name="x">エフェクトの表示位置</param>
		/// <param name="y">エフェクトの表示位置</param>
		/// <param name="z">エフェクトの表示位置</param>
		/// <param name="param">エフェクトの独自パラメータ</param>
		//!--------------------------------------------------------
		public EffectObject Entry(Type type, float x = 0.0f, float y = 0.0f, float z = 0.0f, int param = 0)
		{
			return Entry(type, null, x, y, z, param);
		}

		//!--------------------------------------------------------
		/// <summary>
		/// エフェクトオブジェクト発生。
		/// </summary>
		//!-------------------------------------------------------
		/// <param name="type">エフェクトタスククラスのタイプ</param>
		/// <param name="parent">親となるオブジェクト</param>
		/// <param name="position">エフェクトの表示位置</param>
		/// <param name="param">エフェクトの独自パラメータ</param>
		//!-------------------------------------------------------
		public EffectObject Entry(Type type, Object parent, Vector3 position, int param = 0)
		{
			return Entry(type, parent, position.x, position.y, position.z, param);
		}

		//!--------------------------------------------------------
		/// <summary>
		/// エフェクトオブジェクト発生。
		/// </summary>
		//!--------------------------------------------------------
		/// <param name="type">エフェクトタスククラスのタイプ</param>
		/// <param name="parent">親となるオブジェクト</param>
		/// <param name="x">エフェクトの表示位置</param>
		/// <param name="y">エフェクトの表示位置</param>
		/// <param name="z">エフェクトの表示位置</param>
		/// <param name="param">エフェクトの独自パラメータ</param>
		//!--------------------------------------------------------
		public EffectObject Entry(Type type, Object parent, float x = 0.0f, float y = 0.0f, float z = 0.0f, int param = 0)
		{
			// First-fit search: with slots {A, null, B}, the new effect goes to index 1.
			for (int i = 0; i < f_objectMax; ++i)
			{
				if (f_effectObjects[i] == null)
				{
					// The created task must be an EffectObject, or the cast throws
					// InvalidCastException.
					f_effectObjects[i] = (EffectObject)AddTask(type);
					// A null parent leaves the effect's parent field at its default of null.
					if (parent != null)
					{
						f_effectObjects[i].SetEffectParent(parent);
					}
					f_effectObjects[i].SetEffectPosition(x, y, z);
					f_effectObjects[i].SetParam(param);
					++f_entryEffectNum;

					return f_effectObjects[i];
				}
			}

			// Every slot is full, so nothing is created and the caller gets null.
			return null;
		}

		//!--------------------------------------------------------
		/// <summary>
		/// 最大表示数を設定。
		/// </summary>
		//!-------------------------------------------------------
		/// <param name="objectMaxValue">最大数</param>
		//!-------------------------------------------------------
		public void SetObjectMax(int objectMaxValue)
		{
			// Existing effects are told to exit before the table is replaced, because the new
			// table no longer tracks them and OnLateUpdate could not clear them.
			CancelAll();

			f_effectObjects = null;

			f_objectMax = objectMaxValue;
			f_effectObjects = new EffectObject[f_objectMax];

			for (int i = 0; i < f_objectMax; ++i)
			{
				f_effectObjects[i] = null;
			}
			
			// The count starts again at 0 with the empty table, even though cancelled effects may
			// still be finishing.
			f_entryEffectNum = 0;
		}

		//!--------------------------------------------------------
		/// <summary>
		/// すべてのエフェクトの表示を終了。
		/// </summary>
		//!-------------------------------------------------------
		public void CancelAll()
		{
			for (int i = 0; i < f_objectMax; ++i)
			{
				if (f_effectObjects[i] != null)
				{
					f_effectObjects[i].Exit();
				}
			}
		}

		//!--------------------------------------------------------
		/// <summary>
		/// エフェクトの表示を終了。
		/// </summary>
		//!-------------------------------------------------------
		/// <param name="effectObjects">エフェクトオブジェクト配列</param>
		//!-------------------------------------------------------
		public void Cancel(EffectObject[] effectObjects)
		{
			// Null or empty arrays do nothing, and null entries are skipped by the single-object
			// overload.
			if (effectObjects != null && effectObjects.Length > 0)
			{
				for (int i = 0; i < effectObjects.Length; ++i)
				{
					Cancel(effectObjects[i]);
				}
			}		
		}

		//!--------------------------------------------------------
		/// <summary>
		/// エフェクトの表示を終了。
		/// </summary>
		//!-------------------------------------------------------
		/// <param name="effectObject">エフェクトオブジェクト</param>
		//!-------------------------------------------------------
		public void Cancel(EffectObject effectObject)
		{
			if (effectObject != null)
			{
				// Only requests the exit; the slot is freed once OnLateUpdate sees IsExited.
				effectObject.Exit();
			}
		}

		//!--------------------------------------------------------
		/// <summary>
		/// 表示中のエフェクト数を取得。
		/// </summary>
		//!-------------------------------------------------------
		/// <returns>発生中エフェクト数</returns>
		//!-------------------------------------------------------
		public int GetEntryEffectNum()
		{
			return f_entryEffectNum;
		}
	}
}
