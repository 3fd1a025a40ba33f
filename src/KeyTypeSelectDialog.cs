/*
 * A dialog that asks the player to choose how the character moves, offering four buttons that map
 * to menu choices A to D, with a note that the choice can be changed later in the settings screen.
 */
using UnityEngine;

namespace Evlelia {
    public class KeyTypeSelectDialog : Dialog {
        public KeyTypeSelectDialog() {
        }
        
        public override void OnAwake() {
            base.OnAwake();

            this.SetName("KeyTypeSelectDialog");
        }
        
        protected override void CreateSprite()
        {
            base.CreateSprite();

            f_sprite.SetData("MenuPrefabs/Dialogs/keytypeselect_dialog");
            string message = "キャラクターの\n移動方法を選んでください";
            SetMessage(message);

            string note = "※あとでセッテイ画面で変更できます";
            f_sprite.SetText(note, "text_note");
        }

        protected override void _MenuSelect() {
            base._MenuSelect();

            // Each Decided button plays the decision sound and enters the decide phase; the checks
            // are independent, so if several fire in one tick the last one checked (button_c-r,
            // Menu.D) is recorded.
            if (f_sprite.GetButtonStatus("button_a") == MenuSprite.ButtonStatus.Decided) {
                sound.effect.Play(Define.SE_DECISION);
                f_selectedMenu = Menu.A;
                SetPhase(PHASE_MENU_DECIDE, false);
            }
            if (f_sprite.GetButtonStatus("button_b") == MenuSprite.ButtonStatus.Decided) {
                sound.effect.Play(Define.SE_DECISION);
                f_selectedMenu = Menu.B;
                SetPhase(PHASE_MENU_DECIDE, false);
            }
            // The two C buttons give different choices: the left one Menu.C and the right one
            // Menu.D.
            if (f_sprite.GetButtonStatus("button_c-l") == MenuSprite.ButtonStatus.Decided) {
                sound.effect.Play(Define.SE_DECISION);
                f_selectedMenu = Menu.C;
                SetPhase(PHASE_MENU_DECIDE, false);
            }
            if (f_sprite.GetButtonStatus("button_c-r") == MenuSprite.ButtonStatus.Decided) {
                sound.effect.Play(Define.SE_DECISION);
                f_selectedMenu = Menu.D;
                SetPhase(PHASE_MENU_DECIDE, false);
            }
        }
    }
}
