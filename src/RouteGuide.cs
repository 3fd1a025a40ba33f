/*
 * Draws a guide along a route of map chips on a stage, using a fixed pool of 36 still sprites. The
 * first chip gets a start cursor, the last gets an end cursor, and the chips between get direction
 * arrows. SetRoute copies the chip numbers and raises a flag. The next update then picks each
 * sprite's prefab and animation once, shows the sprites if the guide setting in play data is on,
 * hides the unused rest and clears the flag. Every later update repositions the sprites from the
 * stage position and view offset, so the guide follows scrolling; nothing is drawn until
 * SetTargetStage has supplied a stage.
 */
using UnityEngine;

namespace Evlelia {
public class RouteGuide : Task
{
	private enum ArrowType
	{
		U = 0,
		D,
		L,
		R,
		UD,
		LR,
		UL,
		UR,
		DL,
		DR,
		Num
	}

	private static readonly string[] ArrowAnimationNames = new string[]{ "u", "d", "l", "r", "ud", "lr", "ul", "ur", "dl", "dr" };

	private const int SPRITE_NUM = 36;

	private StillSprite[] f_sprites = new StillSprite[SPRITE_NUM];

	private Stage	f_targetStage;
	private int[]	f_routeMapChipNos;
	private ArrowType[] f_arrowTypes;
	/// <summary>
	/// True between SetRoute and the next update that builds the sprites, so IsRouteSet reports a
	/// route that is still waiting to be drawn.
	/// </summary>
	private bool	f_routeSet = false;

	public RouteGuide()
	{
	}

	public override void OnAwake()
	{
		SetName("RouteGuide");
		SetPauseGroup(Task.PauseGroup.I, false);
		CreateSprite();
	}

	public override void OnStart()
	{
	}

	public override void OnUpdate()
	{
		UpdateSprite();
	}

	public override void OnDestroy()
	{
		DeleteSprite();
	}

	///////////////////////////////////////////////////////////

	private void UpdateSprite()
	{
		if(f_targetStage != null && f_routeMapChipNos != null) {
			Size	mapChipSize = f_targetStage.GetMapChipSize(Stage.Layer.FloorAndWall);
			Size	mapSize = f_targetStage.GetMapSize(Stage.Layer.FloorAndWall);
			Vector3 position = f_targetStage.GetPosition();
			Vector3 viewPosition = (Vector3)f_targetStage.GetViewPosition();

			if(f_routeSet) {
				int prevMapChipNo = 0;
				Direction dir = Direction.Neutral;
				Direction prevDir = Direction.Neutral;

				int		i;
				// The pool size caps what is drawn: a route longer than 36 chips shows only its
				// first 36, and none of them gets the end cursor.
				for(i=0; i<f_routeMapChipNos.Length && i<f_sprites.Length; i++) {
					int mapChipNo = f_routeMapChipNos[i];

					int x = mapChipNo % mapSize.w;
					int y = mapChipNo / mapSize.w;

					if(i == 0) {
						f_sprites[i].SetData("SpritePrefabs/Systems/mc_cursor");
						f_sprites[i].PlayAnimation("start");
					}
					else
					if(i == f_routeMapChipNos.Length - 1) {
						f_sprites[i].SetData("SpritePrefabs/Systems/mc_cursor");
						f_sprites[i].PlayAnimation("end");
					}
					else {
						f_sprites[i].SetData("SpritePrefabs/Systems/mc_arrow");

						// Direction runs from the previous chip to this one; e.g. with width 10,
						// going from 23 to 33 gives diff 10, which means Down and the "d"
						// animation. A diff matching none of the four steps keeps the previous
						// direction.
						int diff = mapChipNo - prevMapChipNo;

						if(diff == -1) {
							dir = Direction.Left;
						}
						else
						if(diff == 1) {
							dir = Direction.Right;
						}
						else
						if(diff == -mapSize.w) {
							dir = Direction.Up;
						}
						else
						if(diff == mapSize.w) {
							dir = Direction.Down;
						}

						string animationName = string.Empty;

						switch(dir) {
						case Direction.Right:	animationName = "r"; break;
						case Direction.Left:	animationName = "l"; break;
						case Direction.Down:	animationName = "d"; break;
						case Direction.Up:		animationName = "u"; break;
						}

						f_sprites[i].PlayAnimation(animationName);
					}

					prevMapChipNo = mapChipNo;
					prevDir = dir;

					// Show is called only while the guide setting is on; otherwise the sprites
					// keep whatever visibility they had.
					if(Work.playData.guideShown) {
						f_sprites[i].Show();
					}
				}

				// Sprites beyond the route length are hidden so a shorter route does not leave
				// arrows from a longer one.
				for( ; i<f_sprites.Length; i++) {
					f_sprites[i].Hide();
				}

				f_routeSet = false;
			}

			for(int i=0; i<f_routeMapChipNos.Length && i<f_sprites.Length; i++) {
				int mapChipNo = f_routeMapChipNos[i];

				int x = mapChipNo % mapSize.w;
				int y = mapChipNo / mapSize.w;

				// Rows grow downward on screen, so y is negated; e.g. width 10 and chip size 24x24
				// put chip 23 (column 3, row 2) at (72, -48) before the stage and view offsets.
				float spriteX = (x * mapChipSize.w);
				float spriteY = -(y * mapChipSize.h);

				f_sprites[i].SetPosition(spriteX + position.x - viewPosition.x, spriteY + position.y + viewPosition.y, 3900.6f);
			}
		}
	}

	private void CreateSprite()
	{
		f_sprites = new StillSprite[SPRITE_NUM];

		for(int i=0, size=f_sprites.Length; i<size; i++) {
			f_sprites[i] = graphic.AddSprite(typeof(StillSprite)) as StillSprite;
			f_sprites[i].SetRenderTarget(Sprite.RenderTarget.Field);
			f_sprites[i].SetName("RouteGuide_StillSprite_" + i);
		}
	}

	private void DeleteSprite()
	{
		if(f_sprites == null) {
			return;
		}

		for(int i=0, size=f_sprites.Length; i<size; i++) {
			graphic.RemoveSprite(f_sprites[i]);
			f_sprites[i] = null;
		}

		f_sprites = null;
	}

	public void SetTargetStage(Stage targetStage)
	{
		f_targetStage = targetStage;
	}

	public void SetRoute(int[] routeMapChipNos)
	{
		ResetRoute();

		if(routeMapChipNos != null) {
			// The array is copied, so later changes to the caller's array do not move the guide. A
			// null route leaves the guide cleared.
			f_routeMapChipNos = new int[routeMapChipNos.Length];

			for(int i=0; i<routeMapChipNos.Length; i++) {
				f_routeMapChipNos[i] = routeMapChipNos[i];
			}

			f_routeSet = true;
		}
	}

	public void ResetRoute()
	{
		if(f_routeMapChipNos != null) {
			// Hides every pooled sprite, not only the used ones, and does nothing when no route is
			// held.
			for(int i=0; i<f_sprites.Length; i++) {
				f_sprites[i].Hide();
			}

			f_routeMapChipNos = null;
			f_routeSet = false;
		}
	}

	public bool IsRouteSet()
	{
		return f_routeSet;
	}
}
} // namespace
