/*
 * Builds a yes/no quit confirmation on the shared dialog. It reuses the yes/no prefab with the
 * shop button hidden, places it in front on the debug layer and fills the message and labels from
 * text data. During selection it records which button was decided and moves to the decide phase.
 */
namespace Evlelia
{
	// 終了確認
	public class QuitConfirmDialog : Dialog
	{
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("QuitConfirmDialog");
		}
		
		// スプライトの生成
		protected override void CreateSprite()
		{
			base.CreateSprite();
			f_sprite.SetRenderTarget(Define.LAYER_DEBUG, true);
			f_sprite.SetData("MenuPrefabs/Dialogs/yesno_dialog");
			f_sprite.Hide("button_shop");
			f_sprite.SetDepth(10, false);
			f_sprite.SetPosition(0, 0, -3400);
			SetMessage(Data.GetText(8300));
			SetMenuLabel(Menu.Yes, Data.GetText(1910));
			SetMenuLabel(Menu.No, Data.GetText(1911));
		}
		
		// メニュー選択処理
		protected override void _MenuSelect()
		{
			base._MenuSelect();
			
			if(GetPhaseTime()==0)
			{
				// Buttons are enabled on the first select frame, after the base handler runs. If
				// yes and no are decided in the same frame, no is recorded because it is checked
				// last.
				f_sprite.EnableButton();
			}

			// YESメニューのボタンを決定していたら次へ移行する
			if(f_sprite.GetButtonStatus("button_yes") == MenuSprite.ButtonStatus.Decided)
			{
				// 効果音
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.Yes;
				SetPhase(PHASE_MENU_DECIDE);
			}

			// NOメニューのボタンを決定していたら次へ移行する
			if(f_sprite.GetButtonStatus("button_no") == MenuSprite.ButtonStatus.Decided)
			{
				// 効果音
				sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.No;
				SetPhase(PHASE_MENU_DECIDE);
			}
		}
	}
}
