/*
 * Tracks, per tween type, whether a tween on one graphic part is still running, and passes tween
 * callbacks to the owning GraphicObject along with that part. Initialized must run first, since
 * the event handlers call f_sprite without a null check. Start and update mark a type as
 * processing, and complete and cancel clear it. IsFinishedTween reads that flag, and any lookup of
 * an unknown type creates its record on demand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evlelia
{
	public class UITweenListener : Object
	{
		public class TweenInfo
		{
			public bool processing = false;
			/// <summary>
			/// Stays -1 until AddTweenInfo sets the type.
			/// </summary>
			public int moveEventType = -1;
		}

		protected GraphicObject f_sprite = null;
		protected GraphicObject.PartsInfo f_partsInfo = null;
		protected string f_colorPropertyName = string.Empty;
		protected List<TweenInfo> f_tweenInfos = new List<TweenInfo>();

		public UITweenListener()
		{
		}

		protected TweenInfo GetTweenInfo(int moveEventType)
		{
			// Linear search that returns null when the type has no record yet.
			return f_tweenInfos.Find(c => c.moveEventType == moveEventType);
		}

		protected TweenInfo AddTweenInfo(int moveEventType)
		{
			TweenInfo info = new TweenInfo();
			info.moveEventType = moveEventType;
			f_tweenInfos.Add(info);

			return info;
		}

		public virtual void Initialized(GraphicObject sprite, GraphicObject.PartsInfo partsInfo)
		{
			f_sprite = sprite;
			f_partsInfo = partsInfo;
		}

		public virtual void OnTweenEventStart(int moveEventType)
		{
			TweenInfo info = GetTweenInfo(moveEventType);
			if (info == null) {
				info = AddTweenInfo(moveEventType);
			}
			info.processing = true;
			f_sprite.UpdateTweenEvent(GraphicObject.MoveEventState.Start, moveEventType, false, f_partsInfo);
		}

		public virtual void OnTweenEventUpdate(int moveEventType)
		{
			TweenInfo info = GetTweenInfo(moveEventType);
			if (info == null) {
				info = AddTweenInfo(moveEventType);
			}
			info.processing = true;

			f_sprite.UpdateTweenEvent(GraphicObject.MoveEventState.Update, moveEventType, false, f_partsInfo);
		}

		public virtual void OnTweenEventComplete(int moveEventType)
		{
			TweenInfo info = GetTweenInfo(moveEventType);
			if (info == null) {
				info = AddTweenInfo(moveEventType);
			}
			info.processing = false;

			f_sprite.UpdateTweenEvent(GraphicObject.MoveEventState.Complete, moveEventType, true, f_partsInfo);
		}

		// 補間開始
		public virtual void StartTween(int moveEventType)
		{
			TweenInfo info = GetTweenInfo(moveEventType);
			if (info == null) {
				info = AddTweenInfo(moveEventType);
			}
			info.processing = true;
		}

		// 補間中断
		public virtual void CancelTween(int moveEventType)
		{
			// Only the five built-in types have their flag cleared here; other types, such as the
			// pin-hole type 1000, are left to subclasses.
			switch (moveEventType) {
			case GraphicObject.TWEEN_TYPE_MOVE:
			case GraphicObject.TWEEN_TYPE_ROTATE:
			case GraphicObject.TWEEN_TYPE_SCALE:
			case GraphicObject.TWEEN_TYPE_COLOR:
			case GraphicObject.TWEEN_TYPE_ALPHA:
				TweenInfo info = GetTweenInfo(moveEventType);
				if (info == null) {
					info = AddTweenInfo(moveEventType);
				}
				info.processing = false;
				break;
			}

			// Stopping a tween needs a part object; without one, only the flag is cleared. Colour
			// and alpha both use StopValueTo.
			if (f_partsInfo != null) {
				switch (moveEventType) {
				case GraphicObject.TWEEN_TYPE_MOVE:
					Tween.StopMoveTo(f_partsInfo.gameObject);
					break;
				case GraphicObject.TWEEN_TYPE_ROTATE:
					Tween.StopRotateTo(f_partsInfo.gameObject);
					break;
				case GraphicObject.TWEEN_TYPE_SCALE:
					Tween.StopScaleTo(f_partsInfo.gameObject);
					break;
				case GraphicObject.TWEEN_TYPE_COLOR:
					Tween.StopValueTo(f_partsInfo.gameObject);
					break;
				case GraphicObject.TWEEN_TYPE_ALPHA:
					Tween.StopValueTo(f_partsInfo.gameObject);
					break;
				}
			}
		}

		// 補間終了
		public virtual bool IsFinishedTween(int moveEventType)
		{
			// An unknown type gets a new record with processing false, so it reports finished.
			TweenInfo info = GetTweenInfo(moveEventType);
			if (info == null) {
				info = AddTweenInfo(moveEventType);
			}

			return !info.processing;
		}

		/// <summary>
		/// Ignored when there is no part. Each update marks the type as processing, so
		/// IsFinishedTween reports false until a complete or a cancel.
		/// </summary>
		public virtual void OnTweenColorEventUpdate(Color value)
		{
			if (f_partsInfo != null) {
				UITweenListener.TweenInfo info = GetTweenInfo(GraphicObject.TWEEN_TYPE_COLOR);
				if (info == null) {
					info = AddTweenInfo(GraphicObject.TWEEN_TYPE_COLOR);
				}
				info.processing = true;

				f_sprite.OnTweenColorEventUpdate(value, f_partsInfo);
			}
		}

		public virtual void OnTweenAlphaEventUpdate(float value)
		{
			if (f_partsInfo != null) {
				UITweenListener.TweenInfo info = GetTweenInfo(GraphicObject.TWEEN_TYPE_ALPHA);
				if (info == null) {
					info = AddTweenInfo(GraphicObject.TWEEN_TYPE_ALPHA);
				}
				info.processing = true;

				f_sprite.OnTweenAlphaEventUpdate(value, f_partsInfo);
			}
		}
	}
}
