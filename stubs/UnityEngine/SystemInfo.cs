// Stand-in for the Unity engine: facts about the device.
namespace UnityEngine
{
	/// <summary>
	/// Each value is fixed; Unity reads the real device.
	/// </summary>
	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in Phone"; } }
		public static string deviceUniqueIdentifier { get { return "0123456789abcdef0123456789abcdef"; } }
		public static string operatingSystem { get { return "Android OS 10 / API-29"; } }
		public static int systemMemorySize { get { return 2048; } }
		public static bool supportsGyroscope { get { return true; } }
	}
}
