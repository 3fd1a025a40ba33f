/*
 * Keeps a half-transparent attack cursor over a chosen map object and reports whether a touch hits
 * it. Each update recomputes the cursor position from the target's screen position, body offset
 * and size, and hides the cursor when there is no target. When the target has died, it plays a
 * cancel sound once and drops the target. IsTargetTouched uses the position and radius stored by
 * the latest update.
 */
using UnityEngine;

namespace Evlelia {
public class ShotTarget : Task
{
	private StillSprite		f_sprite;
	private MapObject		f_targetMapObject;
	private float			f_targetSize;
	private Vector3			f_targetPosition = new Vector3();

	public ShotTarget()
	{
	}

	public override void OnAwake()
	{
		SetName("ShotTarget");
		SetPauseGroup(Task.PauseGroup.I, false);
		CreateSprite();
	}

	public override void OnStart()
	{
	}

	public override void OnUpdate()
	{
		if(f_targetMapObject != null) {
			if(f_targetMapObject.IsDead()) {
				// マップオブジェクトが死んでいたら非表示にする
				sound.effect.Play(Define.SE_CANCEL, false, 0f, 0f, 0f, Sound.Effect.Channel.Error);
				f_targetMapObject = null;
				f_sprite.Hide();
			}
			else {
				// ターゲットをマップオブジェクトの上に表示する

				Vector3 v = f_targetMapObject.GetScreenPosition();
				Vector3 p = f_targetMapObject.GetPositionOffset(MapObject.Parts.Body);
				Size s = f_targetMapObject.GetSize();
				// Vertical centring uses the larger of depth and height. The integer divisions
				// centre a 24-unit cursor; e.g. width 40 gives (40 - 24) / 2 = 8.
				int size = s.d > s.h ? s.d : s.h;

				f_targetPosition.x = v.x + p.x + (s.w - 24) / 2;
				f_targetPosition.y = v.y + p.y + (size - 24) / 2 + 12.0f;

				// Touch radius is the width plus 12, e.g. 52 for a 40-wide object.
				f_targetSize = s.w + 12;

				f_sprite.SetPosition(f_targetPosition.x, f_targetPosition.y, Define.Z_SHOT_TARGET);
				f_sprite.Show();
			}
		}
		else {
			f_sprite.Hide();
		}
	}

	public override void OnDestroy()
	{
		DeleteSprite();
	}

	///////////////////////////////////////////////////////////

	public void SetTargetMapObject(MapObject targetMapObject)
	{
		f_targetMapObject = targetMapObject;
	}

	public MapObject GetTargetMapObject()
	{
		return f_targetMapObject;
	}

	public bool IsTargetTouched(Vector3 touchPosition)
	{
		if(f_targetMapObject != null) {
			float distance = Mathf.CalcDistance(f_targetPosition.x, f_targetPosition.y, touchPosition.x, touchPosition.y);

			return distance <= f_targetSize;
		}

		return false;
	}

	///////////////////////////////////////////////////////////

	public void CreateSprite()
	{
		// The null check means repeated calls keep the one existing sprite.
		if(f_sprite == null) {
			f_sprite = graphic.AddSprite(typeof(StillSprite)) as StillSprite;
			f_sprite.SetRenderTarget(Sprite.RenderTarget.FieldFront);
			f_sprite.SetName("ShotTarget_StillSprite");
			f_sprite.SetData("SpritePrefabs/Systems/mc_cursor");
			f_sprite.PlayAnimation("attack");
			f_sprite.SetAlpha(0.5f);
		}
	}

	private void DeleteSprite()
	{
		if(f_sprite != null) {
			graphic.RemoveSprite(f_sprite);
			f_sprite = null;
		}
	}
}
} // namespace
