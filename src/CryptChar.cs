namespace Evlelia
{

/// <summary>
/// char kept in memory in encrypted form.
/// </summary>
public struct CryptChar : ICryptValue<char>
{
	private int	f_key;
	private int	f_data;
	
	public CryptChar(char v)
	{
		f_key	= CryptSimple.NextKey();
		f_data	= 0;
		value	= v;
	}
	
	public char value
	{
		get { return (char)(f_data ^ f_key); }
		set { f_data = (value) ^ f_key; }
	}
	
	public override string ToString()
	{
		return value.ToString();
	}
}

}
