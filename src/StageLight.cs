/*
 * Screen lighting overlay made of two layers. The first is a black full-screen plane for ambient
 * dimming, which starts fully transparent. The second is three black pin-hole sprites at alpha
 * 0.4, scaled 1.75, 1.5 and 1.25, that darken the area around a hole. OnAwake creates the sprites
 * and OnDestroy removes them, and every public method dereferences them, so calls are only valid
 * between those two. The peripheral methods apply the same value to all three sprites.
 */
using UnityEngine;

namespace Evlelia
{
	public class StageLight : Task
	{
		/// <summary>
		/// Indices into f_peripheralSprites; PERIPHERAL_SPRITE_NUM is the length of that array.
		/// </summary>
		private const	int				PERIPHERAL_SPRITE_1			= 0;
		private const	int				PERIPHERAL_SPRITE_2			= 1;
		private const	int				PERIPHERAL_SPRITE_3			= 2;
		private const	int				PERIPHERAL_SPRITE_NUM		= 3;

		private	PinHoleMenuSprite[]		f_peripheralSprites;
		private	PlaneSprite				f_ambientSprite;

		//ステージライトタスクを作る
		public StageLight()
		{
		}

		//初期化処理を行う
		public override void OnAwake()
		{
			base.OnAwake();

			SetName("StageLight");
			CreateSprite();
		}

		//更新処理を行う
		public override void OnUpdate()
		{
		}

		//解放処理を行う
		public override void OnDestroy()
		{
			DeleteSprite();
		}

		//スプライトを作る
		private void CreateSprite()
		{
			// Each layer is created only when it is absent, so calling this again adds no sprites.
			if(f_ambientSprite == null)
			{
				f_ambientSprite = graphic.AddSprite(typeof(PlaneSprite)) as PlaneSprite;
				f_ambientSprite.SetRenderTarget(Define.LAYER_MAIN, true);
				f_ambientSprite.SetPosition(0, 0, Define.Z_STAGE_LIGHT);
				// The scale is twice the display's right and top range divided by the screen
				// scale; for example, a right range of 480 at screen scale 2 gives an x scale of
				// 480.
				f_ambientSprite.SetScale(display.GetRangeRight()*2/display.GetScreenScale(), display.GetRangeTop()*2/display.GetScreenScale(), 1);
				f_ambientSprite.SetColor(UnityEngine.Color.black);
				f_ambientSprite.SetAlpha(0);
			}
			if(f_peripheralSprites == null)
			{
				f_peripheralSprites = new PinHoleMenuSprite[PERIPHERAL_SPRITE_NUM];
				for(int i=0; i<PERIPHERAL_SPRITE_NUM; i++)
				{
					f_peripheralSprites[i] = graphic.AddMenuSprite(typeof(PinHoleMenuSprite)) as PinHoleMenuSprite;
					f_peripheralSprites[i].SetName("StageLight_sprite_"+i);
					f_peripheralSprites[i].SetRenderTarget(Define.LAYER_MAIN, true);
					f_peripheralSprites[i].SetData("MenuPrefabs/Systems/stage_light");
					// The z, scale and alpha set in this loop are replaced for each index below.
					f_peripheralSprites[i].SetPosition(0, 0, 1199);
					f_peripheralSprites[i].SetScale(1, 1, 1);
					f_peripheralSprites[i].SetColor(UnityEngine.Color.black);
					f_peripheralSprites[i].SetPinHoleSize(0.25f);
					f_peripheralSprites[i].SetPinHolePosition(0, 0);
					f_peripheralSprites[i].SetPinHoleBlurThick(0.1f);
				}
				// Each index gets its own scale (1.25, 1.5 and 1.75 for sprites 3, 2 and 1), all
				// with alpha 0.4 and the same blur thickness.
				f_peripheralSprites[PERIPHERAL_SPRITE_3].SetColor(0, 0, 0);
				f_peripheralSprites[PERIPHERAL_SPRITE_3].SetAlpha(0.4f);
				f_peripheralSprites[PERIPHERAL_SPRITE_3].SetScale(1.25f, 1.25f, 1);
				f_peripheralSprites[PERIPHERAL_SPRITE_3].SetPinHoleBlurThick(0.1f);
				f_peripheralSprites[PERIPHERAL_SPRITE_3].SetPosition(0, 0, Define.Z_STAGE_LIGHT);

				f_peripheralSprites[PERIPHERAL_SPRITE_2].SetColor(0, 0, 0);
				f_peripheralSprites[PERIPHERAL_SPRITE_2].SetAlpha(0.4f);
				f_peripheralSprites[PERIPHERAL_SPRITE_2].SetScale(1.5f, 1.5f, 1);
				f_peripheralSprites[PERIPHERAL_SPRITE_2].SetPinHoleBlurThick(0.1f);
				f_peripheralSprites[PERIPHERAL_SPRITE_2].SetPosition(0, 0, Define.Z_STAGE_LIGHT);

				f_peripheralSprites[PERIPHERAL_SPRITE_1].SetColor(0, 0, 0);
				f_peripheralSprites[PERIPHERAL_SPRITE_1].SetAlpha(0.4f);
				f_peripheralSprites[PERIPHERAL_SPRITE_1].SetScale(1.75f, 1.75f, 1);
				f_peripheralSprites[PERIPHERAL_SPRITE_1].SetPinHoleBlurThick(0.1f);
				f_peripheralSprites[PERIPHERAL_SPRITE_1].SetPosition(0, 0, Define.Z_STAGE_LIGHT);
			}
		}

		//スプライトを削除する
		private void DeleteSprite()
		{
			// The null checks make a second call harmless, and clearing the fields lets
			// CreateSprite build fresh sprites afterwards.
			if(f_peripheralSprites != null)
			{
				for(int i=0; i<PERIPHERAL_SPRITE_NUM; i++)
				{
					graphic.RemoveSprite(f_peripheralSprites[i]);
					f_peripheralSprites[i] = null;
				}
				f_peripheralSprites = null;
			}

			if(f_ambientSprite != null)
			{
				graphic.RemoveSprite(f_ambientSprite);
				f_ambientSprite = null;
			}
		}

		//環境光の色をセットする
		public void SetAmbientColor(int r, int g, int b)
		{
			f_ambientSprite.SetColor(r, g, b);
		}

		//環境光のアルファをセットする
		public void SetAmbientAlpha(float alpha)
		{
			f_ambientSprite.SetAlpha(alpha);
		}

		//環境光のアルファを変化させる
		public void MoveAmbientAlpha(float alpha, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None)
		{
			// The interpolation mode defaults to linear and the loop type to none; the time is
			// passed to the sprite unchanged.
			f_ambientSprite.MoveAlpha(alpha, time, mode, loopType);
		}

		//環境光のアルファが変化中かを取得する
		public bool IsAmbientAlphaMoving()
		{
			return f_ambientSprite.IsAlphaMoving();
		}

		//外周光の色をセットする
		public void SetPeripheralColor(int r, int g, int b)
		{
			for(int i=0; i<PERIPHERAL_SPRITE_NUM; i++)
			{
				f_peripheralSprites[i].SetColor(r, g, b);
			}
		}

		//外周光のアルファをセットする
		public void SetPeripheralAlpha(float alpha)
		{
			for(int i=0; i<PERIPHERAL_SPRITE_NUM; i++)
			{
				f_peripheralSprites[i].SetAlpha(alpha);
			}
		}

		//外周光のアルファを変化させる
		public void MovePeripheralAlpha(float alpha, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None)
		{
			for(int i=0; i<PERIPHERAL_SPRITE_NUM; i++)
			{
				f_peripheralSprites[i].MoveAlpha(alpha, time, mode, loopType);
			}
		}

		//外周光のアルファが変化中かを取得する
		public bool IsPeripheralAlphaMoving()
		{
			// Returns true while any of the three sprites is still fading, so a caller waiting on
			// this waits for the slowest fade.
			for(int i=0; i<PERIPHERAL_SPRITE_NUM; i++)
			{
				if(f_peripheralSprites[i].IsAlphaMoving() == true)
				{
					return true;
				}
			}

			return false;
		}

		//環境光を表示させる
		public void ShowAmbient()
		{
			f_ambientSprite.Show();
		}

		//環境光を見えなくする
		public void HideAmbient()
		{
			f_ambientSprite.Hide();
		}

		//外周光を表示させる
		public void ShowPeripheral()
		{
			for(int i=0; i<PERIPHERAL_SPRITE_NUM; i++)
			{
				f_peripheralSprites[i].Show();
			}
		}

		//外周光を見えなくする
		public void HidePeripheral()
		{
			for(int i=0; i<PERIPHERAL_SPRITE_NUM; i++)
			{
				f_peripheralSprites[i].Hide();
			}
		}

		//ライトのサイズを変更する
		public void SetPeripheralSize(float size)
		{
			// The given size is scaled by 0.25, so size 1 reproduces CreateSprite's initial hole
			// size; size 2 gives 0.5 on all three sprites.
			float		cutOff	= size * 0.25f;

			f_peripheralSprites[PERIPHERAL_SPRITE_3].SetPinHoleSize(cutOff);
			f_peripheralSprites[PERIPHERAL_SPRITE_2].SetPinHoleSize(cutOff);
			f_peripheralSprites[PERIPHERAL_SPRITE_1].SetPinHoleSize(cutOff);
		}

		//外周光と環境光を表示させる
		public void Show()
		{
			// Show and Hide switch both layers and leave color and alpha unchanged.
			ShowAmbient();
			ShowPeripheral();
		}

		//外周光と環境光を見えなくする
		public void Hide()
		{
			HideAmbient();
			HidePeripheral();
		}
	}
}
