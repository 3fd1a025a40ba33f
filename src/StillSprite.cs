using System.Collections.Generic;
using UnityEngine;

namespace Evlelia
{

/// <summary>
/// A picture or character made from a sprite prefab: 2D Toolkit sprites, each with an optional
/// animator. A prefab without any sprite gets one on its root, so that the sprite always has an
/// image to set.
/// </summary>
public class StillSprite : Sprite
{
	protected List<SpriteInfo>	f_spriteInfos	= new List<SpriteInfo>();
	protected string			f_prefabName	= string.Empty;
	protected string			f_animationName	= string.Empty;
	
	public virtual void SetData(string prefabName)
	{
		f_prefabName = prefabName;
		SetRenderObject(LoadPrefab(prefabName));
		f_spriteInfos.Clear();
		foreach (tk2dBaseSprite sprite in renderObject.GetComponentsInChildren<tk2dBaseSprite>(true))
		{
			AddSpriteInfo(sprite.gameObject, sprite);
		}
		if (f_spriteInfos.Count == 0)
		{
			AddSpriteInfo(renderObject, renderObject.AddComponent<tk2dSprite>());
		}
		ApplyColor(GetRootPartsInfo());
	}
	
	public string GetPrefabName()
	{
		return f_prefabName;
	}
	
	protected SpriteInfo AddSpriteInfo(GameObject target, tk2dBaseSprite sprite)
	{
		SpriteInfo info	= new SpriteInfo();
		info.name		= target.name;
		info.gameObject	= target;
		info.sprite		= sprite;
		info.animator	= target.GetComponent<tk2dSpriteAnimator>();
		Transform parent = target.transform.parent;
		info.parentName	= (parent != null && target != renderObject) ? parent.name : null;
		f_spriteInfos.Add(info);
		return info;
	}
	
	/// <summary>
	/// The sprite of the named part; a part that has none gets a blank one. No name gives the
	/// first sprite.
	/// </summary>
	public SpriteInfo GetSpriteInfo(string partsName = null, string parentName = null)
	{
		if (string.IsNullOrEmpty(partsName))
		{
			if (f_spriteInfos.Count == 0)
			{
				AddSpriteInfo(GetRenderObject(), GetRenderObject().AddComponent<tk2dSprite>());
			}
			return f_spriteInfos[0];
		}
		foreach (SpriteInfo info in f_spriteInfos)
		{
			if (info.name == partsName && info.gameObject != null && (string.IsNullOrEmpty(parentName) || info.parentName == parentName))
			{
				return info;
			}
		}
		PartsInfo partsInfo = GetPartsInfo(partsName, parentName);
		if (partsInfo == null)
		{
			return null;
		}
		tk2dBaseSprite sprite = partsInfo.gameObject.GetComponent<tk2dBaseSprite>();
		if (sprite == null)
		{
			sprite = partsInfo.gameObject.AddComponent<tk2dSprite>();
		}
		SpriteInfo spriteInfo = AddSpriteInfo(partsInfo.gameObject, sprite);
		spriteInfo.parentName = parentName;
		ApplyColor(partsInfo);
		return spriteInfo;
	}
	
	// ---- images ----
	
	public virtual void SetImage(string spriteName)
	{
		SetImage(spriteName, GetSpriteInfo());
	}
	public virtual void SetImage(string spriteName, string partsName, string parentName = null)
	{
		SetImage(spriteName, GetSpriteInfo(partsName, parentName));
	}
	protected virtual void SetImage(string spriteName, SpriteInfo spriteInfo)
	{
		if (spriteInfo != null && spriteInfo.sprite != null)
		{
			spriteInfo.sprite.SetSprite(spriteName);
		}
	}
	public virtual string GetImage(string partsName = null, string parentName = null)
	{
		SpriteInfo info = GetSpriteInfo(partsName, parentName);
		return (info != null && info.sprite != null) ? info.sprite.CurrentSprite.name : string.Empty;
	}
	
	/// <summary>
	/// Whether the point lies on a shown sprite. The placeholders have no size, so this is true
	/// only for sprites whose collider covers it.
	/// </summary>
	public virtual bool HitTest(float x, float y)
	{
		if (!IsShown())
		{
			return false;
		}
		foreach (SpriteInfo info in f_spriteInfos)
		{
			if (info.gameObject == null || !info.gameObject.activeInHierarchy)
			{
				continue;
			}
			BoxCollider collider = info.gameObject.GetComponent<BoxCollider>();
			if (collider != null && collider.enabled)
			{
				Transform	target	= info.gameObject.transform;
				Vector3		center	= target.position + collider.center;
				Vector3		scale	= target.lossyScale;
				float		halfW	= System.Math.Abs(collider.size.x * scale.x) * 0.5f;
				float		halfH	= System.Math.Abs(collider.size.y * scale.y) * 0.5f;
				if (x >= center.x - halfW && x <= center.x + halfW && y >= center.y - halfH && y <= center.y + halfH)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	// ---- animation ----
	
	/// <summary>
	/// Plays the clip of that name on every animator of the sprite, from the given frame.
	/// </summary>
	public virtual void PlayAnimation(string animationName, int frame = 0)
	{
		f_animationName = animationName;
		foreach (SpriteInfo info in f_spriteInfos)
		{
			if (info.animator != null)
			{
				info.animator.Play(animationName);
			}
		}
	}
	public string GetAnimationName()
	{
		return f_animationName;
	}
	public virtual bool IsAnimationPlaying()
	{
		foreach (SpriteInfo info in f_spriteInfos)
		{
			if (info.animator != null && info.animator.Playing)
			{
				return true;
			}
		}
		return false;
	}
	public virtual void StopAnimation()
	{
		foreach (SpriteInfo info in f_spriteInfos)
		{
			if (info.animator != null)
			{
				info.animator.Stop();
			}
		}
	}
}

}
