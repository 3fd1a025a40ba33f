namespace Evlelia
{

/// <summary>
/// int kept in memory in encrypted form.
/// </summary>
public struct CryptInt : ICryptValue<int>
{
	private int	f_key;
	private int	f_data;
	
	public CryptInt(int v)
	{
		f_key	= CryptSimple.NextKey();
		f_data	= 0;
		value	= v;
	}
	
	public int value
	{
		get { return f_data ^ f_key; }
		set { f_data = (value) ^ f_key; }
	}
	
	public override string ToString()
	{
		return value.ToString();
	}
}

}
