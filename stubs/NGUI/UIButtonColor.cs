// Stand-in for NGUI's UIButtonColor: keeps the button state and gives the target widget the state's colour.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = Color.white;
	public Color pressed = Color.gray;
	public Color disabledColor = Color.gray;
	public Color defaultColor = Color.white;

	State f_state = State.Normal;

	public State state { get { return f_state; } set { SetState(value, false); } }

	/// <summary>
	/// Sets the widget colour at once and ignores instant, unlike NGUI, which tweens the colour
	/// unless instant is true.
	/// </summary>
	public virtual void SetState(State state, bool instant)
	{
		f_state = state;
		var target = tweenTarget != null ? tweenTarget : gameObject;
		var widget = target.GetComponent<UIWidget>();
		if (widget == null) return;
		switch (state)
		{
			case State.Hover: widget.color = hover; break;
			case State.Pressed: widget.color = pressed; break;
			case State.Disabled: widget.color = disabledColor; break;
			default: widget.color = defaultColor; break;
		}
	}
}
