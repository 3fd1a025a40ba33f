/*
 * A page view that, after the base setup, loads a fixed credits web page and marks itself as the
 * Credit view type.
 */
using UnityEngine;

namespace Evlelia{
public class CreditPageView : PageView{

	// -------------------------------------------------------
	public CreditPageView(){
	}

	// -------------------------------------------------------
	public override void OnAwake(){
		base.OnAwake();
		SetURL("http://credits.example/webview/credit/index.html");
		SetType(ViewType.Credit);
	}

}
}
