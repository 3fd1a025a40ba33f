/*
 * Watches this object's UISlider. A change sets a flag and copies the value, and Update clears the
 * flag, so IsVolumeChanged is true only from a change until the next Update. The value reads 1.0
 * until the first change.
 */
using System;
using UnityEngine;

namespace Evlelia
{
	public class UISliderListener : Object
	{
		private bool f_changed = false;
		private UISlider f_uiSlider = null;
		private float f_sliderValue = 1.0f;

		public UISliderListener()
		{
		}

		protected override void Awake()
		{
			f_uiSlider = gameObject.GetComponent<UISlider>();

			if (f_uiSlider != null) {
				EventDelegate.Add(f_uiSlider.onChange, OnSliderChange);
			}
		}

		protected override void Update()
		{
			f_changed = false;
		}

		public bool IsVolumeChanged()
		{
			return f_changed;
		}

		public void OnSliderChange()
		{
			f_changed = true;
			f_sliderValue = f_uiSlider.value;
		}

		public float GetSliderVolume()
		{
			return f_sliderValue;
		}
	}
}
