/*
 * Wraps the on-screen keyboard: Open shows it and records the character limit, OnUpdate polls it
 * while open, trims its text and reports it through the registered change and done callbacks, and
 * Close hides it. A done keyboard, or one that is no longer visible, ends the session.
 */
using System;
using UnityEngine;

namespace Evlelia
{
public class Keyboard: Object
{
	public delegate void InputEvent(string text);

	private InputEvent OnTextChange;
	private InputEvent OnTextDone;
	private TouchScreenKeyboard f_screenKeyboard = null;
	private string f_text = string.Empty;
	private int f_maxChar;
	private bool f_opened = false;
	private bool f_multiline = false;

public Keyboard() : base()
{
}

/// <summary>
/// A cancel still reports the current text as a change; the done and visibility checks below decide
/// whether the session ends.
/// </summary>
public override void OnUpdate()
{
	if (f_opened == false)
	{
		return;
	}

	if (f_screenKeyboard == null)
	{
		f_opened = false;
		return;
	}

	if (f_screenKeyboard.wasCanceled == true)
	{
		f_text = TrimText(f_screenKeyboard.text);
		if (OnTextChange != null)
		{
			OnTextChange(f_text);
		}
	}

	// Done reports and closes; a keyboard hidden without done reports the text too, but the
	// reference is only dropped, without the active flag being cleared as Close does.
	if (f_screenKeyboard.done == true)
	{
		f_text = TrimText(f_screenKeyboard.text);
		if (OnTextDone != null)
		{
			OnTextDone(f_text);
		}
		Close();
	}
	else if (TouchScreenKeyboard.visible == false)
	{
		f_text = TrimText(f_screenKeyboard.text);
		if (OnTextDone != null)
		{
			OnTextDone(f_text);
		}
		f_screenKeyboard = null;
		f_opened = false;
	}
}

public override void OnDestroy()
{
	Close();
}

protected override void OnDisable()
{
	Close();
}

public void Open(string text, int maxChar, bool multiline = false, bool numberOnly = false)
{
	f_opened = true;
	f_text = text;
	f_maxChar = maxChar;
	f_multiline = multiline;
	f_screenKeyboard = TouchScreenKeyboard.Open(text, numberOnly ?
		TouchScreenKeyboardType.NumberPad : TouchScreenKeyboardType.Default, false, multiline);
}

public void Close()
{
	if (f_screenKeyboard != null)
	{
		f_screenKeyboard.active = false;
		f_screenKeyboard = null;
	}

	f_opened = false;
}

/// <summary>
/// Cuts the text to f_maxChar characters: "abcdef" with a limit of 4 gives "abcd", and shorter text
/// is kept whole.
/// </summary>
private string TrimText(string text)
{
	return text.Substring(0, Mathf.Min(f_maxChar, text.Length));
}

public void AddEventCallback(InputEvent changeCallback, InputEvent doneCallback)
{
	OnTextChange += changeCallback;
	OnTextDone += doneCallback;
}

public void RemoveEventCallback(InputEvent changeCallback, InputEvent doneCallback)
{
	OnTextChange -= changeCallback;
	OnTextDone -= doneCallback;
}

public bool IsOpen()
{
	return f_opened;
}

public string GetText()
{
	return f_text;
}
}
}
