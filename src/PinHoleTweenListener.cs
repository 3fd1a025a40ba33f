/*
 * Adds tween type 1000, which drives a pin-hole size. Its updates mark the type as in progress and
 * pass the value to the sprite with this part. Cancelling it clears the flag and stops the value
 * tween on the part, and other types go to the base class.
 */
using UnityEngine;

namespace Evlelia
{
	public class PinHoleTweenListener : UITweenListener
	{
		public PinHoleTweenListener()
		{
		}

		public override void CancelTween(int moveEventType)
		{
			if (f_partsInfo == null) {
				return;
			}

			switch (moveEventType) {
			case 1000:
				UITweenListener.TweenInfo info = GetTweenInfo(moveEventType);
				if (info == null) {
					info = AddTweenInfo(moveEventType);
				}
				info.processing = false;
				Tween.StopValueTo(f_partsInfo.gameObject);
				break;
			default:
				base.CancelTween(moveEventType);
				break;
			}
		}

		public virtual void OnTweenPinHoleSizeEventUpdate(float value)
		{
			if (f_partsInfo != null) {
				UITweenListener.TweenInfo info = GetTweenInfo(1000);
				if (info == null) {
					info = AddTweenInfo(1000);
				}
				info.processing = true;

				// The cast requires f_sprite to be a PinHoleMenuSprite.
				PinHoleMenuSprite pinHoleSprite = (PinHoleMenuSprite)f_sprite;
				pinHoleSprite.OnTweenPinHoleSizeEventUpdate(value, f_partsInfo);
			}
		}
	}
}
