// Stand-in for the Unity engine: frame time (a fixed 1/60 second a frame).
namespace UnityEngine
{
	public static class Time
	{
		const float Frame = 1f / 60f;
		static float s_timeScale = 1f;
		static double s_time;
		static double s_unscaledTime;

		public static float deltaTime { get { return Frame * s_timeScale; } }
		internal static float unscaledDeltaTime { get { return Frame; } }
		public static float time { get { return (float)s_time; } }
		/// <summary>Counted in frames like the rest, so runs are repeatable.</summary>
		public static float realtimeSinceStartup { get { return (float)s_unscaledTime; } }
		public static int frameCount { get; private set; }

		public static float timeScale
		{
			get { return s_timeScale; }
			set { s_timeScale = value < 0f ? 0f : value; }
		}

		internal static void EndFrame()
		{
			s_time += (1.0 / 60.0) * s_timeScale;
			s_unscaledTime += 1.0 / 60.0;
			frameCount++;
		}

		internal static void ResetState()
		{
			s_time = 0.0;
			s_unscaledTime = 0.0;
			frameCount = 0;
			s_timeScale = 1f;
		}
	}
}
