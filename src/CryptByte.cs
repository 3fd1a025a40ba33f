namespace Evlelia
{

/// <summary>
/// byte kept in memory in encrypted form.
/// </summary>
public struct CryptByte : ICryptValue<byte>
{
	private int	f_key;
	private int	f_data;
	
	public CryptByte(byte v)
	{
		f_key	= CryptSimple.NextKey();
		f_data	= 0;
		value	= v;
	}
	
	public byte value
	{
		get { return (byte)(f_data ^ f_key); }
		set { f_data = (value) ^ f_key; }
	}
	
	public override string ToString()
	{
		return value.ToString();
	}
}

}
