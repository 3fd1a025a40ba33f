/*
 * A Dialog variant that asks whether to quit the game, built from the warning dialog prefab with
 * yes/no labels from the text table. Its menu selection adds to the base handling: a decided yes
 * or no button plays a sound, records the choice and moves to the decided phase.
 */
namespace Evlelia
{
	public class WarningDialog : Dialog
	{
		public WarningDialog()
		{
		}

		public override void OnAwake()
		{
			base.OnAwake();
			SetName( "WarningDialog" );
		}

		protected override void CreateSprite()
		{
			base.CreateSprite();
			f_sprite.SetData( "MenuPrefabs/Dialogs/warning_dialog" );
			SetMessage( Data.GetText( 1360 ) );	// 本当にゲームを終了しますか
			SetMenuLabel( Menu.Yes, Data.GetText( 1361 ) );	// はい
			SetMenuLabel( Menu.No, Data.GetText( 1362 ) );	// いいえ
		}

		protected override void _MenuSelect()
		{
			base._MenuSelect();
			if( f_sprite.GetButtonStatus( "button_yes" ) == MenuSprite.ButtonStatus.Decided ) {
				sound.effect.Play( Define.SE_DECISION );
				f_selectedMenu = Menu.Yes;
				SetPhase( PHASE_MENU_DECIDE );
			}
			// If both buttons report decided in one frame, No is checked last and wins.
			if( f_sprite.GetButtonStatus( "button_no" ) == MenuSprite.ButtonStatus.Decided ) {
				sound.effect.Play( Define.SE_CANCEL );
				f_selectedMenu = Menu.No;
				SetPhase( PHASE_MENU_DECIDE );
			}
		}
	}
}
