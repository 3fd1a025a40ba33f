/*
 * Shows a horizontally looping background made of two copies of one sprite prefab. Updates run a
 * phase machine. The load phase requests the prefab on its first frame, waits until the resource
 * loader is idle, assigns the prefab to both sprites and switches to scrolling. Each scroll frame
 * places the two copies 216 units apart and shifts both by an amount that wraps every 216 units,
 * so one copy covers the gap the other leaves.
 */
using UnityEngine;

namespace Evlelia {
public class ScrollBg : Task
{
	private const int SPRITE_WIDTH = 240;
	private const int PHASE_LOAD = 0;
	private const int PHASE_WAIT = 1;
	private const int PHASE_SCROLL = 2;
	private const int SPRITE_BG_1 = 0;
	private const int SPRITE_BG_2 = 1;
	private const int SPRITE_MAX = 2;

	private StillSprite[]	f_sprites = new StillSprite[SPRITE_MAX];

	private int				f_scrollTime;
	private Vector3			f_position = Vector3.zero;
	private float			f_scrollSpeed = 1.0f;

	public ScrollBg()
	{
	}

	public override void OnAwake()
	{
		SetName("ScrollBg");
		SetPauseGroup(Task.PauseGroup.C, false);
		CreateSprite();
	}

	public override void OnStart()
	{
	}

	public override void OnDestroy()
	{
		for(int i=0; i<SPRITE_MAX; i++) {
			graphic.RemoveSprite(f_sprites[i]);
		}
	}

	public override void OnUpdate()
	{
		switch(GetPhase()) {
		case PHASE_LOAD:	_Load();	break;
		case PHASE_WAIT:	_Wait();	break;
		case PHASE_SCROLL:	_Scroll();	break;
		}
	}

	///////////////////////////////////////////////////////////

	private void _Load()
	{
		// A phase time of 0 marks the first frame in this phase, so the load request is made only
		// once.
		if(GetPhaseTime() == 0) {
			resource.LoadRsPrefab("SpritePrefabs/Demos/demo_bg_01", null);
		}
		else
		if(!resourceLoader.IsLoading()) {
			for(int i=0; i<SPRITE_MAX; i++) {
				f_sprites[i].SetData("SpritePrefabs/Demos/demo_bg_01");
			}

			SetPhase(PHASE_SCROLL);
		}
	}

	private void _Wait()
	{
	}

	private void _Scroll()
	{
		UpdateScroll();
	}

	///////////////////////////////////////////////////////////

	private void CreateSprite()
	{
		for(int i=0; i<SPRITE_MAX; i++) {
			f_sprites[i] = graphic.AddSprite(typeof(StillSprite)) as StillSprite;
			f_sprites[i].SetRenderTarget(Sprite.RenderTarget.Field);
			f_sprites[i].SetName(GetName() + "_StillSprite");
		}
	}

	private void UpdateScroll()
	{
		// E.g. speed 1 at frame 300 gives p = 84, placing the copies at x+84 and x-132. A negative
		// speed keeps p between -216 and 0, because float % takes the sign of the dividend.
		float p = (f_scrollSpeed * f_scrollTime) % 216.0f;

		f_sprites[SPRITE_BG_1].SetPositionOffset(f_position.x + p, f_position.y, f_position.z);
		f_sprites[SPRITE_BG_2].SetPositionOffset(f_position.x + p - 216.0f, f_position.y, f_position.z);

		f_scrollTime++;
	}

	//////////////////////////////////////////////////

	public void SetPosition(Vector3 position)
	{
		f_position = position;
	}

	public void SetPosition(float x, float y, float z)
	{
		f_position.x = x;
		f_position.y = y;
		f_position.z = z;
	}

	public void SetScrollSpeed(float scrollSpeed)
	{
		f_scrollSpeed = scrollSpeed;
	}

	/// <summary>
	/// Stays true until the prefab has been assigned and scrolling has begun.
	/// </summary>
	public bool IsLoading()
	{
		return GetPhase() == PHASE_LOAD;
	}
}
} // namespace
