/*
 * Page view that, after the base awake, sets one fixed page URL and the inquiry view type.
 */
using UnityEngine;

namespace Evlelia {
    public class BakabonLinkPageView : PageView {
        public override void OnAwake() {
            base.OnAwake();

            // バカボン公式ページ
            SetURL("http://www.titlesite.example/ebook/index.html");
            
            // 問い合わせの画面表示
            SetType(ViewType.Inquiry);
        }
    }
}
