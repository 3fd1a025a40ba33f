/*
 * Dialog that hides the yes and no buttons of its prefab and handles only OK. When OK is decided,
 * it records Menu.OK and moves straight to PHASE_CLOSE.
 */
using System;
using UnityEngine;

namespace Evlelia {
	public class HintDialog : Dialog {
		public HintDialog() {
		}

		public override void OnAwake() {
			// called only once.
			base.OnAwake ();
			SetName("HintDialog");
		}

		protected override void CreateSprite() {
			base.CreateSprite ();
			f_sprite.SetData("MenuPrefabs/Dialogs/hint_dialog");
			f_sprite.Hide("button_yes");
			f_sprite.Hide("button_no");
			SetMenuLabel(Dialog.Menu.OK, Data.GetText(1900));
			SetMessage("ここに確認内容を書きます。");
		}

		protected override void _MenuSelect() {
			base._MenuSelect();
			if (f_sprite.GetButtonStatus("button_ok") == MenuSprite.ButtonStatus.Decided) {
				sound.effect.Play(Define.SE_DECISION);
				f_selectedMenu = Dialog.Menu.OK;
				SetPhase(PHASE_CLOSE);
			}
		}
	}
}
