/*
 * On wake, points the base PageView at the information web page and tags the view as
 * ViewType.Information.
 */
using UnityEngine;

namespace Evlelia {
	public class InformationPageView : PageView {

		public InformationPageView() {
		}

		public override void OnAwake() {
			// called only once.
			base.OnAwake ();
			SetURL("http://app-site.example/webview/information/index.html");
			SetType(PageView.ViewType.Information);
		}
	}
}
