using UnityEngine;

namespace Evlelia
{
	/// <summary>
	/// Task that holds the native web view. The view reports the start, the end and the failure
	/// of a load to the parent task's StartLoad, FinishLoad and Error, each with a string.
	/// </summary>
	public class WebView : Task
	{
		private WebViewObject	f_webViewObject	= null;

		public override void OnAwake()
		{
			SetName("WebView");
			
			GameObject obj = new GameObject("WebViewObject");
			obj.transform.parent = transform;
			f_webViewObject = obj.AddComponent(typeof(WebViewObject)) as WebViewObject;
			f_webViewObject.Init(
				cb:			OnMessage,
				err:		OnError,
				started:	OnStarted,
				ld:			OnLoaded);
			f_webViewObject.SetVisibility(false);
		}

		public override void OnDestroy()
		{
			if (f_webViewObject != null)
			{
				f_webViewObject.SetVisibility(false);
				f_webViewObject = null;
			}
		}

		/// <summary>
		/// The margins are the screen edges left uncovered by the view. With scaled set they are
		/// in the game's layout units and are turned into screen pixels by the screen scale, so
		/// the view leaves the same part of the layout free at any screen size; otherwise they
		/// are screen pixels.
		/// </summary>
		public void SetMargins(int left, int top, int right, int bottom, bool scaled)
		{
			if (scaled)
			{
				float scale = display.GetScreenScale();
				if (scale > 0)
				{
					left	= (int)(left / scale);
					top		= (int)(top / scale);
					right	= (int)(right / scale);
					bottom	= (int)(bottom / scale);
				}
			}
			f_webViewObject.SetMargins(left, top, right, bottom);
		}

		public void SetVisibility(bool visible)
		{
			f_webViewObject.SetVisibility(visible);
		}

		/// <summary>
		/// Starts loading the page; the result comes back through the parent's callbacks.
		/// </summary>
		public void SetURL(string url)
		{
			DebugPrint("load " + url);
			f_webViewObject.LoadURL((url != null) ? url : string.Empty);
		}

		// ページ内スクリプトからの通知（使用しない）
		private void OnMessage(string message)
		{
		}

		private void OnStarted(string url)
		{
			SendToParent("StartLoad", url);
		}

		private void OnLoaded(string url)
		{
			SendToParent("FinishLoad", url);
		}

		private void OnError(string error)
		{
			DebugWarning("load error: " + error);
			SendToParent("Error", error);
		}

		private void SendToParent(string methodName, string value)
		{
			Transform parent = transform.parent;
			if (parent != null)
			{
				parent.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
