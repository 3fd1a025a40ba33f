namespace Evlelia
{

/// <summary>
/// Simple reversible scrambling of integers: DecryptInt(EncryptInt(v, key, n), key, n) == v.
/// </summary>
public static class CryptSimple
{
	private static System.Random	f_random	= new System.Random();
	
	/// <summary>
	/// A new key for a value kept in encrypted form.
	/// </summary>
	public static int NextKey()
	{
		return f_random.Next();
	}
	
	/// <summary>
	/// Each round mixes the key into the value and rotates it.
	/// </summary>
	public static int EncryptInt(int value, int key, int rounds)
	{
		uint v = (uint)value;
		for (int i = 0; i < rounds; i ++)
		{
			v ^= RoundKey(key, i);
			v = (v << 7) | (v >> 25);
			v += (uint)key;
		}
		return (int)v;
	}
	
	public static int DecryptInt(int value, int key, int rounds)
	{
		uint v = (uint)value;
		for (int i = rounds - 1; i >= 0; i --)
		{
			v -= (uint)key;
			v = (v >> 7) | (v << 25);
			v ^= RoundKey(key, i);
		}
		return (int)v;
	}
	
	private static uint RoundKey(int key, int round)
	{
		return (uint)key * 2654435761u + (uint)round * 40503u;
	}
}

}
