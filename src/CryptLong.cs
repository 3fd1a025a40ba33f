namespace Evlelia
{

/// <summary>
/// long kept in memory in encrypted form.
/// </summary>
public struct CryptLong : ICryptValue<long>
{
	private long	f_key;
	private long	f_data;
	
	public CryptLong(long v)
	{
		f_key	= (long)CryptSimple.NextKey();
		f_data	= 0;
		value	= v;
	}
	
	public long value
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
