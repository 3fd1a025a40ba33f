// Stand-in for the Unity engine: the running application (an Android phone set to Japanese, on a local network).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2,
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		Japanese = 22,
		Korean = 23,
		Unknown = 40,
	}

	public static class Application
	{
		static string s_persistentDataPath;

		/// <summary>URLs passed to OpenURL, in order (not Unity API).</summary>
		public static readonly List<string> openedURLs = new List<string>();

		/// <summary>Sets where persistentDataPath points and creates that folder (not Unity API).</summary>
		public static void SetPersistentDataPath(string path)
		{
			s_persistentDataPath = Path.GetFullPath(path);
			Directory.CreateDirectory(s_persistentDataPath);
		}

		/// <summary>The folder "save" under the working directory unless set; it exists once read.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (s_persistentDataPath == null) s_persistentDataPath = Path.GetFullPath("save");
				Directory.CreateDirectory(s_persistentDataPath);
				return s_persistentDataPath;
			}
		}

		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate { get; set; } = -1;

		/// <summary>Settable here so tests can pose as another device (Unity's are read-only).</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.Japanese;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) { openedURLs.Add(url); }

		public static void Quit() { EngineLoop.quitRequested = true; }

		internal static void ResetState()
		{
			openedURLs.Clear();
			targetFrameRate = -1;
			platform = RuntimePlatform.Android;
			systemLanguage = SystemLanguage.Japanese;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}
}
