// Stand-in for 2D Toolkit's sprite definition: a name and the four corner UVs, a unit square by default.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name = string.Empty;
	public Vector2[] uvs = { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
}
