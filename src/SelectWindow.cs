/*
 * Two-button selection window whose labels the caller supplies: both texts start empty, SetText
 * forwards a label to the matching menu, and button_1 or button_2 selects Menu.A or Menu.B.
 */
namespace Evlelia
{
	public class SelectWindow : Dialog
	{
		public SelectWindow()
		{
		}

		public override void OnAwake()
		{
			base.OnAwake();

			SetName("SelectWindow");
		}

		protected override void CreateSprite()
		{
			base.CreateSprite();

			f_sprite.SetData("MenuPrefabs/Dialogs/select_window");
			// Both labels stay blank until SetText is called.
			f_sprite.SetText(string.Empty, "text_1");
			f_sprite.SetText(string.Empty, "text_2");
		}

		protected override void _MenuSelect()
		{
            base._MenuSelect();

            if (f_sprite.GetButtonStatus("button_1") == MenuSprite.ButtonStatus.Decided)
			{
                sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.A;
				SetPhase(PHASE_MENU_DECIDE);
			}

            // A separate if, so B wins if both buttons are decided in one tick.
            if (f_sprite.GetButtonStatus("button_2") == MenuSprite.ButtonStatus.Decided)
			{
                sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.B;
				SetPhase(PHASE_MENU_DECIDE);
			}
		}

		public void SetText(Menu menu, string label)
		{
			SetMenuLabel(menu, label);
		}
	}
}
