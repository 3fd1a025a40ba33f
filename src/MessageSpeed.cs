namespace Evlelia
{

/// <summary>
/// Message output speed: an index into Game's characters-per-frame table.
/// </summary>
public enum MessageSpeed
{
	Normal,
	Fast,
	Fastest,
}

}
