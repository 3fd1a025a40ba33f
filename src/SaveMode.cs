namespace Evlelia
{

/// <summary>
/// How a slot is saved.
/// </summary>
public enum SaveMode
{
	Auto,
	Manual,
}

}
