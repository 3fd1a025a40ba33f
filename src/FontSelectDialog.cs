/*
 * A two-choice text-size dialog reusing the reward-select prefab with small and large font icons
 * on its two buttons; choosing one records Menu.A or Menu.B and moves to the decide phase.
 */
using UnityEngine;

namespace Evlelia {
// フォントサイズ選択ダイアログ
public class FontSelectDialog : Dialog {
  // 生成
  public override void OnAwake() {
    base.OnAwake();
    SetName("FontSelectDialog");
  }
  // スプライトを生成
  protected override void CreateSprite() {
    base.CreateSprite();
    f_sprite.SetData("MenuPrefabs/Dialogs/rewardselect_dialog");
    f_sprite.SetSprite("font_low", "item", "button_1");
    f_sprite.SetSprite("font_high", "item", "button_2");
    SetMessage(Data.GetText(1400));		// もじのおおきさをかえることが できます
    SetMenuLabel(Menu.A, Data.GetText(1401));			// ちいさく
    SetMenuLabel(Menu.B, Data.GetText(1402));			// おおきく
  }
  // メニュー選択
  protected override void _MenuSelect() {
    base._MenuSelect();
    if (f_sprite.GetButtonStatus("button_1") == MenuSprite.ButtonStatus.Decided) {
      sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
      f_selectedMenu = Menu.A;
      SetPhase(PHASE_MENU_DECIDE);
    }
    // Both buttons are checked each frame without else, so if both report Decided in one frame,
    // Menu.B is the one kept.
    if (f_sprite.GetButtonStatus("button_2") == MenuSprite.ButtonStatus.Decided) {
      sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
      f_selectedMenu = Menu.B;
      SetPhase(PHASE_MENU_DECIDE);
    }
  }
}
}
