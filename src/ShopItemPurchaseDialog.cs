/*
 * Shows a purchase confirmation dialog for one shop item: the number stored by SetShopItemNo
 * selects the entry whose name, description, price and image UpdateText writes into the sprite.
 * CreateSprite loads the layout, hides the extra button and sets the three menu labels. _Open
 * reveals that button on its first frame only for item numbers 26 and 27, and _MenuSelect turns a
 * decided button into f_selectedMenu and the decide phase.
 */
using UnityEngine;

//-----------------------------------------------------------------------------
// ----> ShopItemPurchaseDialog
//-----------------------------------------------------------------------------
namespace Evlelia{
	public class ShopItemPurchaseDialog : Dialog{
		private int f_shopItemType = 0;

		public ShopItemPurchaseDialog(){
		}

		public override void OnAwake(){
			base.OnAwake ();

			SetName("ShopItemPurchaseDialog");
		}

		protected override void _Open(){
			// フェーズの最初だけ実行
			if(this.GetPhaseTime() == 0){
				// button_1 stays hidden from CreateSprite for every other item number, so Menu.A
				// can only be chosen for these two.
				if (f_shopItemType == 26 || 
					f_shopItemType  == 27) {
					f_sprite.Show ("button_1");
				}
			}
			base._Open();
		}

		protected override void CreateSprite(){
			base.CreateSprite();

			f_sprite.SetData("MenuPrefabs/Dialogs/productconfirm_dialog");
			f_sprite.Hide("button_1");

			SetMenuLabel(Menu.Yes, "かう");
			SetMenuLabel(Menu.No, "かわない");
			SetMenuLabel(Menu.A, "くわしくみる");

			UpdateText();
		}

		protected override void _MenuSelect(){
			base._MenuSelect();

			if(f_sprite.GetButtonStatus("button_yes") == MenuSprite.ButtonStatus.Decided){
				// 容疑，了承音
				sound.effect.Play( Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error );

				f_selectedMenu = Menu.Yes;
				SetPhase(PHASE_MENU_DECIDE);

			}
			if(f_sprite.GetButtonStatus("button_no") == MenuSprite.ButtonStatus.Decided){
				// ｷｬﾝｾﾙ音
				sound.effect.Play( Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error );

				f_selectedMenu = Menu.No;
				SetPhase(PHASE_MENU_DECIDE);

			}
			// The three checks are separate ifs, so when several buttons report Decided in one
			// frame the last match wins, and Menu.A overrides Yes or No.
			if(f_sprite.GetButtonStatus("button_1") == MenuSprite.ButtonStatus.Decided){
				// 容疑，了承音
				sound.effect.Play( Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error );

				f_selectedMenu = Menu.A;
				SetPhase(PHASE_MENU_DECIDE);
			}
		}

		/// <summary>
		/// Only stores the number; the shown texts change when UpdateText next runs.
		/// </summary>
		public void SetShopItemNo(int shopItemType){
			f_shopItemType = shopItemType;
		}

		protected override void UpdateText(){
			ShopItemInfo info = Data.GetShopItemInfoList().Find(c => c.no == f_shopItemType);

			f_sprite.SetText(info.name, "text_name");
			f_sprite.SetText(info.description, "text_detail");
			f_sprite.SetText(info.formattedPrice, "text_price");
			f_sprite.SetSprite(info.spriteName, "product");

			for(int i = 0; i < f_menuLabels.Length; ++ i){
				f_sprite.SetText(f_menuLabels[i], MenuTextNames[i]);
			}
		}
	}
}
