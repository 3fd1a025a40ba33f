// Stand-in for the native web view plug-in (WebViewObject): loads and draws nothing. For a URL it reports
// that loading started, then on the next frame that it finished; an empty URL reports an error. While
// shown with a page, a label on a child object holds the URL, so the screen dump shows it.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	Action<string> f_onError;
	Action<string> f_onStarted;
	Action<string> f_onLoaded;
	string f_url = string.Empty;
	bool f_visible;
	bool f_started;
	bool f_loaded;
	bool f_pending;
	UILabel f_label;

	// cb receives messages from page scripts; no page runs here, so it is never called.
	public void Init(Action<string> cb = null, Action<string> err = null, Action<string> started = null, Action<string> ld = null)
	{
		f_onError = err;
		f_onStarted = started;
		f_onLoaded = ld;
		GameObject labelObject = new GameObject("WebViewObject_url");
		labelObject.transform.parent = transform;
		f_label = labelObject.AddComponent(typeof(UILabel)) as UILabel;
		UpdateLabel();
	}

	public void SetMargins(int left, int top, int right, int bottom) {}

	public void SetVisibility(bool visible)
	{
		f_visible = visible;
		UpdateLabel();
	}

	public bool GetVisibility() { return f_visible; }

	public void LoadURL(string url)
	{
		f_url = url ?? string.Empty;
		f_started = false;
		f_loaded = false;
		f_pending = true;
		UpdateLabel();
	}

	// Stand-in only: the URL last given to LoadURL.
	public string url { get { return f_url; } }

	// Answers go out on later frames, never inside the call that asked for them.
	void Update()
	{
		if (!f_pending) return;
		if (f_url.Length == 0)
		{
			f_pending = false;
			if (f_onError != null) f_onError("empty URL");
		}
		else if (!f_started)
		{
			f_started = true;
			if (f_onStarted != null) f_onStarted(f_url);
		}
		else
		{
			f_pending = false;
			f_loaded = true;
			UpdateLabel();
			if (f_onLoaded != null) f_onLoaded(f_url);
		}
	}

	void UpdateLabel()
	{
		if (f_label == null) return;
		f_label.text = f_url;
		f_label.gameObject.SetActive(f_visible && f_loaded);
	}
}
