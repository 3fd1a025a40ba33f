// Stand-in for 2D Toolkit's sprite animator: steps the frames of a clip of its Library each Update; a clip it lacks does not play.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;

	tk2dSpriteAnimationClip f_clip;
	float f_time;
	bool f_playing;

	public tk2dBaseSprite Sprite { get { return GetComponent<tk2dBaseSprite>(); } }
	public tk2dSpriteAnimationClip CurrentClip { get { return f_clip; } }
	public bool Playing { get { return f_playing; } }
	public float ClipFps { get; set; }

	public void Play(string name)
	{
		var clip = Library != null ? Library.GetClipByName(name) : null;
		if (clip == null || clip.frames.Length == 0) { f_playing = false; return; }
		f_clip = clip;
		ClipFps = clip.fps;
		f_time = 0.0f;
		f_playing = true;
		ShowFrame(0);
	}

	public void Stop() { f_playing = false; }

	public bool IsPlaying(string name) { return f_playing && f_clip != null && f_clip.name == name; }

	public virtual void SetSprite(tk2dSpriteCollectionData spriteCollection, int spriteId)
	{
		var sprite = Sprite;
		if (sprite != null) sprite.SetSprite(spriteCollection, spriteId);
	}

	/// <summary>
	/// Unlike 2D Toolkit, a Once clip here just holds its last frame and stops, calling no
	/// AnimationCompleted delegate.
	/// </summary>
	void Update()
	{
		if (!f_playing) return;
		f_time += Time.deltaTime * ClipFps;
		int frame = (int)f_time, count = f_clip.frames.Length;
		if (f_clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && frame >= count) { ShowFrame(count - 1); f_playing = false; return; }
		ShowFrame(frame % count);
	}

	void ShowFrame(int index)
	{
		var frame = f_clip.frames[index];
		SetSprite(frame.spriteCollection, frame.spriteId);
	}
}
