// Stand-in for the Adfurikun banner and interstitial ad utility: shows nothing; an interstitial reports at once that it was not displayed.
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public void showBannerAd(int index) {}
	public void hideBannerAd(int index) {}

	public void showIntersAd(GameObject target, int index)
	{
		if (target != null) target.SendMessage("AdfurikunIntersAdNotDisplayed", index, SendMessageOptions.DontRequireReceiver);
	}
}
