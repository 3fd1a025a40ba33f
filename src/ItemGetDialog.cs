/*
 * Dialog announcing an obtained item. SetItemType sets the sprite and fills <ITEM_NAME> in text
 * 1050, and OK records Menu.OK and moves to PHASE_MENU_DECIDE rather than PHASE_CLOSE.
 */
using System;
using UnityEngine;

namespace Evlelia {
	public class ItemGetDialog : Dialog {
		private int f_itemType = 0;

		public ItemGetDialog() {
		}

		public override void OnAwake() {
			// called only once.
			base.OnAwake ();
			SetName("ItemGetDialog");
		}

		protected override void CreateSprite() {
			base.CreateSprite ();
			f_sprite.SetData("MenuPrefabs/Dialogs/itemget_dialog");
			SetMenuLabel(Dialog.Menu.OK, Data.GetText(1060));
		}

		protected override void _MenuSelect() {
			base._MenuSelect();
			if (f_sprite.GetButtonStatus("button_ok") == MenuSprite.ButtonStatus.Decided) {
				sound.effect.Play(Define.SE_DECISION);
				f_selectedMenu = Dialog.Menu.OK;
				SetPhase(PHASE_MENU_DECIDE);
			}
		}

		/// <summary>
		/// The name switches to name2 once the item's checked flag is set; an unknown serial leaves
		/// the sprite and message as they were.
		/// </summary>
		public void SetItemType(int itemType) {
			ItemInfo info = Data.GetItemInfoBySerialNo(itemType);
			if (info != null) {
				f_sprite.SetSprite(info.spriteName, "item");
				bool itemChecked = Work.playData.IsFlagSet(Define.FLAG_ITEM_000_CHECKED + itemType);
				string itemName = itemChecked ? info.name2 : info.name;
				string message = Data.GetText(1050);
				message = message.Replace("<ITEM_NAME>", itemName);
				SetMessage(message);
			}
		}
	}
}
