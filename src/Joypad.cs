/*
 * Each update rebuilds a bit mask of twelve buttons from keyboard keys, joystick buttons, the
 * Horizontal and Vertical axes and Gametel key indices, and keeps the previous update's mask
 * beside it. Queries compare the two masks: a set bit means held, and a change between updates
 * means pressed or released. GetDirection folds the four direction bits into one Direction, with
 * diagonals only in 8-direction mode. OnStart registers with Gametel and OnDestroy unregisters,
 * both under the name set in OnAwake.
 */
using UnityEngine;

namespace Evlelia
{
public class Joypad : InputObject
{
	/// <summary>
	/// Values are bit positions in the masks, so A is bit 0 and Start bit 11; Num is the count and
	/// sizes the trigger counters.
	/// </summary>
	public enum Button
	{
		A = 0,
		B,
		X,
		Y,
		Up,
		Right,
		Down,
		Left,
		L,
		R,
		Select,
		Start,
		Num,
	}

	/// <summary>
	/// Neutral is -1 so the eight real directions keep values 0 to 7.
	/// </summary>
	public enum Direction
	{
		Neutral = -1,
		Up,
		Down,
		Left,
		Right,
		UpRight,
		UpLeft,
		DownRight,
		DownLeft,
		Num,
	}

	public enum Mode
	{
		Direction_4,
		Direction_8,
		Num,
	}

	/// <summary>
	/// Mask from the previous update, kept only so pressed and released can be told apart from
	/// held.
	/// </summary>
	private int f_oldKeyData;
	private int f_keyData;
	/// <summary>
	/// Countdowns for IsButtonTriggerDown, decremented on each call to it rather than each update.
	/// </summary>
	private int[] f_triggerCount;
	private Mode f_mode = Mode.Direction_4;

private Joypad() : base()
{
}

public override void OnAwake()
{
	SetName("Joypad");

	// トリガー処理した際の、キー保持回数用リソース生成処理
	f_triggerCount = new int[(int)(Button.Num)];

	// 0にて初期化
	for (int i = 0; i < (int)(Button.Num); i++)
	{
		f_triggerCount[i] = 0;
	}
}

public override void OnStart()
{
	Gametel.RegisterConnectionEvent(GetName());
}

public override void OnDestroy()
{
	Gametel.UnregisterConnectionEvent(GetName());
}

public override void OnUpdate()
{
	UpdateKeyData();
}

private void UpdateKeyData()
{
	// The old mask must be saved before clearing, or IsButtonUp and IsButtonDown would compare a
	// mask with itself.
	f_oldKeyData = f_keyData;
	f_keyData = 0;
	// A button's bit is set if any one of its sources is down, so several keys drive the same
	// button.
	if (UnityEngine.Input.GetKey(KeyCode.Space) == true ||
		UnityEngine.Input.GetKey(KeyCode.Keypad0) == true ||
		UnityEngine.Input.GetKey(KeyCode.Z) == true ||
		UnityEngine.Input.GetKey(KeyCode.JoystickButton0) == true ||
		Gametel.GetKey(7) == true)
	{
		f_keyData |= (1 << (int)(Button.A));
	}
	if (UnityEngine.Input.GetKey(KeyCode.Return) == true ||
		UnityEngine.Input.GetKey(KeyCode.KeypadEnter) == true ||
		UnityEngine.Input.GetKey(KeyCode.X) == true ||
		UnityEngine.Input.GetKey(KeyCode.JoystickButton1) == true ||
		Gametel.GetKey(6) == true)
	{
		f_keyData |= (1 << (int)(Button.B));
	}
	if (UnityEngine.Input.GetKey(KeyCode.RightControl) == true ||
		UnityEngine.Input.GetKey(KeyCode.LeftControl) == true ||
		UnityEngine.Input.GetKey(KeyCode.JoystickButton3) == true ||
		Gametel.GetKey(5) == true)
	{
		f_keyData |= (1 << (int)(Button.X));
	}
	if (UnityEngine.Input.GetKey(KeyCode.RightShift) == true ||
		UnityEngine.Input.GetKey(KeyCode.LeftShift) == true ||
		UnityEngine.Input.GetKey(KeyCode.JoystickButton4) == true ||
		Gametel.GetKey(4) == true)
	{
		f_keyData |= (1 << (int)(Button.Y));
	}

	if (UnityEngine.Input.GetKey(KeyCode.JoystickButton6) == true ||
		Gametel.GetKey(10) == true)
	{
		f_keyData |= (1 << (int)(Button.L));
	}

	if (UnityEngine.Input.GetKey(KeyCode.JoystickButton7) == true ||
		Gametel.GetKey(11) == true)
	{
		f_keyData |= (1 << (int)(Button.R));
	}

	if (Gametel.GetKey(8) == true ||
		UnityEngine.Input.GetKey(KeyCode.JoystickButton5) == true)
	{
		f_keyData |= (1 << (int)(Button.Start));
	}

	if (Gametel.GetKey(9) == true ||
		UnityEngine.Input.GetKey(KeyCode.JoystickButton8) == true)
	{
		f_keyData |= (1 << (int)(Button.Select));
	}

	// Any non-zero axis value counts, so even a slight stick tilt sets a direction bit.
	if (UnityEngine.Input.GetKey(KeyCode.DownArrow) == true ||
		UnityEngine.Input.GetKey(KeyCode.Keypad2) == true ||
		UnityEngine.Input.GetAxis("Vertical") < 0 ||
		Gametel.GetKey(1) == true)
	{
		f_keyData |= (1 << (int)(Button.Down));
	}
	if (UnityEngine.Input.GetKey(KeyCode.UpArrow) == true ||
		UnityEngine.Input.GetKey(KeyCode.Keypad8) == true ||
		UnityEngine.Input.GetAxis("Vertical") > 0 ||
		Gametel.GetKey(0) == true)
	{
		f_keyData |= (1 << (int)(Button.Up));
	}
	if (UnityEngine.Input.GetKey(KeyCode.LeftArrow) == true ||
		UnityEngine.Input.GetKey(KeyCode.Keypad4) == true ||
		UnityEngine.Input.GetAxis("Horizontal") < 0 ||
		Gametel.GetKey(2) == true)
	{
		f_keyData |= (1 << (int)(Button.Left));
	}
	if (UnityEngine.Input.GetKey(KeyCode.RightArrow) == true ||
		UnityEngine.Input.GetKey(KeyCode.Keypad6) == true ||
		UnityEngine.Input.GetAxis("Horizontal") > 0 ||
		Gametel.GetKey(3) == true)
	{
		f_keyData |= (1 << (int)(Button.Right));
	}
}

/// <summary>
/// Vertical wins over horizontal and Down over Up: with Down and Right held, Direction_8 gives
/// DownRight and Direction_4 gives Down; Left and Right with no vertical gives Left.
/// </summary>
public Direction GetDirection()
{
	Direction direction = Direction.Neutral;
	if (IsButtonPress(Button.Down) == true)
	{
		direction = Direction.Down;
		if (f_mode == Mode.Direction_8)
		{
			if (IsButtonPress(Button.Right) == true)
			{
				direction = Direction.DownRight;
			}
			else if (IsButtonPress(Button.Left) == true)
			{
				direction = Direction.DownLeft;
			}
		}
	}
	else if (IsButtonPress(Button.Up) == true)
	{
		direction = Direction.Up;
		if (f_mode == Mode.Direction_8)
		{
			if (IsButtonPress(Button.Right) == true)
			{
				direction = Direction.UpRight;
			}
			else if (IsButtonPress(Button.Left) == true)
			{
				direction = Direction.UpLeft;
			}
		}
	}
	else if (IsButtonPress(Button.Left) == true)
	{
		direction = Direction.Left;
	}
	else if (IsButtonPress(Button.Right) == true)
	{
		direction = Direction.Right;
	}
	return direction;
}

public bool IsButtonPress(Button button)
{
	return ((f_keyData & (1 << (int)(button))) != 0);
}

/// <summary>
/// True only on the update where the bit was set in the old mask and is clear in the new one.
/// </summary>
public bool IsButtonUp(Button button)
{
	return ((~f_keyData & f_oldKeyData & (1 << (int)(button))) != 0);
}

/// <summary>
/// True only on the first update the bit is set.
/// </summary>
public bool IsButtonDown(Button button)
{
	return ((f_keyData & ~f_oldKeyData & (1 << (int)(button))) != 0);
}

/// <summary>
/// With time 10 and the button held, the first call drops 0 to -1, reloads 10 and returns true; the
/// next nine calls count 9 down to 1 and return false; the tenth returns true again. The reload
/// happens whether or not the button is pressed.
/// </summary>
public bool IsButtonTriggerDown(Button button, int time)
{
	if ((--f_triggerCount[(int)(button)]) > 0)
	{
		return false;
	}

	f_triggerCount[(int)(button)] = time;
	return ((f_keyData & (1 << (int)(button))) != 0);
}

public bool IsAnyButtonPress()
{
	return (f_keyData != 0);
}

public bool IsAnyButtonDown()
{
	return (f_keyData != 0);
}

/// <summary>
/// Only GetDirection reads the mode.
/// </summary>
public void SetMode(Mode mode)
{
	f_mode = mode;
}
}
}
