/*
 * Holds whether the scroll object is pressed; a press that arrives while this component is
 * disabled or its object is inactive stores false.
 */
using System;
using UnityEngine;

namespace Evlelia
{
	public class UIScrollListener : Object
	{
		private bool f_pressed = false;

		public UIScrollListener()
		{
		}

		private void OnPress(bool pressed)
		{
			if (this.enabled && NGUITools.GetActive(gameObject)) {
				f_pressed = pressed;
			}
			else {
				f_pressed = false;
			}
		}

		public bool IsPressed()
		{
			return f_pressed;
		}
	}
}
