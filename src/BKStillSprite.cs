/*
 * Extends a still sprite so that the mask settings of its BK2dSprite parts can be driven for all
 * parts or for one named part. Each operation has three overloads. The all-parts form loops over
 * f_spriteInfos. The named form looks up one part and falls back to all parts when the name is
 * null or empty. The protected per-part form does the work and silently skips any part that is not
 * exactly a BK2dSprite.
 */
using UnityEngine;

namespace Evlelia
{
	public class BKStillSprite : StillSprite
	{
		/// <summary>
		/// Cast to int for BK2dSprite.SetMaskBlendMode: Replace is 0 and Multiplay is 1.
		/// </summary>
		public enum MaskBlendMode
		{
			Replace,
			Multiplay
		}

		public virtual void EnableMask()
		{
			foreach (var spriteInfo in f_spriteInfos)
			{
				EnableMask(spriteInfo);
			}
		}

		public virtual void EnableMask(string partsName, string parentName = null)
		{
			if (!string.IsNullOrEmpty(partsName))
			{
				var spriteInfo = GetSpriteInfo(partsName, parentName);
				EnableMask(spriteInfo);
			}
			else
			{
				EnableMask();
			}
		}

		/// <summary>
		/// The exact-type check excludes subclasses of BK2dSprite. A null result from GetSpriteInfo
		/// for an unknown name falls through with no effect.
		/// </summary>
		protected virtual void EnableMask(SpriteInfo spriteInfo)
		{
			if (spriteInfo != null && spriteInfo.sprite != null && spriteInfo.sprite.GetType() == typeof(BK2dSprite))
			{
				var sprite = (BK2dSprite)spriteInfo.sprite;
				if (sprite != null)
				{
					sprite.EnableMask();
				}
			}
		}

		public virtual void DisableMask()
		{
			foreach (var spriteInfo in f_spriteInfos)
			{
				DisableMask(spriteInfo);
			}
		}

		public virtual void DisableMask(string partsName, string parentName = null)
		{
			if (!string.IsNullOrEmpty(partsName))
			{
				var spriteInfo = GetSpriteInfo(partsName, parentName);
				DisableMask(spriteInfo);
			}
			else
			{
				DisableMask();
			}
		}

		protected virtual void DisableMask(SpriteInfo spriteInfo)
		{
			if (spriteInfo != null && spriteInfo.sprite != null && spriteInfo.sprite.GetType() == typeof(BK2dSprite))
			{
				var sprite = (BK2dSprite)spriteInfo.sprite;
				if (sprite != null)
				{
					sprite.DisableMask();
				}
			}
		}

		protected virtual void SetMaskColor(Color color, SpriteInfo spriteInfo)
		{
			if (spriteInfo != null && spriteInfo.sprite != null && spriteInfo.sprite.GetType() == typeof(BK2dSprite))
			{
				var sprite = (BK2dSprite)spriteInfo.sprite;
				if (sprite != null)
				{
					sprite.SetMaskColor(color);
				}
			}
		}

		public virtual void SetMaskColor(Color color)
		{
			foreach (var spriteInfo in f_spriteInfos)
			{
				SetMaskColor(color, spriteInfo);
			}
		}

		public virtual void SetMaskColor(Color color, string partsName, string parentName = null)
		{
			if (!string.IsNullOrEmpty(partsName))
			{
				var spriteInfo = GetSpriteInfo(partsName, parentName);
				SetMaskColor(color, spriteInfo);
			}
			else
			{
				SetMaskColor(color);
			}
		}

		protected virtual void SetMaskLevel(float maskLevel, SpriteInfo spriteInfo)
		{
			if (spriteInfo != null && spriteInfo.sprite != null && spriteInfo.sprite.GetType() == typeof(BK2dSprite))
			{
				var sprite = (BK2dSprite)spriteInfo.sprite;
				if (sprite != null)
				{
					sprite.SetMaskLevel(maskLevel);
				}
			}
		}

		public virtual void SetMaskLevel(float maskLevel)
		{
			foreach (var spriteInfo in f_spriteInfos)
			{
				SetMaskLevel(maskLevel, spriteInfo);
			}
		}

		public virtual void SetMaskLevel(float maskLevel, string partsName, string parentName = null)
		{
			if (!string.IsNullOrEmpty(partsName))
			{
				var spriteInfo = GetSpriteInfo(partsName, parentName);
				SetMaskLevel(maskLevel, spriteInfo);
			}
			else
			{
				SetMaskLevel(maskLevel);
			}
		}

		protected virtual void SetMaskBlendMode(MaskBlendMode blendMode, SpriteInfo spriteInfo)
		{
			if (spriteInfo != null && spriteInfo.sprite != null && spriteInfo.sprite.GetType() == typeof(BK2dSprite))
			{
				var sprite = (BK2dSprite)spriteInfo.sprite;
				if (sprite != null)
				{
					sprite.SetMaskBlendMode((int)blendMode);
				}
			}
		}

		public virtual void SetMaskBlendMode(MaskBlendMode blendMode)
		{
			foreach (var spriteInfo in f_spriteInfos)
			{
				SetMaskBlendMode(blendMode, spriteInfo);
			}
		}

		public virtual void SetMaskBlendMode(MaskBlendMode blendMode, string partsName, string parentName = null)
		{
			if (!string.IsNullOrEmpty(partsName))
			{
				var spriteInfo = GetSpriteInfo(partsName, parentName);
				SetMaskBlendMode(blendMode, spriteInfo);
			}
			else
			{
				SetMaskBlendMode(blendMode);
			}
		}
		/// <summary>
		/// For a BK2dSprite part, the old collider is removed with DestroyImmediate, because a
		/// deferred Destroy would leave it attached when CreateCollider runs. The shader is
		/// refreshed so the mask UVs match the new image. Other sprite types use the base behavior,
		/// and a null part or sprite does nothing.
		/// </summary>
		protected override void SetImage(string spriteName, SpriteInfo spriteInfo)
		{
			if (spriteInfo != null && spriteInfo.sprite != null)
			{
				if (spriteInfo.sprite.GetType() == typeof(BK2dSprite))
				{
					var sprite = (BK2dSprite)spriteInfo.sprite;
					if (sprite != null)
					{
						sprite.SetSprite(spriteName);
						sprite.UpdateShader();
						var collider = sprite.gameObject.GetComponent(typeof(Collider)) as Collider;
						if (collider != null)
						{
							DestroyImmediate(collider);
						}
						sprite.UpdateShader();
						sprite.CreateCollider();
					}
				}
				else
				{
					base.SetImage(spriteName, spriteInfo);
				}
			}
		}
	}
}
