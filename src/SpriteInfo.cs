using UnityEngine;

namespace Evlelia
{

/// <summary>
/// One 2D Toolkit sprite of a StillSprite: the part it sits on and its animator, if any.
/// </summary>
public class SpriteInfo
{
	public string				name;
	public string				parentName;
	public GameObject			gameObject;
	public tk2dBaseSprite		sprite;
	public tk2dSpriteAnimator	animator;
}

}
