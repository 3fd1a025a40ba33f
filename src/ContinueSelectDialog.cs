/*
 * Dialog with three choice buttons and a close button. On start it shows message text 1450, and
 * each frame of menu selection maps a decided button to Menu A, B, C or Cancel, plays a sound and
 * moves to the decide phase.
 */
using UnityEngine;

namespace Evlelia {
    public class ContinueSelectDialog : Dialog {
        #region カスタムメソッド

        public override void OnAwake(){
            base.OnAwake();
            SetName("ContinueSelectDialog");
        }

        public override void OnStart(){
            SetMessage(Data.GetText(1450));
        }

        protected override void CreateSprite(){
            base.CreateSprite();
            f_sprite.SetData("MenuPrefabs/Dialogs/continueselect_dialog");

            // The three option labels are fixed full-width strings written into named text labels
            // of the prefab, replacing whatever text the prefab holds there.
            f_sprite.SetText("２杯", "text_label1");
            f_sprite.SetText("５杯", "text_label2");
            f_sprite.SetText("８杯", "text_label3");
        }
        
        protected override void _MenuSelect(){
            base._MenuSelect();
            
            // The checks run in order without else, so if several buttons report Decided in one
            // frame, the last one checked sets f_selectedMenu; close plays the cancel sound
            // instead of the decision sound.
            if (f_sprite.GetButtonStatus("button_a") == MenuSprite.ButtonStatus.Decided){
                sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                f_selectedMenu = Menu.A;
                SetPhase(PHASE_MENU_DECIDE);
            }
            if (f_sprite.GetButtonStatus("button_b") == MenuSprite.ButtonStatus.Decided){
                sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                f_selectedMenu = Menu.B;
                SetPhase(PHASE_MENU_DECIDE);
            }
            if (f_sprite.GetButtonStatus("button_c") == MenuSprite.ButtonStatus.Decided){
                sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                f_selectedMenu = Menu.C;
                SetPhase(PHASE_MENU_DECIDE);
            }
            if (f_sprite.GetButtonStatus("button_close") == MenuSprite.ButtonStatus.Decided){
                sound.effect.Play(Define.SE_CANCEL, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                f_selectedMenu = Menu.Cancel;
                SetPhase(PHASE_MENU_DECIDE);
            }
        }
        
        #endregion
    }
}
