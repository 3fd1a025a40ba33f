// Stand-in for the Unity engine: Sprite, a named 2D image asset (nothing is drawn).
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
	}
}
