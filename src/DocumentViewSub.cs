/*
 * Shows a document item as pages of text over a picture chosen from the item type. The lines come
 * from the item's description, ten to a page, and prev and next buttons step through the pages
 * until the close button ends the view. SetItemType must supply the lines before OnStart, which
 * draws the first page with no slide. OnUpdate then runs four phases in turn: open (fade in), menu
 * select, page change, and close (fade out, then Exit). UpdatePage is shared by OnStart and the
 * page-change phase, and the task keeps pause group A on from OnAwake until OnDestroy.
 */
using UnityEngine;

namespace Evlelia {
// 書類閲覧Sub
public class DocumentViewSub : Task {
  // ボタン名
  private static string[] ButtonNames = new string[] {
    "button_close",		// 閉じる
    "button_prev",		// 前ページ
    "button_next"			// 次ページ
  };
  // アニメーション名
  private static string[] PictureNames = new string[] {
    "file_00",		// おじいちゃんの手紙
    "file_01",		// おかあさんの手紙
    "file_02",		// いんさつのしようしょ
    "file_03",		// もんだいにつづくもんだい
    "file_04",		// ビール券
    "file_05",		// はじめちゃんからの手紙
    "file_06",		// はじめちゃんからの手紙・その２
    "file_07",		// CITY人新聞
    "file_08",		// スナックミリコンの料金表
    "file_09",		// A型のしろいかみ
    "file_10",		// ろうじんホームしせつ
    "file_11",		// いそがしいひのいんさつしょ
    "file_12",		// リゾートちけっと
    "file_13",		// フェルミナンド星からの手紙
    "file_14",		// フェルミナンド星からの手紙・その２
    "file_15",		// たまふのクーポン
    "file_16",		// ぼくから、せかいじゅうのみんなへ
    "file_17",		// 面舵いっぱい通信雑誌
    "file_18",		// ハマオカモトの夜明けのCM
    "file_19",		// 不思議な呪文
    "file_20",		// サメ年賀状
    "file_21",		// デートのヒケツ
  };
  // フェーズ
  private const int PHASE_OPEN				= 0;
  private const int PHASE_MENU_SELECT	= 1;
  private const int PHASE_PAGE_CHANGE	= 2;
  private const int PHASE_CLOSE				= 3;
  // メニュー
  public enum Menu {
    /// <summary>
    /// Close, Prev and Next equal 0, 1 and 2, the indexes of their entries in ButtonNames, so
    /// _MenuSelect casts the loop index straight to Menu.
    /// </summary>
    None = -1,
    Close,		// 閉じる
    Prev,			// 前ページ
    Next,			// 次ページ
    Num
  }
  // １ページにおける最大行数
  private const int LINE_PER_PAGE = 10;
  private MenuSprite f_sprite;			// スプライト
  Menu				f_selectedMenu = Menu.None;			// 選択されたメニュー
  private int		f_itemType;					// 書類(アイテムタイプ)
  private int		f_currentPage;			// 現在のページ
  private int		f_lastPage;					// 前回のページ
  private int		f_pageMax = 1;			// ページ最大値
  string[]		f_lines;						// 改行された文章
  Vector3			f_textPosition = new Vector3();	// テキストの座標
  // 生成
  public override void OnAwake()
  {
    SetName("DocumentViewSub");
    SetPauseGroup(Task.PauseGroup.C);
    // スプライトを生成
    CreateSprite();
    // ＡのポーズON
    Task.Pause(Task.PauseGroup.A, true);
  }
  // 開始
  public override void OnStart() {
    // ページ更新
    UpdatePage();
  }
  // 更新
  public override void OnUpdate() {
    switch ( GetPhase() ) {
      case PHASE_OPEN:			_Open();				break;	// 開始
      case PHASE_MENU_SELECT:	_MenuSelect();	break;	// メニュー選択
      case PHASE_PAGE_CHANGE:	_PageChange();	break;	// ページ変更
      case PHASE_CLOSE:				_Close();				break;	// 終了
    }
  }
  // 消滅
  public override void OnDestroy() {
    // Ａのポーズ解除
    Task.Pause(Task.PauseGroup.A, false);
    // スプライトを破棄
    DeleteSprite();
  }
  // スプライトを生成
  protected void CreateSprite() {
    if (f_sprite == null) {
      f_sprite = graphic.AddSprite(typeof(MenuSprite)) as MenuSprite;
      f_sprite.SetName("DocumentViewSub_sprite");
      f_sprite.SetRenderTarget(Define.LAYER_UI);
      f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
      f_sprite.SetPosition(0, 0, -2000);
      f_sprite.Show();
      f_sprite.SetDepth(1);
      f_sprite.SetData("MenuPrefabs/Subs/sub_file_view");
      f_sprite.PlayAnimation("wait");
      f_sprite.SetScale(Screen.width * display.GetScreenScale(), Screen.height * display.GetScreenScale(), 1, "base");
      // The prefab's own text position is saved as the resting point that UpdatePage slides the
      // text back to on every page.
      f_textPosition = f_sprite.GetPosition("text_file");
      f_sprite.SetTextAlignment(MenuSprite.AlignmentType.Left, "text_file");
    }
  }
  // スプライトを破棄
  protected void DeleteSprite() {
    if (f_sprite != null) {
      graphic.RemoveSprite(f_sprite);
      f_sprite = null;
    }
  }
  // 開始
  private void _Open() {
    if (GetPhaseTime() == 0) {
      f_sprite.Show();
      // メニューウインドウから呼び出されている時のみ閉じるボタンは非表示
      if (Work.documentView == null) {
        // When the close button is hidden here, the Next handler shows it again on reaching the
        // last page, so the reader pages to the end before closing.
        f_sprite.Hide("button_close");
      }
      // フェードイン
      Work.transition.FadeIn(5);
    }
    // フェードイン終了待ち
    else if (!Work.transition.IsPlaying()) {
      SetPhase(PHASE_MENU_SELECT);
    }
  }
  // メニュー選択
  private void _MenuSelect() {
    if (GetPhaseTime() == 0) {
      // Clearing the choice on the phase's first frame stops the previous selection being handled
      // again when a page change returns here.
      f_selectedMenu = Menu.None;
    }
    // ボタンの状態を調べる
    for (int i = 0; i < ButtonNames.Length; i++) {
      if (f_sprite.GetButtonStatus(ButtonNames[i]) == MenuSprite.ButtonStatus.Decided) {
        f_selectedMenu = (Menu)i;
        break;
      }
    }
    // 選択した時の処理
    if (f_selectedMenu != Menu.None) {
      switch (f_selectedMenu) {
        // 閉じる
        case Menu.Close:
          sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
          SetPhase(PHASE_CLOSE);
          break;
        // 次ページ
        case Menu.Next:
          sound.effect.Play(Define.SE_PAGE, false, 0, 0, 0, Sound.Effect.Channel.Error);
          int currentPage = f_currentPage;
          // Next stops at f_pageMax - 1; on the last page the number stays put, but the sound and
          // the page-change phase still run.
          if(currentPage < (f_pageMax - 1)) currentPage ++;
          f_currentPage = currentPage;
          if(f_currentPage == (f_pageMax - 1)) f_sprite.Show("button_close");
          SetPhase(PHASE_PAGE_CHANGE);
          break;
        // 前ページ
        case Menu.Prev:
          sound.effect.Play(Define.SE_PAGE, false, 0, 0, 0, Sound.Effect.Channel.Error);
          currentPage = f_currentPage;
          if(currentPage > 0) currentPage --;
          f_currentPage = currentPage;
          SetPhase(PHASE_PAGE_CHANGE);
          break;
      }
    }
  }
  // ページ変更
  private void _PageChange() {
    // ページ更新
    if (GetPhaseTime() == 0) {
      // The slide and fade get LINE_PER_PAGE as their run time, and the check below waits that
      // same count before buttons are read again.
      UpdatePage(LINE_PER_PAGE);
    }
    // 終わり待ち
    if (GetPhaseTime() == LINE_PER_PAGE) {
      SetPhase(PHASE_MENU_SELECT);
    }
  }
  // 終了
  private void _Close() {
    if (GetPhaseTime() == 0) {
      Work.transition.FadeOut(5);
    }
    // フェードアウト終了待ち
    else if (!Work.transition.IsPlaying()) {
      // 解除する
      Exit();
    }
  }
  // ページを更新
  private void UpdatePage(int runTime = 0) {
    // タイプから表示する文字列を取得
    string message = System.String.Empty;
    for (int i = 0; i < LINE_PER_PAGE; i ++) {
      // Each page takes lines f_currentPage * 10 through f_currentPage * 10 + 9, so page 1 shows
      // indexes 10 to 19; indexes past the end add only a newline, so every page's text has
      // exactly ten line breaks.
      int j = f_currentPage * LINE_PER_PAGE + i;
      if (j < f_lines.Length) {
        message += f_lines[j];
      }
      message += "\n";
    }
    // タイプから写真の種類を取得
    int picture = f_itemType - Work.documentItemTypeList[0];
    // 写真を更新
    f_sprite.SetSprite(PictureNames[picture], "filepicture");
    
    // メッセージを更新
    f_sprite.SetText(message, "text_file");
    // Moving forward, or redrawing the same page, starts the text 160 to the right of its rest
    // position, and moving back starts it 160 to the left; with runTime 0 from OnStart it lands at
    // once.
    float position_x = f_lastPage <= f_currentPage ? 160.0f : -160.0f;
    f_sprite.SetPosition(f_textPosition.x + position_x, f_textPosition.y, f_textPosition.z, "text_file");
    f_sprite.MovePosition(f_textPosition.x, f_textPosition.y, f_textPosition.z, runTime, 
      Mathf.InterpolationMode.OutBack, Mathf.InterpolationLoopType.None, 0, "text_file"
    );
    // Alpha restarts from 0 so each page fades in over the same run time as the slide.
    f_sprite.SetAlpha(0, "text_file");
    f_sprite.MoveAlpha(1, runTime, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None, 0, "text_file");
    
    // All four arrows are shown first and then hidden at the ends, so page 0 has no previous arrow
    // and page f_pageMax - 1 has no next arrow.
    f_sprite.Show("button_prev");
    f_sprite.Show("button_next");
    f_sprite.Show("cursor_prev");
    f_sprite.Show("cursor_next");
    
    if (f_currentPage == 0) {
      f_sprite.Hide("button_prev");
      f_sprite.Hide("cursor_prev");
    }
    
    if (f_currentPage == (f_pageMax - 1)) {
      f_sprite.Hide("button_next");
      f_sprite.Hide("cursor_next");
    }
    
    // Recorded after drawing so the next call can compare against it and pick the slide direction.
    f_lastPage = f_currentPage;
  }
  // 書類を設定
  public void	SetItemType(int itemType) {
    f_itemType = itemType;
    ItemInfo item = Data.GetItemInfoBySerialNo(f_itemType);
    if(item != null) {
      f_lines = item.description.Split('\n');
      // The page count is the integer quotient of the line count by ten, so 20 lines give
      // f_pageMax 2.
      f_pageMax = f_lines.Length / LINE_PER_PAGE;
    } else {
      f_lines = null;
    }
  }
}
}
