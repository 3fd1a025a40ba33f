namespace Evlelia
{

/// <summary>
/// The game's run speed: an index into Main's frame rates (x1 = 30 fps).
/// </summary>
public enum RunSpeed
{
	x1,
	x2,
	x3,
	x4,
}

}
