/*
 * Copies what a camera renders into a texture over a set number of frames and can write it out as
 * PNG. Capture attaches or reuses this component on the camera's GameObject, resets the frame
 * count and enables it. Start sizes the texture to the camera's pixels, and each OnRenderImage
 * passes the frame on, copies it into the texture and counts it. Once the count reaches the target
 * frame, the component disables itself and IsCaptured turns true.
 */
using UnityEngine;
using System.IO;

namespace Evlelia{

////////////////////////////////////////////////////////////////////////////////
/// スクリーンキャプチャタスク
////////////////////////////////////////////////////////////////////////////////
public class ScreenCapture : MonoBehaviour {

////////////////////////////////////////////////////////////////////////////////
// 定数

private static readonly string CAPTURE_DIRECTORY_PATH = "Documents/";


////////////////////////////////////////////////////////////////////////////////
// メンバフィールド

private UnityEngine.Camera f_targetCamera = null;   /// 対象のカメラ

private Texture2D f_screenTexture = null;           /// スクリーンテクスチャ

private int f_targetCaptureFrame = 0;               /// キャプチャするフレーム

private int f_captureCount = 0;                     /// キャプチャしたフレーム数


private string f_fileImageName = string.Empty;      /// 画像名


////////////////////////////////////////////////////////////////////////////////
// メンバ関数

/// キャプチャマネージャの初期化
public static ScreenCapture Capture(
    Camera targetCamera,
    int targetCaptureFrame = 1
    ) {
    // キャプチャマネージャを設定
    UnityEngine.Camera camera = targetCamera.GetCameraOfUnityEngine();
    // Start runs once per component, so a component reused here keeps the texture size it got on
    // its first start.
    ScreenCapture capture
        = camera.gameObject.GetComponent<ScreenCapture>();
    if (capture == null) {
        capture = camera.gameObject.AddComponent<ScreenCapture>();
    }
    capture.SetTargetCamera(camera);
    capture.SetTargetCaptureFrame(targetCaptureFrame);
    // The count is reset so that a repeated Capture collects a fresh set of frames.
    capture.f_captureCount = 0;
    capture.enabled = true;

    return capture;
}

/// 初期化
private void Start() {
    // The texture size sets the rectangle ReadPixels copies each frame.
    f_screenTexture
        = new Texture2D(
            Mathf.FloorToInt(f_targetCamera.pixelWidth),
            Mathf.FloorToInt(f_targetCamera.pixelHeight)
            );
    f_captureCount = 0;
}

/// 破棄時
void OnDestroy() {
    // テクスチャを破棄
    if (f_screenTexture) {
        Destroy(f_screenTexture);
    }
}

/// スクリーンのテクスチャを取得する
void OnRenderImage(RenderTexture source, RenderTexture destination) {
    // 表示
    Graphics.Blit(source, destination);

    // テクスチャにコピー
    if (f_screenTexture != null) {
        // Copies from the render target left active after Blit into the texture at 0,0; Apply
        // uploads the change.
        f_screenTexture.ReadPixels(
            new UnityEngine.Rect(
                0,
                0,
                f_screenTexture.width,
                f_screenTexture.height
                ),
            0,
            0
            );
        f_screenTexture.Apply();
    }

    // キャプチャ回数をカウント
    f_captureCount ++;
    // With a target of 1, the component disables itself after the first frame.
    if (f_captureCount >= f_targetCaptureFrame) {
        // 内包するMonoBehaviourを無効
        enabled = false;
    }

    // デバッグ用に保存
    if (f_targetCaptureFrame > 1
     && f_screenTexture != null
     ) {
        // Only multi-frame captures write each frame, named with a month-day, hour-minute stamp
        // and the frame count, so the second frame ends in _2.png.
        byte[] pngBytes = f_screenTexture.EncodeToPNG();
        if (pngBytes != null) {
            File.Write(
                System.DateTime.Now.ToString("MMdd_HHmm") + "_" + f_captureCount
                + ".png",
                CAPTURE_DIRECTORY_PATH,
                pngBytes
                );
        }
    }
}

/// スクリーンテクスチャの取得
public Texture2D GetTexture() {
    return f_screenTexture;
}

/// キャプチャしたかどうかを取得
public bool IsCaptured() {
    // A target of 0 or less counts as captured at once.
    return f_captureCount >= f_targetCaptureFrame;
}

/// 保存
public void Save(string imageName) {
    // Pixels are copied into a separate texture, which is encoded and then destroyed; the live
    // texture is left as it is.
    if (f_screenTexture) {
        // 保存用のイメージ
        Texture2D saveTexture = null;

        // ピクセルのサイズを取得
        int pixelWidth = f_screenTexture.width;
        int pixelHeight = f_screenTexture.height;

        // ピクセルを取得
        Color[] pixels = f_screenTexture.GetPixels(0, 0, pixelWidth, pixelHeight);

        // 保存用テクスチャを作成
        saveTexture = new Texture2D(pixelWidth, pixelHeight);

        // コピーしたピクセルをセット
        saveTexture.SetPixels(pixels);
        saveTexture.Apply();

        // ファイルに保存
        byte[] pngBytes = saveTexture.EncodeToPNG();
        if (pngBytes != null) {
            // The name is recorded only when encoding produced bytes, so GetFilePath keeps the
            // previous name otherwise.
            f_fileImageName = imageName;

            File.Write(
                imageName + ".png",
                CAPTURE_DIRECTORY_PATH,
                pngBytes
                );
        }

        // 破棄
        Destroy(saveTexture);
    }
}

/// ターゲットとなるカメラを設定
public void SetTargetCamera(UnityEngine.Camera targetCamera) {
    f_targetCamera = targetCamera;
}

/// キャプチャを完了させるフレームを設定
public void SetTargetCaptureFrame(int targetCaptureFrame) {
    f_targetCaptureFrame = targetCaptureFrame;
}

/// 画像パスの取得
public string GetFilePath() {
    // Joins the current directory, capture folder, last saved name and .png with no separator
    // added.
    return File.GetCurrentDirectory() + CAPTURE_DIRECTORY_PATH + f_fileImageName +".png";
}

}
}
