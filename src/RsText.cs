namespace Evlelia
{

/// <summary>
/// A loaded text file, kept line by line.
/// </summary>
public class RsText : RsResource
{
	private string[]	f_lines;
	
	public RsText(string[] lines)
	{
		f_lines = lines;
	}
	
	/// <summary>
	/// Line lineNo, counted from 0; null past the last line.
	/// </summary>
	public string GetText(int lineNo)
	{
		if (0 <= lineNo && lineNo < f_lines.Length)
		{
			return f_lines[lineNo];
		}
		return null;
	}
	
	public string[] GetLines()
	{
		return f_lines;
	}
}

}
