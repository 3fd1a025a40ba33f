// Stand-in for NGUI's UIButton: enabled means the behaviour and its collider, if any, are enabled.
using UnityEngine;

public class UIButton : UIButtonColor
{
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			var c = GetComponent<Collider>();
			return c == null || c.enabled;
		}
		set
		{
			var c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
			else enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}
}
