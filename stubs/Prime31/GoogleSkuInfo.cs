// Stand-in for Prime31's Google IAB product details.
public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string price;
}
