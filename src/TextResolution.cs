namespace Evlelia
{

/// <summary>
/// Text drawing quality: the low- or high-resolution prefabs.
/// </summary>
public enum TextResolution
{
	Low,
	High,
}

}
