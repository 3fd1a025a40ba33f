/*
 * Same setup as the first official-site page, but the second view type selects a different header
 * image.
 */
namespace Evlelia
{
	public class OfficialSite2PageView : PageView
	{
		public OfficialSite2PageView()
		{
		}
		
		public override void OnAwake()
		{
			// ページを表示する
			base.OnAwake();
            SetName("OfficialSite2PageView");
			SetURL("http://www.evlelia.example");
			SetType(ViewType.Official2);
		}
	}
}
