/*
 * Each char is XORed with the key plus its index, so a repeated letter is stored differently at
 * each place; a null string is kept as a null array.
 */
namespace Evlelia
{

/// <summary>
/// A string kept in memory in encrypted form.
/// </summary>
public struct CryptString : ICryptValue<string>
{
	private int		f_key;
	private char[]	f_data;
	
	public CryptString(string v)
	{
		f_key	= CryptSimple.NextKey();
		f_data	= null;
		value	= v;
	}
	
	public string value
	{
		get
		{
			if (f_data == null)
			{
				return null;
			}
			char[] chars = new char[f_data.Length];
			for (int i = 0; i < chars.Length; i ++)
			{
				chars[i] = (char)(f_data[i] ^ (f_key + i));
			}
			return new string(chars);
		}
		set
		{
			if (value == null)
			{
				f_data = null;
				return;
			}
			// An empty string gives an empty array, not null, so it reads back as an empty string.
			f_data = new char[value.Length];
			for (int i = 0; i < f_data.Length; i ++)
			{
				f_data[i] = (char)(value[i] ^ (f_key + i));
			}
		}
	}
	
	public override string ToString()
	{
		return value;
	}
}

}
