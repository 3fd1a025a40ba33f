/*
 * Turns the shared dialog into a single-acknowledgement dialog: it loads the OK prefab, labels its
 * button from text data and sets a default message that callers replace with SetMessage. During
 * menu selection it watches the OK and shop buttons and moves to the decide phase with the chosen
 * entry.
 */
namespace Evlelia
{
	// 確認表示クラス
	public class OKDialog : Dialog
	{
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("OKDialog");
		}
		
		// スプライトの生成
		protected override void CreateSprite()
		{
			base.CreateSprite();
			f_sprite.SetData("MenuPrefabs/Dialogs/ok_dialog");
			SetMenuLabel(Menu.OK, Data.GetText(1900));
			SetMessage("ここに確認内容を書きます。");
		}
		
		// メニュー選択処理
		protected override void _MenuSelect()
		{
			base._MenuSelect();
			
			// OKメニューのボタンを決定していたら次へ移行する
			if(f_sprite.GetButtonStatus("button_ok") == MenuSprite.ButtonStatus.Decided)
			{
				// 効果音
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.OK;
				SetPhase(PHASE_MENU_DECIDE);
			}
			// Checked after OK in the same frame, so if both are decided together the shop entry
			// is recorded.
			if(f_sprite.GetButtonStatus("button_shop") == MenuSprite.ButtonStatus.Decided)
			{
				// 効果音
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.Shop;
				SetPhase(PHASE_MENU_DECIDE);
			}
		}
	}
}
