/*
 * Page view that, when it wakes, sets its URL to the service-terms page and its type to
 * ServiceTerm.
 */
namespace Evlelia
{
	public class ServiceTermsPageView : PageView
	{
		public ServiceTermsPageView()
		{
		}


		public override void OnAwake()
		{
			base.OnAwake();

			SetName("ServiceTermsPageView");
			SetURL("http://terms.example/webview/terms/index.html");
			SetType(ViewType.ServiceTerm);
		}
	}
}
