// Stand-in for the NicoNico live streaming plug-in: opens no view, never streams and raises no event.
using System;
using System.Collections.Generic;

public class NicoNico
{
	public class PreviewCamera
	{
		public float PreviewWidth;
		public float PreviewHeight;
	}

	static readonly NicoNico f_shared = new NicoNico();
	public static NicoNico SharedInstance { get { return f_shared; } }

	public event Action WillOpenChildView;
	public event Action ClosedChildView;
	public event Action<NicoNicoPublisher> ReadyForPublishing;
	public event Action StartedPublishing;
	public event Action StoppedPublishing;
	public event Action PausedPublishing;

	public PreviewCamera Camera { get; } = new PreviewCamera();
	public NicoNicoPublisher Publisher { get; } = new NicoNicoPublisher();

	public void ShowPortalView(List<string> ids, string title, string description, List<string> tags) {}
	public void ShowPublishMenu() {}
}
