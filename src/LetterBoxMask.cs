using UnityEngine;

namespace Evlelia
{

/// <summary>
/// Black bars over the parts of the screen outside the fixed display ratio: above and below on a
/// screen taller than the ratio allows, left and right on one wider.
/// </summary>
public class LetterBoxMask : Task
{
	private const float MASK_Z = -4000.0f;
	
	private PlaneSprite[] f_sprites = null;
	
	public override void OnAwake()
	{
		SetName("LetterBoxMask");
		SetPauseGroup(PauseGroup.System, false);
		CreateSprite();
	}
	
	public override void OnDestroy()
	{
		DeleteSprite();
	}
	
	/// <summary>
	/// The bars are as wide as the part of the screen that the display range leaves out.
	/// </summary>
	private void CreateSprite()
	{
		if (f_sprites != null)
		{
			return;
		}
		f_sprites = new PlaneSprite[2];
		
		float	scale		= display.GetScreenScale();
		float	screenW		= Screen.width * scale;
		float	screenH		= Screen.height * scale;
		float	rangeW		= display.GetRangeRight() * 2.0f;
		float	rangeH		= display.GetRangeTop() * 2.0f;
		int		layer		= (systemConfig != null) ? systemConfig.layerDefaultLetterBoxMask : 5;
		
		for (int i = 0; i < f_sprites.Length; i++)
		{
			f_sprites[i] = graphic.AddSprite(typeof(PlaneSprite)) as PlaneSprite;
			f_sprites[i].SetName("LetterBoxMask_sprite_" + i);
			f_sprites[i].SetRenderTarget(layer, true);
			f_sprites[i].SetColor(Color.black);
			f_sprites[i].Hide();
		}
		
		if (screenH > rangeH)
		{
			float height = (screenH - rangeH) * 0.5f;
			for (int i = 0; i < f_sprites.Length; i++)
			{
				float sign = (i == 0) ? 1.0f : -1.0f;
				f_sprites[i].SetData(screenW / scale, height / scale);
				f_sprites[i].SetPosition(0.0f, sign * (rangeH + height) * 0.5f, MASK_Z);
				f_sprites[i].Show();
			}
		}
		else if (screenW > rangeW)
		{
			float width = (screenW - rangeW) * 0.5f;
			for (int i = 0; i < f_sprites.Length; i++)
			{
				float sign = (i == 0) ? 1.0f : -1.0f;
				f_sprites[i].SetData(width / scale, screenH / scale);
				f_sprites[i].SetPosition(sign * (rangeW + width) * 0.5f, 0.0f, MASK_Z);
				f_sprites[i].Show();
			}
		}
	}
	
	private void DeleteSprite()
	{
		if (f_sprites != null)
		{
			for (int i = 0; i < f_sprites.Length; i++)
			{
				graphic.RemoveSprite(f_sprites[i]);
			}
			f_sprites = null;
		}
	}
}

}
