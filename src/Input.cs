/*
 * Keeps one Input component, created on a new GameObject when the type is first initialised;
 * OnAwake then creates TouchPanel, Keyboard and Joypad objects and parents each to it.
 */
using System;
using UnityEngine;

namespace Evlelia
{
public class Input : Object
{
	private static Input f_instance = new GameObject("Input").AddComponent(typeof(Input)) as Input;
	public TouchPanel touchPanel;
	public Keyboard keyboard;
	public Joypad joypad;

private Input()
{
}

/// <summary>
/// Returns the instance made by the field initializer.
/// </summary>
public static Input GetInstance()
{
	return f_instance;
}

public override void OnAwake()
{
	SetName("Input");

	touchPanel = new GameObject("TouchPanel").AddComponent(typeof(TouchPanel)) as TouchPanel;
	touchPanel.SetParent(this);

	keyboard = new GameObject("Keyboard").AddComponent(typeof(Keyboard)) as Keyboard;
	keyboard.SetParent(this);

	joypad = new GameObject("Joypad").AddComponent(typeof(Joypad)) as Joypad;
	joypad.SetParent(this);
}
}
}
