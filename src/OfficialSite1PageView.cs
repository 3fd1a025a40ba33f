/*
 * Configures the base page view with a fixed address and the first official-site view type.
 */
namespace Evlelia
{
	public class OfficialSite1PageView : PageView
	{
		public OfficialSite1PageView()
		{
		}
		
		public override void OnAwake()
		{
			// ページを表示する
			base.OnAwake();
            SetName("OfficialSite1PageView");
			SetURL("http://www.evlelia.example");
			SetType(ViewType.Official1);
		}
	}
}
