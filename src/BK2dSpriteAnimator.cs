/*
 * Refreshes the mask shader on every frame change; the animated sprite must be a BK2dSprite or the
 * cast throws.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Sprite/BK2dSpriteAnimator")]
public class BK2dSpriteAnimator : tk2dSpriteAnimator
{
	public override void SetSprite(tk2dSpriteCollectionData spriteCollection, int spriteId)
	{
		var bkSprite = ((BK2dSprite)Sprite);
		bkSprite.SetSprite(spriteCollection, spriteId);
		bkSprite.UpdateShader();
	}
}
