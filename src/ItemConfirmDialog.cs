/*
 * Yes/no dialog about a found item. SetItemType fills in the item sprite and message, and either
 * answer stores the choice in f_selectedMenu and closes through PHASE_CLOSE.
 */
using System;
using UnityEngine;

namespace Evlelia {
	public class ItemConfirmDialog : Dialog {
		private int f_itemType = 0;

		public ItemConfirmDialog() {
		}

		public override void OnAwake() {
			// called only once.
			base.OnAwake ();
			SetName("ItemGetDialog");
		}

		protected override void CreateSprite() {
			base.CreateSprite ();
			f_sprite.SetData("MenuPrefabs/Dialogs/itemconfirm_dialog");
			SetMessage("アイテムがおちている");
			SetMenuLabel(Dialog.Menu.Yes, Data.GetText(1030));
			SetMenuLabel(Dialog.Menu.No, Data.GetText(1040));
		}

		protected override void _MenuSelect() {
			base._MenuSelect();
			if (f_sprite.GetButtonStatus("button_yes") == MenuSprite.ButtonStatus.Decided) {
				sound.effect.Play("Sounds/se_decision");
				f_selectedMenu = Dialog.Menu.Yes;
				SetPhase(PHASE_CLOSE);
			}
			if (f_sprite.GetButtonStatus("button_no") == MenuSprite.ButtonStatus.Decided) {
				sound.effect.Play("Sounds/se_cancel");
				f_selectedMenu = Dialog.Menu.No;
				SetPhase(PHASE_CLOSE);
			}
		}

		/// <summary>
		/// Replaces &lt;ITEM_NAME&gt; in text 1020 with the item's name. It uses name2 once the
		/// flag at FLAG_ITEM_000_CHECKED plus the serial is set, and an unknown serial leaves the
		/// dialog unchanged.
		/// </summary>
		public void SetItemType(int itemType) {
			ItemInfo info = Data.GetItemInfoBySerialNo(itemType);
			if (info != null) {
				f_sprite.SetSprite(info.spriteName, "item");
				bool itemChecked = Work.playData.IsFlagSet(Define.FLAG_ITEM_000_CHECKED + itemType);
				string itemName = itemChecked ? info.name2 : info.name;
				string message = Data.GetText(1020);
				message = message.Replace("<ITEM_NAME>", itemName);
				SetMessage(message);
			}
		}
	}
}
