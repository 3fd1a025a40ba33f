/*
 * Tracks one button's input as one-frame flags (clicked, downed, released, repeated,
 * double-clicked) plus a held pressed state. Each transition plays its sound effect and Animator
 * clip, and a click also calls the decided callback. Input comes from pointer handlers (OnPressEx,
 * OnReleaseEx, OnClickEx) or from SetStatus, which replays the same Press, Release and Click
 * steps. UpdateListener runs per frame after the flags are read: it clears the one-frame flags,
 * ends state from a release and advances the repeat counter while held.
 */
using System;
using UnityEngine;

namespace Evlelia
{
	public class UIButtonListener : Object
	{
		private string f_buttonName = string.Empty;
		private string f_clickedSound = string.Empty;
		private string f_doubleClickedSound = string.Empty;
		private string f_pressedSound = string.Empty;
		private string f_releasedSound = string.Empty;
		private string f_repeatedSound = string.Empty;
		/// <summary>
		/// Trigger set by the last non-immediate PlayAnimation; it is reset before the next clip
		/// plays, so a stale trigger cannot fire later.
		/// </summary>
		private string f_playClipName = string.Empty;

		private ButtonAnimationController f_animationController = null;
		private Animator f_animator = null;
		private bool f_enabled = true;
		private bool f_clicked = false;
		private bool f_doubleClicked = false;
		private bool f_downed = false;
		private bool f_pressed = false;
		private bool f_released = false;
		private bool f_repeated = false;
		private bool f_draged = false;
		private bool f_selected = false;
		private bool f_deselected = false;
		private bool f_dragedOver = false;
		/// <summary>
		/// Number of UpdateListener calls while held; repeating starts when it reaches
		/// systemConfig.buttonRepeatFrame.
		/// </summary>
		private int f_repeatCounter = 0;

		public delegate void ProcessCallback(GameObject buttonObject);
		private ProcessCallback OnDecided;

		public UIButtonListener()
		{
		}

		public override void OnAwake()
		{
			f_buttonName = gameObject.name;

			// Default sounds come from systemConfig; the Set*Sound methods replace them, and an
			// empty name silences that sound.
			f_clickedSound = systemConfig.buttonSeDefaultFileName.decided;
			f_pressedSound = systemConfig.buttonSeDefaultFileName.pressed;
			f_releasedSound = systemConfig.buttonSeDefaultFileName.released;
			f_doubleClickedSound = systemConfig.buttonSeDefaultFileName.doubleClicked;
			f_repeatedSound = systemConfig.buttonSeDefaultFileName.repeated;
		}

		public virtual void UpdateListener()
		{
			f_clicked = false;
			f_doubleClicked = false;
			f_downed = false;

			// On the update after a release, the repeat and drag state is cleared; released itself
			// stays readable until the end of this call.
			if (f_released) {
				f_pressed = false;
				f_repeated = false;
				f_repeatCounter = 0;
				f_dragedOver = false;
				f_draged = false;
			}
			if (f_pressed) {
				// With buttonRepeatFrame 30, held updates 1 to 29 leave repeated false; from
				// update 30 on, repeated is true and the repeat sound plays on every update.
				f_repeatCounter ++;
				if (f_repeatCounter < systemConfig.buttonRepeatFrame) {
					f_repeated = false;
				}
				else {
					f_repeated = true;
					if (!string.IsNullOrEmpty(f_repeatedSound)) {
						sound.effect.PlayOneShot(f_repeatedSound);
					}
				}
			}
			f_released = false;
		}

		/// <summary>
		/// Forces a status and chooses steps by whether the button is held, so the flags match real
		/// input. For example, Decided on an idle button runs Reset, a silent Press and a Click
		/// with sound, leaving clicked and released true.
		/// </summary>
		public virtual void SetStatus(MenuSprite.ButtonStatus buttonStatus)
		{
			switch (buttonStatus) {
			case MenuSprite.ButtonStatus.Normal:
				if (f_pressed) {
					Release(false, true);
				}
				else {
					Reset();
				}
				break;
			case MenuSprite.ButtonStatus.Downed:
				if (f_pressed) {
					// If the button is already held, only downed is set, and no sound or animation
					// plays again.
					f_downed = true;
				}
				else {
					Reset();
					Press(true, true);
				}
				break;
			case MenuSprite.ButtonStatus.Decided:
				if (f_pressed) {
					Click(true, true);
				}
				else {
					Reset();
					Press(false, true);
					Click(true, false);
				}
				break;
			case MenuSprite.ButtonStatus.DoubleClicked:
				if (f_pressed) {
					Click(true, true);
				}
				else {
					Reset();
					Press(false, true);
					Click(true, false);
				}
				// OnDoubleClick runs after the click and does nothing if a double click was
				// already flagged.
				OnDoubleClick();
				break;
			case MenuSprite.ButtonStatus.Touched:
				if (!f_pressed) {
					Reset();
					Press(true);
				}
				break;
			case MenuSprite.ButtonStatus.Canceled:
				if (f_pressed) {
					Release(true);
				}
				else {
					Reset();
					Press(false, true);
					// On an idle button, a silent press followed by a release leaves released true
					// and clicked false, so IsCanceled reports true.
					Release(true, false);
				}
				break;
			case MenuSprite.ButtonStatus.Repeated:
				Reset();
				Press(true);
				f_repeated = true;
				// Starting the counter at the threshold makes the next UpdateListener keep
				// repeated true.
				f_repeatCounter = systemConfig.buttonRepeatFrame;
				break;
			case MenuSprite.ButtonStatus.Invalided:
				if (f_pressed) {
					Release(false, true);
				}
				else {
					Reset();
				}
				break;
			}
		}

		private void Press(bool soundPlay = true, bool immediate = true)
		{
			// downed is true only on the change into pressed, not while the button is already
			// held.
			f_downed = !f_pressed;
			f_pressed = true;

			if (soundPlay && !string.IsNullOrEmpty(f_pressedSound)) {
				sound.effect.PlayOneShot(f_pressedSound);
			}

			PlayAnimation(ButtonAnimationController.AnimationTrigger.Pressed, immediate);
		}

		private void Release(bool soundPlay = true, bool immediate = true)
		{
			f_released = true;
			f_pressed = false;
			f_downed = false;

			if (soundPlay && !string.IsNullOrEmpty(f_releasedSound)) {
				sound.effect.PlayOneShot(f_releasedSound);
			}

			PlayAnimation(ButtonAnimationController.AnimationTrigger.Released, immediate);
		}

		/// <summary>
		/// A click also marks the button released and not pressed, so it ends the press in the same
		/// step; the decided callback runs last.
		/// </summary>
		private void Click(bool soundPlay = true, bool immediate = true)
		{
			f_clicked = true;
			f_released = true;
			f_pressed = false;
			f_downed = false;

			if (soundPlay && !string.IsNullOrEmpty(f_clickedSound)) {
				sound.effect.PlayOneShot(f_clickedSound);
			}

			PlayAnimation(ButtonAnimationController.AnimationTrigger.Decided, immediate);

			if (OnDecided != null) {
				OnDecided(gameObject);
			}
		}

		public virtual void OnPress()
		{
		}

		public virtual void OnRelease()
		{
		}

		public virtual void OnClick()
		{
		}

		public virtual void OnPressEx(int fingerID)
		{
			if (!f_pressed && f_enabled && CheckFingerID(fingerID)) {
				Press();
			}
		}

		public virtual void OnReleaseEx(int fingerID)
		{
			// A release counts as a click only when the button was held, no click has fired yet,
			// and either no drag began or the pointer was dragged back over the button.
			if (!f_released && f_enabled && CheckFingerID(fingerID)) {
				if (f_pressed && !f_clicked) {
					if (!f_draged || (f_draged && f_dragedOver)) {
						OnClickEx(fingerID);
					}
				}
				f_released = true;
				// After a click, Release is skipped so its sound and animation don't follow the
				// decided ones.
				if (!f_clicked) {
					Release();
				}
				f_pressed = false;
			}
		}

		public virtual void OnClickEx(int fingerID)
		{
			if (!f_clicked && f_enabled && CheckFingerID(fingerID)) {
				Click();
			}
		}

		public virtual void OnSelect()
		{
			f_selected = true;
		}

		public virtual void OnDeselect()
		{
			f_deselected = true;
		}

		public virtual void OnDoubleClick()
		{
			if (!f_doubleClicked) {
				f_doubleClicked = true;
				if (!string.IsNullOrEmpty(f_doubleClickedSound)) {
					sound.effect.PlayOneShot(f_doubleClickedSound);
				}
				PlayAnimation(ButtonAnimationController.AnimationTrigger.DoubleClicked, false);
			}
		}

		public virtual void OnDragStart()
		{
			f_draged = true;
		}

		public virtual void OnDragEnd()
		{
			f_draged = false;
		}

		public virtual void OnDragOver()
		{
			f_dragedOver = true;
		}

		public virtual void OnDragOut()
		{
			f_dragedOver = false;
		}

		public virtual void OnDrag()
		{
		}

		public virtual bool IsClicked()
		{
			return f_clicked;
		}

		public virtual bool IsDowned()
		{
			return f_downed;
		}

		public virtual bool IsPressed()
		{
			return f_pressed;
		}

		public virtual bool IsReleased()
		{
			return f_released;
		}

		public virtual bool IsDoubleClicked()
		{
			return f_doubleClicked;
		}

		public virtual bool IsRepeated()
		{
			return f_repeated;
		}

		public virtual bool IsCanceled()
		{
			return f_released && !f_clicked;
		}

		public virtual void SetClickedSound(string soundName)
		{
			f_clickedSound = soundName;
		}

		public virtual void SetPressedSound(string soundName)
		{
			f_pressedSound = soundName;
		}

		public virtual void SetReleasedSound(string soundName)
		{
			f_releasedSound = soundName;
		}


		public virtual void SetDoubleClickedSound(string soundName)
		{
			f_doubleClickedSound = soundName;
		}

		public virtual void SetRepeatedSound(string soundName)
		{
			f_repeatedSound = soundName;
		}

		/// <summary>
		/// Leaves downed, dragged-over and the repeat counter as they are.
		/// </summary>
		public virtual void Reset()
		{
			f_clicked = false;
			f_doubleClicked = false;
			f_pressed = false;
			f_released = false;
			f_repeated = false;
			f_draged = false;
			f_selected = false;
			f_deselected = false;
		}

		public virtual void SetAnimator(Animator animator)
		{
			f_animator = animator;
		}

		public virtual void SetButtonAnimationController(ButtonAnimationController animationController)
		{
			f_animationController = animationController;
		}

		/// <summary>
		/// Plays the first entry for the trigger that has a clip name, and only when both an
		/// Animator and a controller are set. Immediate mode jumps to the state with Play.
		/// Otherwise the clip name is used as a trigger and remembered, so the next call resets it.
		/// </summary>
		public virtual void PlayAnimation(ButtonAnimationController.AnimationTrigger trigger, bool immediate = false)
		{
			if (f_animator != null && f_animationController != null) {
				foreach (ButtonAnimationController.AnimationInfo animInfo in f_animationController.animationInfos) {
					if (animInfo.trigger == trigger) {
						if (!string.IsNullOrEmpty(animInfo.clipName)) {
							if (!string.IsNullOrEmpty(f_playClipName)) {
								f_animator.ResetTrigger(f_playClipName);
							}
							if (immediate) {
								f_animator.Play(animInfo.clipName);
							}
							else {
								f_animator.playbackTime = 0.0f;
								f_animator.SetTrigger(animInfo.clipName);
								f_playClipName = animInfo.clipName;
							}
							break;
						}
					}
				}
			}
		}

		public virtual void SetDecidedCallback(ProcessCallback onDecided)
		{
			OnDecided = onDecided;
		}

		public virtual void Enable()
		{
			f_enabled = true;
		}

		public virtual void Disable()
		{
			f_enabled = false;
		}

		public virtual bool IsEnabled()
		{
			return f_enabled;
		}

		public virtual bool CheckFingerID(int fingerID)
		{
			// Only -100 and 0 pass; the press, release and click handlers ignore any other ID.
			if (fingerID == -100 ||
				fingerID == 0) {
				return true;
			}

			return false;
		}
	}
}
