namespace Evlelia
{

/// <summary>
/// bool kept in memory in encrypted form.
/// </summary>
public struct CryptBool : ICryptValue<bool>
{
	private int	f_key;
	private int	f_data;
	
	public CryptBool(bool v)
	{
		f_key	= CryptSimple.NextKey();
		f_data	= 0;
		value	= v;
	}
	
	public bool value
	{
		get { return ((f_data ^ f_key) & 1) != 0; }
		set { f_data = (value ? 1 : 0) ^ f_key; }
	}
	
	public override string ToString()
	{
		return value.ToString();
	}
}

}
