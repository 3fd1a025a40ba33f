namespace Evlelia
{

/// <summary>
/// The point of a drawn thing that its position names.
/// </summary>
public enum CenterPoint
{
	LeftTop,
	Top,
	RightTop,
	Left,
	Center,
	Right,
	LeftBottom,
	Bottom,
	RightBottom,
}

}
