/*
 * Item command menu built on Dialog: it shows an item's sprite, name and description, and offers
 * three command buttons plus close. Each decided button records Menu.A, B, C or Cancel and moves
 * to PHASE_MENU_DECIDE, and the caller reads the choice from there.
 */
using System;
using UnityEngine;

namespace Evlelia {
	public class ItemCommand : Dialog {

		public ItemCommand() {
		}

		public override void OnAwake() {
			// called only once.
			base.OnAwake ();
			SetName("ItemCommand");
			CreateSprite();
		}

		protected override void CreateSprite() {
			base.CreateSprite ();
			f_sprite.SetData("MenuPrefabs/Subs/sub_status_command");
			SetMessage(Data.GetText(3070));
			SetMenuLabel(Dialog.Menu.A, Data.GetText(3071));
			SetMenuLabel(Dialog.Menu.B, Data.GetText(3072));
			SetMenuLabel(Dialog.Menu.C, Data.GetText(3073));
		}

		/// <summary>
		/// The buttons are checked one after another rather than exclusively, so if several are
		/// decided on one tick, the last one checked wins, with close taking precedence.
		/// </summary>
		protected override void _MenuSelect() {
			base._MenuSelect();
			if (f_sprite.GetButtonStatus("button_1") == MenuSprite.ButtonStatus.Decided) {
				sound.effect.Play(Define.SE_DECISION);
				f_selectedMenu = Dialog.Menu.A;
				SetPhase(PHASE_MENU_DECIDE);
			}
			if (f_sprite.GetButtonStatus("button_2") == MenuSprite.ButtonStatus.Decided) {
				sound.effect.Play(Define.SE_DECISION);
				f_selectedMenu = Dialog.Menu.B;
				SetPhase(PHASE_MENU_DECIDE);
			}
			if (f_sprite.GetButtonStatus("button_3") == MenuSprite.ButtonStatus.Decided) {
				sound.effect.Play(Define.SE_DECISION);
				f_selectedMenu = Dialog.Menu.C;
				SetPhase(PHASE_MENU_DECIDE);
			}
			if (f_sprite.GetButtonStatus("button_close") == MenuSprite.ButtonStatus.Decided) {
				sound.effect.Play(Define.SE_CANCEL);
				f_selectedMenu = Dialog.Menu.Cancel;
				SetPhase(PHASE_MENU_DECIDE);
			}
		}

		/// <summary>
		/// Does nothing for an unknown serial; once the item's checked flag is set, the second name
		/// and description are shown instead.
		/// </summary>
		public void SetItemType(int itemType) {
			ItemInfo info = Data.GetItemInfoBySerialNo(itemType);
			if (info != null) {
				f_sprite.SetSprite(Work.GetSpriteNameOfItem(itemType), "item");
				bool itemChecked = Work.playData.IsFlagSet(Define.FLAG_ITEM_000_CHECKED + itemType);
				string itemName = itemChecked ? info.name2 : info.name;
				f_sprite.SetText(itemName, "text_name");
				string itemDescription = itemChecked ? info.description2 : info.description;
				f_sprite.SetText(itemDescription, "text_description");
			}
		}
	}
}
