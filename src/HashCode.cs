namespace Evlelia
{

/// <summary>
/// Name keys for the data tables.
/// </summary>
public static class HashCode
{
	/// <summary>
	/// FNV-1a over the UTF-16 code units of the text.
	/// </summary>
	public static uint Make(string text)
	{
		uint hash = 2166136261u;
		foreach (char c in text)
		{
			hash = (hash ^ c) * 16777619u;
		}
		return hash;
	}
}

}
