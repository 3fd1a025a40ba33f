using System;
using System.IO;

namespace Evlelia.Player
{

/// <summary>
/// Starts the game: `Player [--data DIR] [--refuse-permission] [SCRIPT]`; the input script comes
/// from the file or, without one, from standard input.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string dataDirectory = Path.Combine(Directory.GetCurrentDirectory(), "save");
		string scriptPath = null;
		for (int i = 0; i < args.Length; i ++)
		{
			switch (args[i])
			{
				case "--data":
					dataDirectory = Path.GetFullPath(args[++ i]);
					break;
				case "--refuse-permission":
					PermissionController.granted = false;
					break;
				default:
					scriptPath = args[i];
					break;
			}
		}
		
		TextReader script = (scriptPath != null) ? new StreamReader(scriptPath) : Console.In;
		Host.Start(dataDirectory);
		string line;
		while ((line = script.ReadLine()) != null)
		{
			if (!Host.Execute(line, Console.Out))
			{
				break;
			}
		}
		return 0;
	}
}

}
