// Stand-in for the NicoNico plug-in's publisher: keeps the layout it is given and never publishes.
using UnityEngine;

public class NicoNicoPublisher
{
	public class VideoCompositionLayout
	{
		public enum Pattern { BODY_FILL }

		public VideoCompositionLayout(Pattern pattern, Texture2D texture, bool flag0, bool flag1) {}
	}

	public VideoCompositionLayout PublishVideoCompositionLayout { get; set; }

	public void StartPublishing() {}
}
