namespace Evlelia
{

/// <summary>
/// The game's random numbers.
/// </summary>
public static class Random
{
	private static System.Random	f_random	= new System.Random();
	
	/// <summary>
	/// A number from offset to offset + range - 1; 0 when range is 0 or less.
	/// </summary>
	public static int NextInt(int range, int offset = 0)
	{
		return offset + ((range > 0) ? f_random.Next(range) : 0);
	}
}

}
