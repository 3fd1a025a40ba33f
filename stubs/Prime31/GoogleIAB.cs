// Stand-in for Prime31's Google IAB plug-in: billing answers unpaid; every answer is raised synchronously inside the call.
using System.Collections.Generic;

public static class GoogleIAB
{
	static readonly List<GooglePurchase> f_inventory = new List<GooglePurchase>();
	static readonly List<GooglePurchase> f_armed = new List<GooglePurchase>();

	public static void init(string publicKey) { GoogleIABManager.RaiseBillingSupported(); }
	public static void enableLogging(bool enabled) {}
	public static void setAutoVerifySignatures(bool verify) {}
	public static void unbindService() {}

	// The inventory holds only purchases bought after a test armed them; the SKUs asked for are priced "0".
	public static void queryInventory(string[] skus)
	{
		var infos = new List<GoogleSkuInfo>();
		foreach (var sku in skus ?? new string[0])
			infos.Add(new GoogleSkuInfo { productId = sku, title = sku, price = "0" });
		GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(f_inventory), infos);
	}

	// Fails (1, cancelled) unless a test armed a purchase of this SKU; a SKU still held fails with 7 (already owned).
	public static void purchaseProduct(string sku)
	{
		if (Find(f_inventory, sku) != null) { GoogleIABManager.RaisePurchaseFailed("Item already owned", 7); return; }
		var purchase = Find(f_armed, sku);
		if (purchase == null) { GoogleIABManager.RaisePurchaseFailed("User canceled", 1); return; }
		f_armed.Remove(purchase);
		f_inventory.Add(purchase);
		GoogleIABManager.RaisePurchaseSucceeded(purchase);
	}

	public static void consumeProduct(string sku)
	{
		var purchase = Find(f_inventory, sku);
		if (purchase == null) { GoogleIABManager.RaiseConsumePurchaseFailed("Item not owned: " + sku); return; }
		f_inventory.Remove(purchase);
		GoogleIABManager.RaiseConsumePurchaseSucceeded(purchase);
	}

	public static void consumeProducts(string[] skus)
	{
		foreach (var sku in skus) consumeProduct(sku);
	}

	// Stand-in only: the next purchaseProduct of this purchase's productId succeeds once with it.
	public static void TestAddPurchase(GooglePurchase purchase) { f_armed.Add(purchase); }

	// Stand-in only: forgets armed purchases and empties the inventory.
	public static void TestReset() { f_armed.Clear(); f_inventory.Clear(); }

	static GooglePurchase Find(List<GooglePurchase> list, string sku)
	{
		return list.Find(p => p.productId == sku);
	}
}
