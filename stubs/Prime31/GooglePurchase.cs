// Stand-in for Prime31's Google IAB purchase record.
public class GooglePurchase
{
	public enum GooglePurchaseState { Purchased, Canceled, Refunded }

	public string productId;
	public string purchaseToken;
	public string signature;
	public string originalJson;
	public GooglePurchaseState purchaseState;
}
