namespace Evlelia
{

/// <summary>
/// Facing and moving directions; the numbers agree with Joypad.Direction and RpgScript.DEFINE_DIRECTION_*.
/// </summary>
public enum Direction
{
	Neutral = -1,
	Up,
	Down,
	Left,
	Right,
	UpRight,
	UpLeft,
	DownRight,
	DownLeft,
	Num,
}

}
