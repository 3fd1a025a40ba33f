namespace Evlelia
{

/// <summary>
/// The error that a script reports to the debug screen.
/// </summary>
public enum SystemError
{
	None,
	NotFoundEventID,
}

}
