/*
 * Tile map renderer. A grid of MapChip records holds each chip's image number, visibility and
 * animation type, and a pool of StillSprites draws the chips seen from the view position. The
 * setters only record state and raise f_allMapChipUpdated. On the next OnUpdate, every pooled
 * sprite is placed and re-imaged in one pass, the unused sprites are hidden, and the animation
 * clock advances, raising the flag again whenever a frame boundary passes. No sprites exist until
 * SetViewSize runs, because the default view size is zero.
 */
using System;
using UnityEngine;

namespace Evlelia
{
	public class TiledMap : Task
	{
		/// <summary>
		/// Marker for empty slots in the animation tables; chips with negative image numbers are
		/// never matched against them.
		/// </summary>
		private const	int				UNSET								= -1;
		private const	int				DEFAULT_MAP_CHIP_SIZE_W				= 24;
		private const	int				DEFAULT_MAP_CHIP_SIZE_H				= 24;
		private const	int				DEFAULT_VIEW_SIZE_W					= 0;
		private const	int				DEFAULT_VIEW_SIZE_H					= 0;
		private const	int				DEFAULT_MAP_SIZE_W					= 1;
		private const	int				DEFAULT_MAP_SIZE_H					= 1;
		/// <summary>
		/// Length of the image-name table, so valid image numbers run from 0 to 9998.
		/// </summary>
		private const	int				IMAGE_NO_MAX						= 9999;
		private const	int				MAP_CHIP_ANIMATION_NUM				= 10;

		//タイプ
		public enum Type
		{
			Flat			= 0,			//平面
			Priority		,				//優先度別

			Num				,				//数
		}

		private	Type					f_type								= Type.Flat;							//タイプ
		private	UnityEngine.Vector3		f_position							= new UnityEngine.Vector3();			//座標
		private	UnityEngine.Vector2		f_viewPosition						= new UnityEngine.Vector2();			//表示位置
		private	Size					f_viewSize							= new Size(DEFAULT_VIEW_SIZE_W,			DEFAULT_VIEW_SIZE_H);
		private	Size					f_mapChipSize						= new Size(DEFAULT_MAP_CHIP_SIZE_W,		DEFAULT_MAP_CHIP_SIZE_H);
		private	Size					f_mapSize							= new Size(DEFAULT_MAP_SIZE_W,			DEFAULT_MAP_SIZE_H);
		private	MapChip[]				f_mapChips;																		//マップチップ
		private	bool					f_shown								= true;									//表示状態
		private	StillSprite[]			f_sprites;																		//スプライト

		private	string					f_mapChipPrefabName					= string.Empty;							//マップチッププレハブ名
		private	bool					f_mapChipPrefabSet					= false;								//マップチッププレハブ設定済み
		private	bool					f_allMapChipUpdated					= false;								//マップチップ更新済み
		private	int						f_animationTime						= 0;									//アニメーション時間
		private	string[]				f_imageNames						= new string[IMAGE_NO_MAX];				//イメージ名
		private	Camera					f_targetCamera;
		/// <summary>
		/// One table per animation type, with room for MAP_CHIP_ANIMATION_NUM groups of up to three
		/// frames. A group of n frames occupies entries no*n through no*n+n-1, and its first entry
		/// is the image a chip must have to join that group.
		/// </summary>
		private	int[][]					f_mapChipAnimations					= new int[(int)MapChip.AnimationType.Num][];
		private	MapChip.AnimationType[]	f_animationTypeLookUps;
		private	int[]					f_mapChipAnimationSpeeds			= new int[(int)MapChip.AnimationType.Num];

		//タ・タイルドマップ
		public TiledMap()
		{
		}

		//初期化処理を行う
		public override void OnAwake()
		{
			SetName("TiledMap");

			SetPauseGroup(PauseGroup.A, false);

			// The default 1 by 1 map gets its chip array here. The animation tables must be
			// allocated before ResetMapChipAnimation fills them.
			CreateImageName();
			CreateMapChip();

			for(int i=0; i<(int)MapChip.AnimationType.Num; i++)
			{
				f_mapChipAnimations[i] = new int[MAP_CHIP_ANIMATION_NUM * 3];
			}
			ResetMapChipAnimation();
		}

		//更新処理を行う
		public override void OnUpdate()
		{
			// Drawing runs before the clock advances, so a frame boundary reached in
			// UpdateAnimationTime is drawn on the following update.
			UpdateSprite();
			UpdateAnimationTime();
		}

		//解放処理を行う
		public override void OnDestroy()
		{
			DeleteSprite();
			DeleteMapChip();
		}

		//基本設定

		//マップのサイズをセットする
		public void SetMapSize(int w, int h)
		{
			// Only a real size change rebuilds, and a rebuild discards every chip's image,
			// visibility and animation type. DeleteMapChip must run before the fields change
			// because it loops over the old size.
			if(f_mapSize.w != w || f_mapSize.h != h)
			{
				DeleteMapChip();
				f_mapSize.w	= w;
				f_mapSize.h = h;
				CreateMapChip();
			}
		}

		//マップのサイズをセットする
		public void SetMapSize(Size mapSize)
		{
			SetMapSize(mapSize.w, mapSize.h);
		}

		//マップのサイズを取得する
		public Size GetMapSize()
		{
			return new Size(f_mapSize.w, f_mapSize.h);
		}

		//表示サイズをセットする
		public void SetViewSize(int w, int h)
		{
			// Always rebuilds the pool but raises no flag, so the new sprites are placed only on a
			// pass where f_allMapChipUpdated is set. They get prefab data only after a later
			// SetMapChipPrefab call or a regrowth in UpdateSprite.
			DeleteSprite();

			f_viewSize.w = w;
			f_viewSize.h = h;

			CreateSprite();
		}

		//表示サイズをセットする
		public void SetviewSize(Size viewSize)
		{
			SetViewSize(viewSize.w, viewSize.h);
		}

		//表示サイズを取得する
		public Size GetviewSize()
		{
			return new Size(f_viewSize.w, f_viewSize.h);
		}

		//マップチップのサイズをセットする
		public void SetMapChipSize(int w, int h)
		{
			f_mapChipSize.w = w;
			f_mapChipSize.h = h;
			f_allMapChipUpdated = true;
		}

		//マップチップのサイズをセットする
		public void SetMapChipSize(Size mapChipSize)
		{
			SetMapChipSize(mapChipSize.w, mapChipSize.h);
		}

		//マップチップのサイズを取得する
		public Size GetMapChipSize()
		{
			return f_mapChipSize;
		}

		//マップチップ

		//マップチップを作る
		private void CreateMapChip()
		{
			// Chips are stored row by row, with chip (x, y) at y * width + x. A zero dimension
			// gives an empty array, and a negative product makes the allocation throw.
			int		mapChipNum	= f_mapSize.w * f_mapSize.h;

			f_mapChips = new MapChip[mapChipNum];
			for(int i=0; i<mapChipNum; i++)
			{
				f_mapChips[i] = new MapChip();
			}
		}

		//マップチップを削除する
		private void DeleteMapChip()
		{
			if(f_mapChips == null)
			{
				return;
			}

			int		mapChipNum	= f_mapSize.w * f_mapSize.h;
			for(int i=0; i<mapChipNum; i++)
			{
				f_mapChips[i] = null;
			}
			f_mapChips = null;
		}

		//スプライト

		//スプライトを作る
		private void CreateSprite()
		{
			// Uses the current chips; UpdateSprite rebuilds the pool when later chips need more
			// sprites.
			int		spriteNum	= CountNeedSprite();

			f_sprites = new StillSprite[spriteNum];
			for(int i=0; i<spriteNum; i++)
			{
				f_sprites[i] = graphic.AddSprite(typeof(StillSprite)) as StillSprite;
				f_sprites[i].SetRenderTarget(Define.LAYER_MAIN, true);
				f_sprites[i].SetName("TiledMap_StillSprite_" + i);
			}
		}

		//スプライトを削除する
		private void DeleteSprite()
		{
			if(f_sprites == null)
			{
				return;
			}

			int		spriteNum	= f_sprites.Length;
			for(int i=0; i<spriteNum; i++)
			{
				graphic.RemoveSprite(f_sprites[i]);
				f_sprites[i] = null;
			}
			f_sprites = null;
		}

		//スプライトを更新する
		private void UpdateSprite()
		{
			// Returning here leaves f_allMapChipUpdated set, so redraw requests made before the
			// pool exists are kept for its first pass.
			if(f_sprites == null)
			{
				return;
			}

			// Regrowth: when a redraw is due and more chips have images than the pool holds
			// (counting up to the view area), the pool is rebuilt. The prefab flag is raised again
			// when a name is known, so the new sprites receive the prefab below.
			if(f_allMapChipUpdated == true && f_sprites.Length < CountNeedSprite())
			{
				DeleteSprite();
				CreateSprite();
				f_mapChipPrefabSet = f_mapChipPrefabSet || !string.IsNullOrEmpty(f_mapChipPrefabName);
			}

			int		spriteNum	= f_sprites.Length;
			if(f_mapChipPrefabSet == true && f_mapChipPrefabName != null)
			{
				for(int i=0; i<spriteNum; i++)
				{
					f_sprites[i].SetData(f_mapChipPrefabName);
				}
				f_mapChipPrefabSet	= false;
			}

			if(f_allMapChipUpdated == true)
			{
				//表示開始位置を計算する
				int		viewStartX	= (int)f_viewPosition.x;
				int		viewStartY	= (int)f_viewPosition.y;
				int		mapChipSizeW= f_mapChipSize.w;
				int		mapChipSizeH= f_mapChipSize.h;
				// Example: view position (50, 30) with 24 by 24 chips starts at chip column 2, row
				// 1; offset 2 is subtracted from x and offset 6 is added to y below.
				int		mapChipX	= viewStartX / mapChipSizeW;
				int		mapChipY	= viewStartY / mapChipSizeH;

				int		baseOffsetX	= viewStartX % mapChipSizeW;
				int		baseOffsetY	= viewStartY % mapChipSizeH;

				float		x;
				float		y;
				float		z;
				// Visibility bounds computed in integer arithmetic: half the view width in pixels
				// plus one chip. For example, a view 10 chips wide with 24-pixel chips gives 24 *
				// 10 / 2 + 24 = 144.
				float		vw	= mapChipSizeW * f_viewSize.w / 2 + mapChipSizeW;
				float		vh	= mapChipSizeH * f_viewSize.h / 2 + mapChipSizeH;

				//マップチップ用アニメーション
				int		animationNo2	= f_animationTime / f_mapChipAnimationSpeeds[(int)MapChip.AnimationType.Loop2] % 2;
				int		animationNo3	= f_animationTime / f_mapChipAnimationSpeeds[(int)MapChip.AnimationType.Loop3] % 3;

				StillSprite	sprite;
				MapChip		mapChip;
				// Sprites are handed out in order to the chips being drawn, so a pool slot is not
				// tied to one chip from one redraw to the next.
				int		spriteIndex		= 0;
				int		imageNo;

				for(int j=0; j<f_viewSize.h; j++)
				{
					for(int i=0; i<f_viewSize.w; i++)
					{
						//マップ上でのX座標Y座標を求める
						int		mapX	= mapChipX + i;
						int		mapY	= mapChipY + j;

						//マップチップが使用可能か調べる
						if(mapX < 0 || mapX >= f_mapSize.w ||
								mapY < 0 || mapY >= f_mapSize.h)
						{
							continue;
						}

						//マップチップを描画する
						mapChip = f_mapChips[mapY * f_mapSize.w + mapX];
						if(f_allMapChipUpdated == true || mapChip.updated == true)
						{
							if(mapChip.imageNo >= 0)
							{
								if(spriteIndex<spriteNum)
								{
									imageNo	= mapChip.imageNo;
									switch(mapChip.animationType)
									{
										case MapChip.AnimationType.Loop2:
											// Finds the group whose first frame equals the chip's
											// image and swaps in the current frame; a chip that
											// matches no group keeps its own image. The strides 2
											// and 3 used here must match the 1 + type stride used
											// in SetMapChipAnimation.
											for(int animationNo = 0; animationNo<MAP_CHIP_ANIMATION_NUM; animationNo++)
											{
												if(imageNo == f_mapChipAnimations[(int)MapChip.AnimationType.Loop2][animationNo * 2])
												{
													imageNo	= f_mapChipAnimations[(int)MapChip.AnimationType.Loop2][animationNo * 2 + animationNo2];
													break;
												}
											}
											break;

										case MapChip.AnimationType.Loop3:
											for(int animationNo = 0; animationNo<MAP_CHIP_ANIMATION_NUM; animationNo++)
											{
												if(imageNo == f_mapChipAnimations[(int)MapChip.AnimationType.Loop3][animationNo * 3])
												{
													imageNo	= f_mapChipAnimations[(int)MapChip.AnimationType.Loop3][animationNo * 3 + animationNo3];
													break;
												}
											}
											break;
									}

									x	= f_position.x + i*f_mapChipSize.w - baseOffsetX;
									y	= f_position.y - j*f_mapChipSize.h + baseOffsetY;
									z	= f_position.z;
									if(x > -vw && x < vw && y > -vh && y < vh)
									{
										sprite	= f_sprites[spriteIndex++];
										if(f_type == Type.Flat)
										{
											sprite.SetPosition(x, y, z);
										}
										else
										{
											// The Priority type shifts depth by the chip's y,
											// giving each row its own depth; Flat puts every chip
											// at f_position.z.
											sprite.SetPosition(x, y, z+y-284-24);
										}
										sprite.SetImage(f_imageNames[imageNo]);

										// A chip is visible only when both the whole map and the
										// chip itself are shown.
										if(f_shown == true && mapChip.shown == true)
										{
											sprite.Show();
										}
										else
										{
											sprite.Hide();
										}
									}
								}
							}
							mapChip.updated = false;
						}
					}
				}

				// Slots not used in this pass are hidden so they stop showing chips from an
				// earlier view.
				for(; spriteIndex<spriteNum; spriteIndex++)
				{
					f_sprites[spriteIndex].Hide();
				}
			}
			f_allMapChipUpdated = false;
		}
		//スプライトをアニメートさせる
		private void AnimateSprite()
		{
		}

		//表内に格納されているスプライトの座標を設定する
		public void SetPosition(float x, float y, float z)
		{
			f_position.x = x;
			f_position.y = y;
			f_position.z = z;
			f_allMapChipUpdated = true;
		}

		//表内に格納されているスプライトの座標を設定する
		public void SetPosition(UnityEngine.Vector3 position)
		{
			SetPosition(position.x, position.y, position.z);
		}

		//mapChipNoに該当するマップチップを表示する.
		public void ShowMapChip(int mapChipNo)
		{
			MapChip	mapChip;

			mapChip				= GetMapChip(mapChipNo);
			mapChip.shown		= true;
			f_allMapChipUpdated	= true;
		}

		//mapChipNoに該当するマップチップを見えなくする.
		public void HideMapChip(int mapChipNo)
		{
			MapChip	mapChip;

			mapChip				= GetMapChip(mapChipNo);
			mapChip.shown		= false;
			f_allMapChipUpdated	= true;
		}

		//表内の全体を表示するようにする.
		public void Show()
		{
			f_shown				= true;
			f_allMapChipUpdated	= true;
		}

		//表内の全体を見えなくする.
		public void Hide()
		{
			f_shown				= false;
			f_allMapChipUpdated	= true;
		}

		//表内が表示されているかを取得する
		public bool IsShown()
		{
			return f_shown;
		}

		//スプライトの種類を指定する
		public void SetType(Type type)
		{
			f_type				= type;
			f_allMapChipUpdated	= true;
		}

		//アニメーションさせる時間を更新する
		private void UpdateAnimationTime()
		{
			// Type index 0 is skipped, and a speed of zero or less never triggers a redraw; speed
			// 5 triggers one on every fifth tick.
			f_animationTime++;
			for(int i=1; i<(int)MapChip.AnimationType.Num; i++)
			{
				if(f_mapChipAnimationSpeeds[i] > 0 && f_animationTime % f_mapChipAnimationSpeeds[i] == 0)
				{
					f_allMapChipUpdated = true;
				}
			}
		}

		//プレハブを指定する.
		public void SetMapChipPrefab(string mapChipPrefabName)
		{
			// The prefab is applied to every pooled sprite on the next update, and then this flag
			// is cleared.
			f_mapChipPrefabName	= mapChipPrefabName;
			f_mapChipPrefabSet	= true;
			f_allMapChipUpdated	= true;
		}

		//mapChipNoでmapChipImageNoを指定する.
		public void SetMapChipImage(int mapChipNo, int imageNo)
		{
			if(mapChipNo < 0 || mapChipNo >= f_mapSize.w*f_mapSize.h)
			{
				return;
			}

			f_mapChips[mapChipNo].imageNo	= imageNo;
			f_mapChips[mapChipNo].updated	= true;
			f_allMapChipUpdated				= true;
			// A chip counts as animated for a type when its new image is the first frame of one of
			// that type's groups. The break exits only the inner loop, so a later type that also
			// matches wins. An image that matches no group keeps the chip's previous
			// animationType.
			if(imageNo >= 0)
			{
				for(int i=0; i<(int)MapChip.AnimationType.Num; i++)
				{
					for(int j=0; j<MAP_CHIP_ANIMATION_NUM; j++)
					{
						if(imageNo == f_mapChipAnimations[i][j * (1 + i)])
						{
							f_mapChips[mapChipNo].animationType	= (MapChip.AnimationType)i;
							break;
						}
					}
				}
			}
		}

		//x,yで指定した場所のマップチップの画像をmapChipImageNoに変更する.
		public void SetMapChipImage(int x, int y, int mapChipImageNo)
		{
			// Only the combined index is checked, so an x beyond the row width reaches a chip in
			// the next row: on a map 10 wide, (12, 0) sets chip 12, which is (2, 1).
			SetMapChipImage(y * f_mapSize.w + x, mapChipImageNo);
		}


		//position位置にあるマップチップの画像をmapChipImageNoに変更する.
		public void SetMapChipImage(Position position, int mapChipImageNo)
		{
			SetMapChipImage(position.x, position.y, mapChipImageNo);
		}


		//ターゲットカメラをセットする
		public void SetTargetCamera(Camera targetCamera)
		{
		}

		//イメージ名作成
		private void CreateImageName()
		{
			for(int i=0; i<IMAGE_NO_MAX; i++)
			{
				// Pads to four digits by keeping the last four characters: 7 becomes 0007, and
				// 1234 stays 1234.
				string			imageName	= "0000" + i;

				f_imageNames[i] = imageName.Substring(imageName.Length-4, 4);
			}
		}
		////////////////////////////////////////////////////////////////////////
		////マップの現在位置指定

		//表示位置をセットする
		public void SetViewPosition(float x, float y)
		{
			f_viewPosition.x = x;
			f_viewPosition.y = y;
			f_allMapChipUpdated = true;
		}

		//表示位置をセットする
		public void SetViewPosition(UnityEngine.Vector2 viewPosition)
		{
			SetViewPosition(viewPosition.x, viewPosition.y);
		}

		//表示位置を取得する
		public UnityEngine.Vector2 GetViewPosition()
		{
			return new UnityEngine.Vector2(f_viewPosition.x, f_viewPosition.y);
		}


		//必要なスプライトの数を数える
		private int CountNeedSprite()
		{
			// Counts chips that have an image and stops at the view area, since the pool never
			// needs more; a 20 by 15 view caps the count at 300. With a zero view area, the count
			// stops at 1 as soon as any chip has an image.
			int		spriteNum	= f_viewSize.w * f_viewSize.h;
			int		mapChipNum	= f_mapSize.w * f_mapSize.h;
			int		needSpriteNum = 0;

			for(int i=0; i<mapChipNum; i++)
			{
				if(f_mapChips[i].imageNo >= 0)
				{
					if(++needSpriteNum >= spriteNum)
					{
						break;
					}
				}
			}
			return needSpriteNum;
		}


		//表内のスプライトの数を取得する
		public int GetNumSprite()
		{
			return f_sprites.Length;
		}


		//ステージ上の位置からマップチップ位置を算出する.
		//Null(-1)を返したら範囲外.
		public int GetMapChipNoOnScreenPosition(float x, float y)
		{
			//座標をマップチップの中心としていたのでオフセットする
			x += -f_position.x + f_mapChipSize.w/2;
			y += -f_position.y - f_mapChipSize.h/2;

			//プレイヤーからの相対位置に座標を変換してマップチップ単位にする
			int		mapChipX	= (int)(x + f_viewPosition.x);
			int		mapChipY	= (int)(-y + f_viewPosition.y);

			//マップ上のマップチップ座標を算出する.
			int		mapX	= mapChipX / f_mapChipSize.w;
			int		mapY	= mapChipY / f_mapChipSize.h;

			//マップ上に居れば配列番号算出(エラー処理).
			int		mapChipNo	= mapY * f_mapSize.w + mapX;
			if(mapX < 0 || mapX >= f_mapSize.w || mapY < 0 || mapY >= f_mapSize.h ||
					mapChipNo < 0 || mapChipNo >= f_mapSize.w*f_mapSize.h)
			{
				mapChipNo = -1;
			}

			return mapChipNo;
		}


		//mapChipNoのマップチップを取得する.
		public MapChip GetMapChip(int mapChipNo)
		{
			if(mapChipNo < 0 || mapChipNo >= f_mapSize.w*f_mapSize.h)
			{
				// Out-of-range numbers, including the -1 from GetMapChipNoOnScreenPosition, return
				// null.
				return null;
			}

			return f_mapChips[mapChipNo];
		}

		//マップチップを取得する
		public MapChip[] GetMapChips()
		{
			return f_mapChips;
		}


		//アニメーションをセットする
		public void SetMapChipAnimation(MapChip.AnimationType animationType, int no, int[] imageNos)
		{
			// Slots outside the valid range are ignored. The group only affects chips whose image
			// is set afterwards, because the group lookup happens in SetMapChipImage.
			if(no < 0 || no >= MAP_CHIP_ANIMATION_NUM)
			{
				return;
			}

			int				num	= 1 + (int)animationType;
			for(int i=0; i<num; i++)
			{
				// imageNos must hold at least 1 + type entries; no is the group slot.
				f_mapChipAnimations[(int)animationType][no * num + i] = imageNos[i];
			}
		}

		public void SetMapChipAnimationSpeed(MapChip.AnimationType animationType, int animationSpeed)
		{
			// UpdateSprite divides by the Loop2 and Loop3 speeds, so those speeds must stay
			// nonzero.
			f_mapChipAnimationSpeeds[(int)animationType] = animationSpeed;
		}


		//アニメーション用マップチップを解除
		public void ResetMapChipAnimation()
		{
			for(int i=0; i<(int)MapChip.AnimationType.Num; i++)
			{
				for(int j=0; j<f_mapChipAnimations[i].Length; j++)
				{
					f_mapChipAnimations[i][j] = UNSET;
				}
				f_mapChipAnimationSpeeds[i] = 5;
			}
		}
	}
}
