// Stand-in for the Unity engine: seeded random numbers (the same sequence on every run).
namespace UnityEngine
{
	public static class Random
	{
		static int s_seed;
		static System.Random s_random = new System.Random(0);

		public static int seed
		{
			get { return s_seed; }
			set { s_seed = value; s_random = new System.Random(value); }
		}

		/// <summary>A float in [0, 1].</summary>
		public static float value { get { return (float)(s_random.Next(0, 16777217) / 16777216.0); } }

		/// <summary>A float in [min, max].</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }

		/// <summary>An int in [min, max), or min when max is not above it.</summary>
		public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }

		internal static void ResetState() { seed = 0; }
	}
}
