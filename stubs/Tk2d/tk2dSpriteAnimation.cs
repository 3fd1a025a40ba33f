// Stand-in for 2D Toolkit's animation library, clip and frame: data only.
using System;
using UnityEngine;

public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	public tk2dSpriteAnimationClip GetClipByName(string name) { return Array.Find(clips, c => c != null && c.name == name); }
}

public class tk2dSpriteAnimationClip
{
	/// <summary>
	/// Only two modes, where 2D Toolkit also has PingPong, Single and others.
	/// </summary>
	public enum WrapMode { Loop, Once }

	public string name = string.Empty;
	public float fps = 30.0f;
	public WrapMode wrapMode = WrapMode.Loop;
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
}

public class tk2dSpriteAnimationFrame
{
	public tk2dSpriteCollectionData spriteCollection;
	public int spriteId;
}
