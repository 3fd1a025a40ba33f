using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Evlelia.Player
{

/// <summary>
/// The host's part of the start: makes the objects that the game's scene holds and runs the
/// engine stand-in's frame loop on the commands of an input script.
/// </summary>
public static class Host
{
	/// <summary>
	/// Makes the scene: the camera, the UI root, the system config, the ad utilities and Main.
	/// </summary>
	public static void Start(string dataDirectory)
	{
		Application.SetPersistentDataPath(dataDirectory);
		new GameObject("Camera").AddComponent<UnityEngine.Camera>();
		new GameObject("UI Root");
		new GameObject("SystemConfig").AddComponent<SystemConfig>();
		new GameObject("AdfurikunUtility").AddComponent<AdfurikunUtility>();
		new GameObject("AdfurikunMovieRewardUtility").AddComponent<AdfurikunMovieRewardUtility>();
		new GameObject("Main").AddComponent<Main>();
	}
	
	/// <summary>
	/// Runs one command of the input script; the lines that a dump prints go to output.
	/// Returns false when the script or the game asks to stop.
	/// </summary>
	public static bool Execute(string line, TextWriter output)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return true;
		}
		switch (words[0])
		{
			case "wait":
				Run(int.Parse(words[1]));
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
				UnityEngine.Input.SetKey(key, true);
				Run(Frames(words, 2));
				UnityEngine.Input.SetKey(key, false);
				Run(1);
				break;
			case "touch":
				Vector2 position = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
				UnityEngine.Input.SetTouch(0, position, true);
				Run(Frames(words, 3));
				UnityEngine.Input.SetTouch(0, position, false);
				Run(1);
				break;
			case "tap":
				if (!UICamera.Tap(words[1]))
				{
					output.WriteLine("tap: no shown button " + words[1]);
				}
				Run(1);
				break;
			case "slide":
				if (!Slide(words[1], float.Parse(words[2])))
				{
					output.WriteLine("slide: no shown slider " + words[1]);
				}
				Run(1);
				break;
			case "suspend":
				EngineLoop.ApplicationPause(true);
				break;
			case "resume":
				EngineLoop.ApplicationPause(false);
				break;
			case "dump":
				foreach (string text in Graphic.Dump())
				{
					output.WriteLine(text);
				}
				output.WriteLine("--");
				break;
			case "quit":
				return false;
			default:
				throw new ArgumentException("unknown command: " + line);
		}
		return !EngineLoop.quitRequested;
	}
	
	/// <summary>
	/// Moves the shown slider of that GameObject name to the value, as a drag would: its change
	/// handlers run. Returns false when there is none.
	/// </summary>
	private static bool Slide(string objectName, float value)
	{
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UISlider)))
		{
			UISlider slider = (UISlider)o;
			if (slider.gameObject.name == objectName && slider.gameObject.activeInHierarchy)
			{
				slider.value = value;
				return true;
			}
		}
		return false;
	}
	
	private static int Frames(string[] words, int index)
	{
		return (words.Length > index) ? int.Parse(words[index]) : 1;
	}
	
	private static void Run(int frames)
	{
		for (int i = 0; i < frames && !EngineLoop.quitRequested; i ++)
		{
			EngineLoop.Step();
		}
	}
}

}
