/*
 * Shows the remaining event time as an on-screen timer. OnAwake builds the menu sprite once and
 * hides it. Each OnUpdate reads the remaining time from the play data, clamps it at zero and
 * redraws the text only when the value has changed.
 */
using UnityEngine;

namespace Evlelia {

public class LimitTimer : Task {
  // メニュー画像
  MenuSprite f_sprite;

  int            f_time;
  /// <summary>
  /// Starts at 1 so that a first reading of 0 still differs and triggers a redraw.
  /// </summary>
  int            f_lastTime = 1;

  //============================
  // タスク処理
  //============================

  // 初期化
  public override void OnAwake() {
    // 親クラスの処理
    base.OnAwake();

    SetName("LimitTimer");

    // ポーズを有効にする
    SetPauseGroup(PauseGroup.A, false);

    CreateSprite();

    Hide();
  }

  // スタート
  public override void OnStart() {
  }

  // 更新
	public override void OnUpdate() {
    f_time = Work.playData.eventRestTime;
    if(f_time < 0) {
      f_time = 0;
    }

    if(f_lastTime != f_time) {
      UpdateSprite();
    }

    f_lastTime = f_time;
  }

  //============================
  // その他処理
  //============================

  // スプライトの作成
  void CreateSprite() {
    if(f_sprite == null) {
      f_sprite = graphic.AddSprite(typeof(MenuSprite)) as MenuSprite;
      f_sprite.SetName("LimitTimer_sprite");
      f_sprite.SetRenderTarget(MenuSprite.RenderTarget.BASE);
      f_sprite.SetData("MenuPrefabs/Systems/limittimer");
      f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
      f_sprite.SetPosition(0,0,Define.Z_LIMIT_TIMER);
      f_sprite.SetDepth(10);
    }
  }

  // スプライトの破棄
  void DeleteSprite() {
    if(f_sprite != null) {
      graphic.RemoveSprite(f_sprite);
      f_sprite = null;
    }
  }

  // スプライト更新
  void UpdateSprite() {
    // The time counts 30 per second, and prefixing "0" then keeping the last two characters pads
    // each part to two digits. For 1865: 1865/30 = 62 gives 01 minutes and 02 seconds, and 1865%30
    // = 5 times 3.33 gives 16, so the text is 01’02”16.
    string minutes = "0" + f_time / 30 / 60 % 60;
    string seconds = "0" + f_time / 30 % 60;
    string hundredths = "0" + (int)(f_time % 30 * 3.33f);

    string timerText =
      minutes.Substring(minutes.Length - 2, 2) + "’" +
      seconds.Substring(seconds.Length - 2, 2) + "”" +
      hundredths.Substring(hundredths.Length - 2, 2);

    f_sprite.SetText(timerText, "text_timer", null);
  }

  // 表示
  public void Show() {
    f_sprite.Show();
  }

  // 隠す
  public void Hide() {
    f_sprite.Hide();
  }
}

}
