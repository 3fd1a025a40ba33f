namespace Evlelia
{

/// <summary>
/// The game's random numbers, drawn from the engine's.
/// </summary>
public static class Random
{
	/// <summary>
	/// A number from offset to offset + range - 1; offset when range is 0 or less.
	/// </summary>
	public static int NextInt(int range, int offset = 0)
	{
		return offset + UnityEngine.Random.Range(0, range);
	}
}

}
