// Stand-in for NGUI's UISlider: a value from 0 to 1, snapped to numberOfSteps when above 1; a change runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public int numberOfSteps;

	float f_value = 1.0f;

	public float value
	{
		get { return f_value; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
			if (v == f_value) return;
			f_value = v;
			EventDelegate.Execute(onChange);
		}
	}
}
