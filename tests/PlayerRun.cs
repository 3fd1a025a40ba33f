using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evlelia.Tests
{

/// <summary>
/// Ends the game that a test ran in this process: every object goes but the game's singletons
/// (input, sound, play data), which a real start makes once and keeps.
/// </summary>
public static class Engine
{
	public static void Reset()
	{
		EngineLoop.Reset(Input.GetInstance().gameObject, Sound.GetInstance().gameObject, Work.playData.gameObject);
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
