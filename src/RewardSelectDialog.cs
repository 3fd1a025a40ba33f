/*
 * Two-choice reward dialog that loads its prefab and sets the message and the A and B labels from
 * text data. It maps button_1 to Menu.A and button_2 to Menu.B before moving to the decide phase.
 */
namespace Evlelia
{
	public class RewardSelectDialog : Dialog
	{

		public RewardSelectDialog()
		{
		}

		public override void OnAwake()
		{
			base.OnAwake();

			SetName("RewardSelectDialog");
		}

		protected override void CreateSprite()
		{	
			base.CreateSprite();

			f_sprite.SetData("MenuPrefabs/Dialogs/rewardselect_dialog");			
			SetMessage(Data.GetText((int)Data.TextNo.RewardSelect));
			SetMenuLabel(Menu.A, Data.GetText((int)Data.TextNo.RewardSelectA));
			SetMenuLabel(Menu.B, Data.GetText((int)Data.TextNo.RewardSelectB));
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
			// Checked independently of button_1, so B is kept if both are decided in the same
			// tick.
			if (f_sprite.GetButtonStatus("button_2") == MenuSprite.ButtonStatus.Decided)
			{
                sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.B;
				SetPhase(PHASE_MENU_DECIDE);
			}
		}
	}
}
