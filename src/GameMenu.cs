/*
 * Runs the in-game button bar for status, map, settings and a movie-ad button, which opens and
 * closes by animation. A caller calls Open, waits for IsMenuDecided, reads GetSelectedMenu, then
 * calls either ResetSelectedMenu to choose again or Close. OnUpdate steps through idle, open,
 * select, decide and close phases. Buttons are enabled only on entering the select phase and
 * disabled on entering idle, decide or close. Button taps and joypad B, X and Y both choose
 * entries.
 */
using UnityEngine;

namespace Evlelia {
// ゲームメニュー
public class GameMenu : Task {
  // ボタン名
  private static string[] ButtonNames = new string[] {
    "button_status",		//  ステータス
    "button_map",				//  マップ
    "button_setting",		//  システム
    "button_moviead"		//  広告
  };
  // メニュー
  public enum Menu {
    /// <summary>
    /// Status, Map, Setting and MovieAds equal 0 to 3, matching ButtonNames order, which
    /// IsMenuDecided(Menu) relies on to find a button name.
    /// </summary>
    None = -1,
    Status,				//  ステータス
    Map,					//  マップ
    Setting,			//  システム
    MovieAds,			//  広告
    Num
  }
  // フェーズ
  private const int PHASE_IDLE				= 0;
  private const int PHASE_OPEN				= 1;
  private const int PHASE_MENU_SELECT	= 2;
  private const int PHASE_MENU_DECIDE	= 3;
  private const int PHASE_CLOSE				= 4;
  private MenuSprite f_sprite;											// スプライト
  private Menu		f_selectedMenu = Menu.None;	// 選択されたメニュー
  private bool		f_menuDecided;							// メニューを開いたときの選択が確定されたかどうか
  // 生成
  public override void OnAwake() {
    SetName("GameMenu");
    SetPauseGroup(Task.PauseGroup.C);
    CreateSprite();
  }
  // 開始
  public override void OnStart() {
  }
  // 更新
  public override void OnUpdate() {
    switch ( GetPhase() ) {
      case PHASE_IDLE:			_Idle();			break;
      case PHASE_OPEN:			_Open();			break;
      case PHASE_MENU_SELECT:	_MenuSelect();	break;	// メニュー選択
      case PHASE_MENU_DECIDE:	_MenuDecide();	break;	// メニュー決定
      case PHASE_CLOSE:			_Close();			break;
    }
  }
  // 消滅
  public override void OnDestroy() {
    DeleteSprite();
  }
  // スプライト生成
  private void CreateSprite() {
    if(f_sprite == null) {
      f_sprite = graphic.AddMenuSprite(typeof(MenuSprite));
      f_sprite.SetName("GameMenu_sprite");
      f_sprite.SetRenderTarget(Define.LAYER_UI);
      f_sprite.SetData("MenuPrefabs/Systems/game_menu");
      f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
      f_sprite.SetPosition(0, 0, Define.Z_GAME_MENU);
      float screenScale = display.GetScreenScale();
      float width = Screen.width * screenScale;
      float height = Screen.height * screenScale;
      // Positions are offsets from the sprite's centre in scaled screen units: with a scaled width
      // of 640, status sits at x -304, 16 in from the left edge. The ad button sits at the
      // opposite y edge, 16 + 25 = 41 in.
      f_sprite.SetPosition(-width / 2 + 16, -height / 2 + 16, 0, "button_status");
      f_sprite.SetPosition(width / 2 - 16, -height / 2 + 16, 0, "button_setting");
      f_sprite.SetPosition(0, -height / 2 + 16, 0, "button_map");
      f_sprite.SetPosition(width / 2 - 16, height / 2 - 16 - 25, 0, "button_moviead");
      f_sprite.Hide("button_niconico");
      f_sprite.Hide();
    }
  }
  // スプライト破棄
  private void DeleteSprite() {
    if(f_sprite != null) {
      graphic.RemoveSprite(f_sprite);
      f_sprite = null;
    }
  }
  // 待機
  private void _Idle() {
    if(GetPhaseTime() == 0) {
      // Buttons are disabled on entering idle so the hidden bar does not respond.
      f_sprite.DisableButton();
    }
  }
  // 開く
  private void _Open() {
    if(GetPhaseTime() == 0) {
      f_sprite.Show();
      // The ad button shows only when all of these hold: no ad cooldown is left, the event-reaction flag
      // is set, there is no niconico broadcast, the bag has room, and the player is Bakabon.
      if(Work.playData.movieAdsDisableTime <= 0 && Work.playData.IsFlagSet(Define.FLAG_EVENT_REACTION_ENABLED) && !Work.niconicoBroadcasting && !Work.game.IsFullItemOfBag() && Work.player.GetType() == Character.Type.Bakabon){
        // Even then it is hidden once both shop item 25 is bought and the movie-ad-off flag is set.
        if(!Work.playData.shopItemPurchaseds[25] || !Work.playData.IsFlagSet(Define.FLAG_MOVIE_AD_INVALID)) f_sprite.Show("button_moviead");
        else f_sprite.Hide("button_moviead");
      }else{
        f_sprite.Hide("button_moviead");
      }
      // Buttons stay disabled through the open animation; _MenuSelect enables them once it ends.
      f_sprite.PlayAnimation("open", true);
    } else {
      if(!f_sprite.IsAnimating(0)) {
        SetPhase(PHASE_MENU_SELECT);
      }
    }
  }
  // メニュー選択
  private void _MenuSelect() {
    if(GetPhaseTime() == 0) {
      f_sprite.EnableButton();
    }
    // ステータス
    if(IsMenuDecided(Menu.Status) || input.joypad.IsButtonDown(Joypad.Button.B)) {
      sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
      f_selectedMenu = Menu.Status;
      SetPhase(PHASE_MENU_DECIDE);
    }
    // システム
    else if(IsMenuDecided(Menu.Setting) || input.joypad.IsButtonDown(Joypad.Button.X)) {
      sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
      f_selectedMenu = Menu.Setting;
      SetPhase(PHASE_MENU_DECIDE);
    }
    // マップ
    else if(IsMenuDecided(Menu.Map) || input.joypad.IsButtonDown(Joypad.Button.Y)) {
      sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
      f_selectedMenu = Menu.Map;
      SetPhase(PHASE_MENU_DECIDE);
    }
    // ムービー広告
    else if(IsMenuDecided(Menu.MovieAds)) {
      sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
      f_selectedMenu = Menu.MovieAds;
      SetPhase(PHASE_MENU_DECIDE);
    }
  }
  // メニュー決定
  private void _MenuDecide() {
    if(GetPhaseTime() == 0) {
      f_sprite.DisableButton();
      // f_menuDecided turns true on the decide phase's first update, one update after the choice,
      // and the phase then waits for the caller to reset or close.
      f_menuDecided = true;
    }
  }
  // 閉じる
  private void _Close() {
    if(GetPhaseTime() == 0) {
      f_sprite.DisableButton();
      f_sprite.PlayAnimation("close", true);
    } else {
      if(!f_sprite.IsAnimating(0)) {
        f_sprite.Hide();
        SetPhase(PHASE_IDLE);
      }
    }
  }
  // 開く
  public void Open() {
    if(GetPhase() == PHASE_IDLE) {
      // Open works only from idle and clears the previous decision, so IsMenuDecided is false
      // until a new choice.
      f_menuDecided = false;
      SetPhase(PHASE_OPEN);
    }
  }
  // 閉じる
  public void Close() {
    if(GetPhase() == PHASE_OPEN || GetPhase() == PHASE_MENU_SELECT || GetPhase() == PHASE_MENU_DECIDE) {
      // Close is ignored while idle or already closing.
      f_menuDecided = false;
      SetPhase(PHASE_CLOSE);
    }
  }
  // 閉じつつあるかどうか
  public bool	IsClosing() {
    return GetPhase() == PHASE_CLOSE;
  }
  // 閉じきったかどうか
  public bool	IsClosed() {
    return GetPhase() == PHASE_IDLE;
  }
  // 開きつつあるかどうか
  public bool	IsOpening() {
    return GetPhase() == PHASE_OPEN;
  }
  // 開ききったかどうか
  public bool	IsOpened() {
    return GetPhase() == PHASE_MENU_SELECT || GetPhase() == PHASE_MENU_DECIDE;
  }
  // メニューの選択が確定されたかどうか
  public bool	IsMenuDecided() {
    return f_menuDecided;
  }
  // 選択しているメニューを取得
  public Menu	GetSelectedMenu() {
    return f_selectedMenu;
  }
  // 選択しているメニューをリセット
  public void ResetSelectedMenu() {
    f_selectedMenu = Menu.None;
    f_menuDecided = false;
    // Going back to the select phase enables the buttons again on its first frame.
    SetPhase(PHASE_MENU_SELECT);
  }
  // アクティブ
  public bool IsActive() {
    // True while any of the four buttons is in a status other than Normal.
    return f_sprite.GetButtonStatus("button_status") != MenuSprite.ButtonStatus.Normal
    || f_sprite.GetButtonStatus("button_setting") != MenuSprite.ButtonStatus.Normal
    || f_sprite.GetButtonStatus("button_map") != MenuSprite.ButtonStatus.Normal
    || (f_sprite.GetButtonStatus("button_moviead") != MenuSprite.ButtonStatus.Normal);
  }
  // 表示
  public void Show() {
    f_sprite.Show();
  }
  // 非表示
  public void Hide() {
    f_sprite.Hide();
  }
  // メニューが選択されたかどうか
  private bool IsMenuDecided(Menu menu) {
    // The menu value indexes ButtonNames, so None (-1) is not a valid argument.
    return f_sprite.GetButtonStatus(ButtonNames[(int)menu]) == MenuSprite.ButtonStatus.Decided;
  }
}
}
