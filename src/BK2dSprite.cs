/*
 * Adds a mask effect to a 2D Toolkit sprite by writing mask settings and the sprite's UV layout
 * into its material. Every setter stores its value and calls UpdateShader at once. UpdateShader
 * rereads the current sprite definition and packs its four UV corners into two vectors. It sorts
 * their orientation into a direction and a reverse flag, then writes everything to the shader
 * properties the material declares.
 */
using UnityEngine;

/// <summary>
/// BK2dSprite 各種機能拡張
/// </summary>
[AddComponentMenu("2D Toolkit/Sprite/BK2dSprite")]
[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class BK2dSprite : tk2dSprite
{
	protected enum UVDirection
	{
		Top,
		Bottom,
		Left,
		Right
	}

	protected const string SHADER_PROPERTY_UV_0 = "_UVs0";
	protected const string SHADER_PROPERTY_UV_1 = "_UVs1";
	protected const string SHADER_PROPERTY_UV_DIRECTION = "_Direction";
	protected const string SHADER_PROPERTY_UV_REVERSE = "_Reverse";
	protected const string SHADER_PROPERTY_MASK_ENABLED = "_MaskEnabled";
	protected const string SHADER_PROPERTY_MASK_LEVLE = "_MaskLevel";
	protected const string SHADER_PROPERTY_MASK_COLOR = "_MaskColor";
	protected const string SHADER_PROPERTY_MASK_BLEND_MODE = "_MaskBlendMode";

	protected bool f_maskEnabled = false;
	protected float f_maskLevel = 0.0f;
	protected int f_maskBlendMode = 0;
	/// <summary>
	/// Scratch storage for UV corners 0-1 and 2-3 as (x, y, x, y); it is overwritten on every
	/// UpdateShader call.
	/// </summary>
	protected Vector4 f_uv0 = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);
	protected Vector4 f_uv1 = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);
	protected Color f_maskColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);

	/// <summary>
	/// マスクを有効に
	/// </summary>
	public virtual void EnableMask()
	{
		f_maskEnabled = true;
		UpdateShader();
	}

	/// <summary>
	/// マスクを無効に
	/// </summary>
	public virtual void DisableMask()
	{
		f_maskEnabled = false;
		UpdateShader();
	}

	/// <summary>
	/// マスクのレベルを設定
	/// </summary>
	/// <param name="level">Level.</param>
	public virtual void SetMaskLevel(float level)
	{
		f_maskLevel = level;
		UpdateShader();
	}

	/// <summary>
	/// マスクの色を設定
	/// </summary>
	/// <param name="color">Color.</param>
	public virtual void SetMaskColor(Color color)
	{
		f_maskColor = color;
		UpdateShader();
	}

	/// <summary>
	/// マスクの描画モードを設定
	/// </summary>
	/// <param name="blendMode">合成モード.</param>
	public virtual void SetMaskBlendMode(int blendMode)
	{
		f_maskBlendMode = blendMode;
		UpdateShader();
	}
			
	/// <summary>
	/// Updates the shader.
	/// </summary>
	public virtual void UpdateShader()
	{
		// With no Renderer nothing is computed. Otherwise collectionInst and spriteId must index a
		// valid definition that has four UVs.
		var r = GetComponent<Renderer>();
		if (r != null)
		{
			var definition = collectionInst.spriteDefinitions[spriteId];
			f_uv0.Set(definition.uvs[0].x, definition.uvs[0].y, definition.uvs[1].x, definition.uvs[1].y);
			f_uv1.Set(definition.uvs[2].x, definition.uvs[2].y, definition.uvs[3].x, definition.uvs[3].y);
			UVDirection direction = UVDirection.Top;
			int reverse = 0;
			// Corner 0 is compared with corner 3 on both axes and with corner 2 on x. Example:
			// corners (0,0),(1,0),(0,1),(1,1) give Top with reverse 0. Corners
			// (0,0),(0,1),(1,0),(1,1) fail the x equality and give Left with reverse 1.
			if (f_uv0.x < f_uv1.z)
			{
				if (f_uv0.y < f_uv1.w)
				{
					if (f_uv0.x == f_uv1.x)
					{
						direction = UVDirection.Top;
					}
					else
					{
						direction = UVDirection.Left;
						reverse = 1;
					}
				}
				else
				{
					if (f_uv0.x == f_uv1.x)
					{
						direction = UVDirection.Bottom;
						reverse = 1;
					}
					else
					{
						direction = UVDirection.Left;
					}
				}
			}
			else
			{
				if (f_uv0.y < f_uv1.w)
				{
					if (f_uv0.x == f_uv1.x)
					{
						direction = UVDirection.Top;
						reverse = 1;
					}
					else
					{
						direction = UVDirection.Right;
					}
				}
				else
				{
					if (f_uv0.x == f_uv1.x)
					{
						direction = UVDirection.Bottom;
					}
					else
					{
						direction = UVDirection.Right;
						reverse = 1;
					}
				}
			}
			// The enable flag is written even when false. The other properties are written only
			// while the mask is enabled, so disabling leaves their last values in the material.
			// Each HasProperty check lets a material that lacks a property skip it.
			if (r.material.HasProperty(SHADER_PROPERTY_MASK_ENABLED))
			{
				r.material.SetInt(SHADER_PROPERTY_MASK_ENABLED, f_maskEnabled ? 1 : 0);
			}
			if (f_maskEnabled)
			{
				if (r.material.HasProperty(SHADER_PROPERTY_UV_0))
				{
					r.material.SetVector(SHADER_PROPERTY_UV_0, f_uv0);
				}
				if (r.material.HasProperty(SHADER_PROPERTY_UV_1))
				{
					r.material.SetVector(SHADER_PROPERTY_UV_1, f_uv1);
				}
				if (r.material.HasProperty(SHADER_PROPERTY_UV_DIRECTION))
				{
					// The direction is sent as the enum's ordinal: Top 0, Bottom 1, Left 2, Right
					// 3.
					r.material.SetInt(SHADER_PROPERTY_UV_DIRECTION, (int)direction);
				}
				if (r.material.HasProperty(SHADER_PROPERTY_UV_REVERSE))
				{
					r.material.SetInt(SHADER_PROPERTY_UV_REVERSE, reverse);
				}
				if (r.material.HasProperty(SHADER_PROPERTY_MASK_LEVLE))
				{
					r.material.SetFloat(SHADER_PROPERTY_MASK_LEVLE, f_maskLevel);
				}
				if (r.material.HasProperty(SHADER_PROPERTY_MASK_COLOR))
				{
					r.material.SetColor(SHADER_PROPERTY_MASK_COLOR, f_maskColor);
				}
				if (r.material.HasProperty(SHADER_PROPERTY_MASK_BLEND_MODE))
				{
					r.material.SetInt(SHADER_PROPERTY_MASK_BLEND_MODE, f_maskBlendMode);
				}
			}
		}
	}
}
