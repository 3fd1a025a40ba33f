namespace Evlelia
{

/// <summary>
/// The groups of debug log that SystemConfig.enableDebugLogGroup turns on and off.
/// </summary>
public enum DebugLogGroup
{
	Graphic,
	Sound,
	Resource,
	Network,
	Other,
}

}
