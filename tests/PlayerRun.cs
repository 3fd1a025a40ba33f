using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evlelia.Tests
{

/// <summary>
/// Ends the game that a test ran in this process, so that the next one starts as a new process
/// would: every object goes, and the game's globals and singletons are made anew.
/// </summary>
public static class Engine
{
	private static readonly Type[] Globals =
	{
		typeof(Work), typeof(Task), typeof(Data), typeof(RpgScriptPlayer), typeof(MapObject), typeof(Graphic), typeof(Display),
	};
	private static readonly Dictionary<FieldInfo, object> First = new Dictionary<FieldInfo, object>();
	
	public static void Reset()
	{
		EngineLoop.Reset();
		foreach (Type type in Globals)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					Restore(field);
				}
			}
		}
		typeof(Input).GetField("f_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new GameObject("Input").AddComponent(typeof(Input)));
		typeof(Sound).GetField("f_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new GameObject("Sound").AddComponent(typeof(Sound)));
		Work.playData = new GameObject("PlayData").AddComponent(typeof(PlayData)) as PlayData;
	}
	
	/// <summary>
	/// Puts a global back as it first was: values and tables as first seen and lists emptied; the
	/// game's objects are left as the engine reset left them, gone.
	/// </summary>
	private static void Restore(FieldInfo field)
	{
		object value = field.GetValue(null);
		if (!First.ContainsKey(field))
		{
			First[field] = (value is Array array) ? array.Clone() : value;
		}
		object first = First[field];
		if (first is Array table)
		{
			field.SetValue(null, table.Clone());
		}
		else if (value is IList list)
		{
			list.Clear();
		}
		else if (!(value is UnityEngine.Object))
		{
			field.SetValue(null, first);
		}
	}
}

/// <summary>
/// Runs the start (player/) in a process of its own, as a player does, on an input script and a
/// save folder, and gives back what it printed.
/// </summary>
public static class PlayerRun
{
	public static string NewSaveFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "evlelia-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}
	
	/// <summary>
	/// The input script player/NAME.txt.
	/// </summary>
	public static string Script(string name)
	{
		return System.IO.File.ReadAllText(Path.Combine(PlayerFolder(), name + ".txt"));
	}
	
	private static string PlayerFolder([CallerFilePath] string source = "")
	{
		return Path.Combine(Path.GetDirectoryName(source), "..", "player");
	}
	
	/// <summary>
	/// What each dump of the run printed, one screen an element.
	/// </summary>
	public static string[] Screens(string saveFolder, string script)
	{
		return Run(saveFolder, script).Split("--\n");
	}
	
	/// <summary>
	/// The play data saved in the folder, read by the game's own Load with the workbooks loaded
	/// (after a change, saved back).
	/// </summary>
	public static PlayData LoadPlayData(string saveFolder, int option = 0, Action<PlayData> change = null)
	{
		DataTests.LoadData();
		Application.SetPersistentDataPath(saveFolder);
		PlayData playData = new GameObject("PlayData").AddComponent(typeof(PlayData)) as PlayData;
		Assert.True(playData.Load(option));
		if (change != null)
		{
			change(playData);
			Assert.True(playData.Save(option));
		}
		return playData;
	}
	
	public static string Run(string saveFolder, string script, params string[] options)
	{
		string player = Path.Combine(AppContext.BaseDirectory, "Player.dll");
		ProcessStartInfo info = new ProcessStartInfo("dotnet");
		info.ArgumentList.Add(player);
		info.ArgumentList.Add("--data");
		info.ArgumentList.Add(saveFolder);
		foreach (string option in options)
		{
			info.ArgumentList.Add(option);
		}
		info.RedirectStandardInput = true;
		info.RedirectStandardOutput = true;
		info.RedirectStandardError = true;
		info.WorkingDirectory = saveFolder;
		using (Process process = Process.Start(info))
		{
			process.StandardInput.Write(script);
			process.StandardInput.Close();
			System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
			string output = process.StandardOutput.ReadToEnd();
			Assert.True(process.WaitForExit(120000), "the player did not stop");
			Assert.True(process.ExitCode == 0, "the player failed:\n" + output + error.Result);
			return output;
		}
	}
}

}
