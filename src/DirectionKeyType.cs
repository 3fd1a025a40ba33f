namespace Evlelia
{

/// <summary>
/// How the on-screen direction key is placed; the numbers agree with RpgScript.DEFINE_DIRECTION_KEY_TYPE_*.
/// </summary>
public enum DirectionKeyType
{
	Follow,
	Fixed,
	Fixed_L,
	Fixed_R,
}

}
