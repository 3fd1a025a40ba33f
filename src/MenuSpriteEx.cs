/*
 * Subclass of MenuSprite whose update only calls the base behavior.
 */
using UnityEngine;

namespace Evlelia {
	public class MenuSpriteEx : MenuSprite {
		public override void OnUpdate() {
			base.OnUpdate();
		}
	}
}
