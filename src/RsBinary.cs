namespace Evlelia
{

/// <summary>
/// A loaded binary file: its bytes as they are stored.
/// </summary>
public class RsBinary : RsResource
{
	private byte[]	f_buffer;
	
	public RsBinary(byte[] buffer)
	{
		f_buffer = buffer;
	}
	
	public byte[] GetBuffer()
	{
		return f_buffer;
	}
}

}
