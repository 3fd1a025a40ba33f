/*
 * A Dialog variant for general yes/no questions, built from the yes/no prefab with its shop button
 * hidden. It sets a default message that callers such as TypeWriter replace with SetMessage after
 * creating it. Menu selection adds yes, no and shop checks on top of the base handling, and each
 * one records the choice, plays a sound and enters the decided phase.
 */
namespace Evlelia
{
	public class YesNoDialog : Dialog
	{
		public YesNoDialog()
		{
		}

		public override void OnAwake()
		{
			base.OnAwake();
			SetName( "YesNoDialog" );
		}

		protected override void CreateSprite()
		{
			base.CreateSprite();
			f_sprite.SetData( "MenuPrefabs/Dialogs/yesno_dialog" );
			f_sprite.Hide( "button_shop" );
			SetMenuLabel( Menu.Yes, Data.GetText( 1910 ) ); // はい
			SetMenuLabel( Menu.No, Data.GetText( 1911 ) );	// いいえ
			SetMessage( "ここに質問内容を書きます。" );
		}

		protected override void _MenuSelect()
		{
			base._MenuSelect();
			if( f_sprite.GetButtonStatus( "button_yes" ) == MenuSprite.ButtonStatus.Decided ) {
				sound.effect.Play( Define.SE_DECISION );
				f_selectedMenu = Menu.Yes;
				SetPhase( PHASE_MENU_DECIDE );
			}
			if( f_sprite.GetButtonStatus( "button_no" ) == MenuSprite.ButtonStatus.Decided ) {
				sound.effect.Play( Define.SE_CANCEL );
				f_selectedMenu = Menu.No;
				SetPhase( PHASE_MENU_DECIDE );
			}
			// Later checks overwrite earlier ones, so if several buttons are decided in one frame,
			// the last one checked wins.
			if( f_sprite.GetButtonStatus( "button_shop" ) == MenuSprite.ButtonStatus.Decided ) {
				sound.effect.Play( Define.SE_DECISION );
				f_selectedMenu = Menu.Shop;
				SetPhase( PHASE_MENU_DECIDE );
			}
		}
	}
}
