/*
 * Covers the screen with a flat colored sprite and fades it in and out to hide scene changes; it
 * can also move a camera toward or away from a point. OnAwake creates the sprite sized to the
 * display range, at layer -500 and fully transparent. FadeIn and FadeOut set the color, start an
 * alpha tween and enter a fade phase. OnUpdate checks the tween each frame and returns to idle
 * once it stops, which is what IsPlaying reports. Blank and Hide set the alpha at once, and Hide
 * also cancels any tween.
 */
using UnityEngine;

namespace Evlelia{

////////////////////////////////////////////////////////////////////////////////
/// 画面遷移用タスク
////////////////////////////////////////////////////////////////////////////////
public class Transition : Task {

////////////////////////////////////////////////////////////////////////////////
// 定数

private const int TYPE_ALPHA  = 0;  /// 遷移タイプ：アルファ
private const int TYPE_CAMERA = 1;  /// 遷移タイプ：カメラ

public const int WAIT_TIME_FAST   = 5;      /// ウェイトタイム高速
public const int WAIT_TIME_NORMAL = 15;     /// ウェイトタイム通常
public const int WAIT_TIME_SLOW   = 30;     /// ウェイトタイム低速

private const int PHASE_IDLE     = 0;       /// フェーズ：待機
private const int PHASE_FADE_IN  = 1;       /// フェーズ：フェードイン
private const int PHASE_FADE_OUT = 2;       /// フェーズ：フェードアウト

private const int CAMERA_WAIT_TIME = 5;     /// カメラ遷移のウェイト時間

private const float DEFAULT_LAYER = -500.0f;    /// デフォルトのレイヤー


////////////////////////////////////////////////////////////////////////////////
// メンバ変数

private PlaneSprite f_sprite = null;    /// 平面スプライト

private Camera f_camera = null;         /// カメラ

private int f_type = TYPE_ALPHA;        /// 遷移タイプ

private UnityEngine.Color f_color = UnityEngine.Color.black;    /// 色

private Vector2 f_size            /// サイズ
    = new Vector2(0.0f, 0.0f);

private Vector3 f_targetPosition  /// ターゲット位置
    = new Vector3(0.0f, 0.0f, 0.0f);

private Vector3 f_cameraPosition  /// カメラ位置
    = new Vector3(0.0f, 0.0f, 0.0f);

private Vector3 f_position        /// 位置
    = new Vector3(0.0f, 0.0f, 0.0f);


////////////////////////////////////////////////////////////////////////////////
// メンバ関数

/// 生成時のコールバック
public override void OnAwake() {
    SetName("Transition");

    f_size.x = UnityEngine.Screen.width;
    f_size.y = UnityEngine.Screen.height;

    f_position.z = DEFAULT_LAYER;

    // 遷移演出用のスプライトを追加
    f_sprite = graphic.AddSprite(typeof(PlaneSprite), null) as PlaneSprite;
    f_sprite.SetName("transition_sprite");
    // Replaces the screen-pixel size set above. Twice the display's right and top range gives full
    // width and height, divided by the screen scale: right 5, top 3 and scale 1 give 10 by 6.
    f_size.x = display.GetRangeRight() * 2.0f;
    f_size.y = display.GetRangeTop() * 2.0f;
    f_size.x /= display.GetScreenScale();
    f_size.y /= display.GetScreenScale();
    f_sprite.SetData(f_size.x, f_size.y);
    f_sprite.SetColor(f_color);
    // Starts transparent, so the scene stays visible until Blank or FadeOut.
    f_sprite.SetAlpha(0.0f);

    f_sprite.SetPosition(f_position);
}

/// 開始時のコールバック
public override void OnStart() { }

/// 更新時のコールバック
public override void OnUpdate() {
    switch (GetPhase()) {
    // 待機
    case PHASE_IDLE:
        _Idle();
        break;
    // フェードイン
    case PHASE_FADE_IN:
        _FadeIn();
        break;
    // フェードアウト
    case PHASE_FADE_OUT:
        _FadeOut();
        break;
    }
}

/// 待機フェーズ中
private void _Idle() {
}

/// フェードイン中
private void _FadeIn() {
    switch (f_type) {
    // アルファ
    case TYPE_ALPHA:
        // アルファの移動が終了していたら待機状態へ
        if (!f_sprite.IsAlphaMoving()) {
            SetPhase(PHASE_IDLE);
        }
        break;
    // カメラ
    case TYPE_CAMERA:
        break;
    }
}

/// フェードアウト中
private void _FadeOut() {
    switch (f_type) {
    // アルファ
    case TYPE_ALPHA:
        // アルファの移動が終了していたら待機状態へ
        if (!f_sprite.IsAlphaMoving()) {
            SetPhase(PHASE_IDLE);
        }
        break;
    // カメラ
    case TYPE_CAMERA:
        break;
    }
}

/// 遷移演出中
private void _Play(){
    // アルファの移動が終了していたら待機状態へ
    if (!f_sprite.IsAlphaMoving()) {
        SetPhase(PHASE_IDLE);
    }
}

/// フェードイン（真っ暗から表示）
public void FadeIn(int playTime = WAIT_TIME_NORMAL) {
    FadeIn(playTime, UnityEngine.Color.black);
}

/// フェードイン（真っ暗から表示）
public void FadeIn(int playTime, UnityEngine.Color color) {
    // 遷移を開始
    if (f_sprite.GetAlpha() > 0.0f) {
        // タイプを設定
        f_type = TYPE_ALPHA;

        // 設定
        f_color = color;
        // Runs only when something is showing (alpha above 0); on a clear screen the call does
        // nothing. The fade restarts from alpha 1 even if the cover was only partly drawn.
        f_sprite.SetColor(f_color);
        f_sprite.SetAlpha(1.0f);
        f_sprite.MoveAlpha(0.0f, playTime);
        SetPhase(PHASE_FADE_IN);
    }
}

/// フェードアウト（表示から真っ暗）
public void FadeOut(int playTime = WAIT_TIME_NORMAL) {
    FadeOut(playTime, UnityEngine.Color.black);
}

/// フェードアウト（表示から真っ暗）
public void FadeOut(int playTime, UnityEngine.Color color) {
    // 遷移を開始
    if (f_sprite.GetAlpha() < 1.0f) {
        // タイプを設定
        f_type = TYPE_ALPHA;

        // 設定
        f_color = color;
        // Skipped when the screen is already fully covered; otherwise the alpha restarts at 0 and
        // moves to 1 over playTime.
        f_sprite.SetColor(f_color);
        f_sprite.SetAlpha(0.0f);
        f_sprite.MoveAlpha(1.0f, playTime);
        SetPhase(PHASE_FADE_OUT);
    }
}

/// 画面を真っ暗にする
public void Blank() {
    // Reuses the last color set by a fade or Blank, black until one is given.
    Blank(f_color);
}

/// 画面を真っ暗にする（色指定）
public void Blank(UnityEngine.Color color) {
    // 色を設定
    f_color = color;
    f_sprite.SetColor(f_color);
    f_sprite.SetAlpha(1.0f);
}

/// 画面が真っ暗かを取得
public bool IsBlank() {
    // Exact comparison, so an alpha just under 1 reads as not blank.
    return f_sprite.GetAlpha() == 1.0f;
}

/// 真っ黒スプライトを非表示
public void Hide() {
    // The tween is cancelled first so it cannot raise the alpha again after it is set to zero.
    f_sprite.CancelMoveAlpha();
    f_sprite.SetAlpha(0.0f);
    SetPhase(PHASE_IDLE);
}

/// 演出中
public bool IsPlaying() {
    return GetPhase() != PHASE_IDLE;
}

/// サイズを設定
public void SetSize(float width, float height) {
    f_size.x = width;
    f_size.y = height;
    f_sprite.SetData(f_size.x, f_size.y);
}

/// ズームイン演出（遠距離からズーム演出）
public void ZoomIn(Camera targetCamera, Vector3 targetPosition) {
    this.f_camera = targetCamera;
    this.f_targetPosition = targetPosition;

    if (this.f_camera != null) {
        f_cameraPosition = f_camera.GetPosition();
        // Moves 80% of the way to the target over CAMERA_WAIT_TIME: a camera at (0,0,-10) with the
        // target at the origin gets direction (0,0,-8) and destination (0,0,-2).
        Vector3 direction = f_cameraPosition - targetPosition;
        direction *= 0.8f;
        direction  = f_cameraPosition - direction;
        f_camera.MovePosition(direction, CAMERA_WAIT_TIME, Mathf.InterpolationMode.Add);
    }
}

/// ズームアウト演出（近距離からズーム演出）
public void ZoomOut(Camera targetCamera, Vector3 targetPosition) {
    this.f_camera = targetCamera;
    this.f_targetPosition = targetPosition;

    if (this.f_camera != null) {
        f_cameraPosition = f_camera.GetPosition();
        Vector3 direction = f_cameraPosition - targetPosition;
        // Moves away along the same line by four times the current distance: a camera at (0,0,-10)
        // with the target at the origin ends at (0,0,-50).
        direction *= 4.0f;
        direction  = f_cameraPosition + direction;
        f_camera.MovePosition(direction, CAMERA_WAIT_TIME, Mathf.InterpolationMode.Add);
    }
}

/// 位置を設定
public virtual void SetPosition(Vector3 position) {
    SetPosition(position.x, position.y, position.z);
}

/// 位置を設定
public void SetPosition(float x, float y, float z) {
    f_position.x = x;
    f_position.y = y;
    f_position.z = z;
    f_sprite.SetPosition(f_position);
}

/// レイヤーを設定
public void SetLayer(float layer) {
    // Also resets x and y to 0.
    SetPosition(0.0f, 0.0f, layer);
}

/// レンダリングするカメラの設定
public void SetRenderTarget(int targetLayer) {
    f_sprite.SetRenderTarget(targetLayer);
}

}
}
