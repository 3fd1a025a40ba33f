/*
 * Shows a character's face in a small window that opens and closes by animation. Callers pick the
 * face with SetType and SetFeeling, which index a table of animation names by character row and
 * expression column. They then call Open and poll IsOpened, and later call Close and poll
 * IsClosed. OnUpdate runs idle, open, wait and close phases, and the face part stays hidden while
 * the frame animates, showing only once waiting. The sprite is made and hidden in OnAwake and
 * removed in OnDestroy.
 */
using UnityEngine;

namespace Evlelia {
// 顔ウインドウ
public class FaceWindow : Task {
  // アニメーション名（今後追加の可能性を想定して、出来るだけ意味のない名前を付ける）
  private static string[,] AnimationNames = new string[,] {
    {
      "000_normal",			// ばかぼんのパパ
      "000_glad",
      "000_sad",
      "000_surprise",
      "000_angry"
    },
    {
      "001_normal",			// あほな
      "001_glad",
      "001_sad",
      "001_surprise",
      "001_angry"
    },
    {
      "002_normal",			// あほや
      "002_glad",
      "002_sad",
      "002_surprise",
      "002_angry"
    },
    {
      "003_normal",			// ばかつら
      "003_glad",
      "003_sad",
      "003_surprise",
      "003_angry"
    },
    {
      "004_normal",			// ナカジィ
      "004_glad",
      "004_sad",
      "004_surprise",
      "004_angry"
    },
    {
      "005_normal",			// ひみつ
      "005_glad",
      "005_sad",
      "005_surprise",
      "005_angry"
    },
    {
      "006_normal",			// ばかぼんのひと
      "006_glad",
      "006_sad",
      "006_surprise",
      "006_angry"
    },
    {
      "007_normal",			// ばかぼんのママ
      "007_glad",
      "007_sad",
      "007_surprise",
      "007_angry"
    },
    {
      "008_normal",			// はじめちゃん
      "008_glad",
      "008_sad",
      "008_surprise",
      "008_angry"
    },
    {
      "009_normal",			// うぐいす
      "009_glad",
      "009_sad",
      "009_surprise",
      "009_angry"
    },
    {
      "010_normal",			// ふしぎなおんなのひと
      "010_glad",
      "010_sad",
      "010_surprise",
      "010_angry"
    },
    {
      "011_normal",			// じけんきしゃのおにいさん
      "011_glad",
      "011_sad",
      "011_surprise",
      "011_angry"
    },
    {
      "012_normal",			// じけんしのおじいさん、まなべのいいつけ
      "012_glad",
      "012_sad",
      "012_surprise",
      "012_angry"
    },
    {
      "013_normal",			// しんかんさん
      "013_glad",
      "013_sad",
      "013_surprise",
      "013_angry"
    },
    {
      "014_normal",			// かくがりさん
      "014_glad",
      "014_sad",
      "014_surprise",
      "014_angry"
    },
    {
      "015_normal",			// ながいせんせい
      "015_glad",
      "015_sad",
      "015_surprise",
      "015_angry"
    },
    {
      "016_normal",			// はじめちゃん
      "016_glad",
      "016_sad",
      "016_surprise",
      "016_angry"
    },
    {
      "017_normal",			// ぎょうざかのひと
      "017_glad",
      "017_sad",
      "017_surprise",
      "017_angry"
    },
    {
      "018_normal",			// ラーメンや、しちょう
      "018_glad",
      "018_sad",
      "018_surprise",
      "018_angry"
    },
    {
      "019_normal",			// へんなおんなのひと
      "019_glad",
      "019_sad",
      "019_surprise",
      "019_angry"
    },
    {
      "020_normal",			// ばかぼん、まなべのこいぬ
      "020_glad",
      "020_sad",
      "020_surprise",
      "020_angry"
    },
    {
      "021_normal",			// さめ
      "021_glad",
      "021_sad",
      "021_surprise",
      "021_angry"
    },
    {
      "022_normal",			// じけんしのメイドさん
      "022_glad",
      "022_sad",
      "022_surprise",
      "022_angry"
    }
  };
  // 表情
  public enum Feeling {
    /// <summary>
    /// Each value is a column index into AnimationNames, with Normal 0 picking the _normal name
    /// through Angry 4; Num, 5, is the column count.
    /// </summary>
    Normal = 0,			// 普通
    Glad,						// うれしい
    Sad,						// かなしい
    Surprise,				// おどろき
    Angry,					// おこり
    Num
  };
  // タイプ
  public enum Type {
    /// <summary>
    /// Each value is used directly as an AnimationNames row, so None reads row 0 and Shitsuji, 22,
    /// reads the last row; Num equals the 23 rows.
    /// </summary>
    None = 0,
    Bakabon,							// ばかぼんのパパ
    Ahona,								// あほな
    Ahoya,								// あほや
    Bakatsura,						// ばかつら
    Nakajii,							// ナカジィ
    Hinmitsu,							// ひみつ
    Papa,									// ばかぼんのひと
    Mama,									// ばかぼんのママ
    Hajime,								// はじめちゃん
    Uguisu,								// うぐいす
    Fushigi,							// ふしぎなおんなのひと
    Marune,								// じけんきしゃのおにいさん
    Sankaku,							// じけんしのおじいさん
    Kakugari,							// かくがりさん
    Nagai,								// ながいせんせい
    Minimatsu,						// みにまつ
    Gyoza,								// ぎょうざかのひと
    Ramen,								// ラーメンや
    Rerere,								// へんなおんなのひと
    Koinu,								// こいぬ
    Omawari,							// おまわりさん
    Shitsuji,							// じけんしのメイドさん
    Num
  };
  // フェース
  private const int PHASE_IDLE	= 0;
  private const int PHASE_OPEN	= 1;
  private const int PHASE_WAIT	= 2;
  private const int PHASE_CLOSE	= 3;
  private MenuSprite f_sprite;												// スプライト
  /// <summary>
  /// Type.None and Feeling.Normal are the starting pair, and because SetType and SetFeeling act
  /// only on change, first calls with these same values make no SetSprite call.
  /// </summary>
  private Type		f_type = Type.None;								// 現在の表示タイプ
  private Feeling	f_feeling = Feeling.Normal;				// 現在の表情
  // 生成
  public override void OnAwake() {
    SetName("FaceWindow");
    SetPauseGroup(Task.PauseGroup.H);
    // スプライトの生成
    CreateSprite();
  }
  // 開始
  public override void OnStart() {
  }
  // 更新
  public override void OnUpdate() {
    switch ( GetPhase() ) {
      case PHASE_IDLE:	_Idle();	break;	// 待機
      case PHASE_OPEN:	_Open();	break;	// 開く
      case PHASE_WAIT:	_Wait();	break;	// 待つ
      case PHASE_CLOSE:	_Close();	break;	// 閉じる
    }
  }
  // 消滅
  public override void OnDestroy() {
    // スプライトを破棄
    DeleteSprite();
  }
  // 待機
  private void _Idle() {
    // 何もしない
  }
  // 開く
  private void _Open() {
    if(GetPhaseTime() == 0) {
      f_sprite.Show();
      // The face part is hidden while the frame plays its open animation, and _Wait shows it once
      // that animation ends.
      f_sprite.Hide("face");
      f_sprite.PlayAnimation("open", true);
    } else {
      // From the second frame on, the phase moves to wait as soon as IsAnimating(0) reports false.
      if(!f_sprite.IsAnimating(0)) {
        SetPhase(PHASE_WAIT);
      }
    }
  }
  // 待つ
  private void _Wait() {
    // The wait phase works only on its first frame and then stays until Close is called; IsOpened
    // is true for its whole span.
    if(GetPhaseTime() == 0) {
      f_sprite.Show("face");
      f_sprite.PlayAnimation("wait", true);
    }
  }
  // 閉じる
  private void _Close() {
    if(GetPhaseTime() == 0) {
      f_sprite.Hide("face");
      f_sprite.PlayAnimation("close", true);
    } else {
      if(!f_sprite.IsAnimating(0)) {
        // The whole sprite is hidden only after the close animation ends, and reaching idle is
        // what IsClosed reports.
        f_sprite.Hide();
        SetPhase(PHASE_IDLE);
      }
    }
  }
  // スプライトを生成
  private void CreateSprite() {
    if(f_sprite == null) {
      f_sprite = graphic.AddMenuSprite(typeof(MenuSprite));
      f_sprite.SetName("FaceWindow_sprite");
      f_sprite.SetRenderTarget(Work.layerUI);
      f_sprite.SetData("MenuPrefabs/Dialogs/face_window");
      f_sprite.Hide();
      // This is the class's own SetPosition, which forwards to f_sprite, so it must come after the
      // AddMenuSprite assignment above.
      SetPosition(0, 0, -1000);
    }
  }
  // スプライトを破棄
  private void DeleteSprite() {
    if(f_sprite != null) {
      graphic.RemoveSprite(f_sprite);
      f_sprite = null;
    }
  }
  // タイプを設定
  public void SetType(Type type) {
    if(f_type != type) {
      f_type = type;
      // The name is taken from the current feeling's column, so changing type keeps the
      // expression; Hajime (9) with Sad (2) gives "009_sad".
      f_sprite.SetSprite(AnimationNames[(int)f_type, (int)f_feeling], "face");
    }
  }
  // 表情を設定
  public void SetFeeling(Feeling feeling) {
    if(f_feeling != feeling) {
      f_feeling = feeling;
      // Same lookup with the current type's row, so changing the expression keeps the character.
      f_sprite.SetSprite(AnimationNames[(int)f_type, (int)f_feeling], "face");
    }
  }
  // 開く
  public void Open() {
    // No current-phase check is made, so this moves to the open phase from any phase, including
    // wait.
    SetPhase(PHASE_OPEN);
  }
  // 閉じる
  public void Close() {
    SetPhase(PHASE_CLOSE);
  }
  // 座標を設定する
  public void SetPosition(float x, float y, float z) {
    f_sprite.SetPosition(x, y, z);
  }
  // 座標を設定する
  public void SetPosition(Vector3 position) {
    SetPosition(position.x, position.y, position.z);
  }
  // 開ききったかどうか
  public bool IsOpened() {
    return GetPhase() == PHASE_WAIT;
  }
  // 閉じきったかどうか
  public bool IsClosed() {
    return GetPhase() == PHASE_IDLE;
  }
  // 表示
  public void Show() {
    // Show and Hide toggle the sprite without changing the phase, so IsOpened and IsClosed do not
    // change.
    f_sprite.Show();
  }
  // 非表示
  public void Hide() {
    f_sprite.Hide();
  }
  // 表示状態かどうか
  public bool IsShown() {
    return f_sprite.IsShown();
  }
}
}
