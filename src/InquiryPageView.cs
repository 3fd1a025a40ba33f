/*
 * Like the information view, but for the contact page, tagged as ViewType.Inquiry.
 */
using UnityEngine;

namespace Evlelia {
	public class InquiryPageView : PageView {

		public InquiryPageView() {
		}

		public override void OnAwake() {
			// called only once.
			base.OnAwake ();
			SetURL("http://app-site.example/webview/contact/index.html");
			SetType(PageView.ViewType.Inquiry);
		}
	}
}
