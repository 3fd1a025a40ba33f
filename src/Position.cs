namespace Evlelia
{

/// <summary>
/// A position in map chips.
/// </summary>
public class Position
{
	public int	x;
	public int	y;
	
	public Position()
	{
	}
	public Position(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
}

}
