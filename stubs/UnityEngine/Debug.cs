// Stand-in for the Unity engine: logging (to standard error only when UNITY_LOG=1) and the profiler.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static readonly bool s_enabled = Environment.GetEnvironmentVariable("UNITY_LOG") == "1";

		static void Write(string kind, object message)
		{
			if (s_enabled) Console.Error.WriteLine(kind + (message == null ? "Null" : message.ToString()));
		}

		public static void Log(object message) { Write("", message); }
		/// <summary>
		/// Context is ignored here; Unity uses it to highlight the object from the Console entry.
		/// </summary>
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }
		public static void LogException(Exception exception, Object context) { Write("Exception: ", exception); }
	}

	public static class Profiler
	{
		/// <summary>
		/// Samples are discarded here; Unity's profiler records them.
		/// </summary>
		public static void BeginSample(string name) { }
		public static void EndSample() { }
		public static uint GetMonoUsedSize() { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); }
		public static uint GetMonoHeapSize() { return (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().HeapSizeBytes); }
		public static uint GetTotalAllocatedMemory() { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); }
		public static uint GetTotalReservedMemory() { return (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().TotalCommittedBytes); }
	}
}
