/*
 * Passes press, hover and click events both to a UIButton's colour state and to a
 * UIButtonListener, always with finger ID 0, which CheckFingerID accepts.
 */
using System;
using UnityEngine;

namespace Evlelia
{
	public class UIButtonKeyCodeListener : Object
	{
		public UIButton uiButton;
		public UIButtonListener uiButtonListener;

		public UIButtonKeyCodeListener()
		{
		}

		public override void OnSuspend()
		{
			if (uiButton != null && uiButtonListener != null) {
				if (uiButtonListener.IsPressed()) {
					// A held press is first cleared and then shown as released, with the Released
					// animation and the Normal colour, so the button is not left looking pressed.
					uiButtonListener.Reset();
					uiButtonListener.PlayAnimation(ButtonAnimationController.AnimationTrigger.Released, true);
					uiButton.SetState(UIButtonColor.State.Normal, false);
				}
				else {
					uiButtonListener.Reset();
				}
			}
		}

		protected virtual void OnPress(bool isPressed)
		{
			if (uiButton != null) {
				if (uiButtonListener != null) {
					if (isPressed) {
						uiButtonListener.OnPressEx(0);
					}
					else {
						uiButtonListener.OnReleaseEx(0);
					}
				}
				// The listener is told about the press even when the button is disabled; only the
				// colour change depends on isEnabled.
				if (uiButton.isEnabled) {
					uiButton.SetState((isPressed ? UIButtonColor.State.Pressed : UIButtonColor.State.Normal), false);
				}
			}
		}

		protected virtual void OnHover(bool isOver)
		{
			if (uiButton != null && uiButton.isEnabled) {
				uiButton.SetState((isOver ? UIButtonColor.State.Hover : UIButtonColor.State.Normal), false);
			}
		}

		protected virtual void OnClick()
		{
			if (uiButton != null && uiButtonListener != null && uiButton.isEnabled) {
				uiButtonListener.OnClickEx(0);
			}
		}
	}
}
