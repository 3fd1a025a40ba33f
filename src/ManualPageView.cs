/*
 * A page view that, on awake, points itself at a fixed manual page address and sets its view type
 * to Manual.
 */
namespace Evlelia {
    /// <summary>
    /// マニュアル用WebViewクラス
    /// </summary>
    public class ManualPageView : PageView {
        public ManualPageView() {
        }
        
        public override void OnAwake() {
            base.OnAwake();

            SetURL("http://manual.example/webview/manual/index.html");
            SetType(ViewType.Manual);
        }
    }
}
