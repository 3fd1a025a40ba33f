/*
 * Yes/no dialog for the review prompt that loads review_dialog_1 over Dialog's base sprite. After
 * the base select step it records Yes or No and enters the decide phase.
 */
namespace Evlelia
{
	using UnityEngine;

	public class ReviewRequestDialog : Dialog
	{
		public ReviewRequestDialog()
		{
		}

		public override void OnAwake()
		{
			base.OnAwake();
			SetName("ReviewRequestDialog");
		}

		protected override void CreateSprite()
		{
			base.CreateSprite();

			f_sprite.SetData("MenuPrefabs/Systems/review_dialog_1");
		}

		protected override void _MenuSelect()
		{	

            base._MenuSelect();

            if (f_sprite.GetButtonStatus("button_yes") == MenuSprite.ButtonStatus.Decided)
			{
                sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.Yes;
				SetPhase(PHASE_MENU_DECIDE);
			}
            // This is a separate if, so when both buttons are decided in one tick, No is set last
            // and kept.
            if (f_sprite.GetButtonStatus("button_no") == MenuSprite.ButtonStatus.Decided)
			{
                sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.No;
				SetPhase(PHASE_MENU_DECIDE);
			}
		}
	}
}
