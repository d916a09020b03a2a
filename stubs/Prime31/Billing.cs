// Stand-in for Prime31's Google Play billing plug-in (a billing service): the store answers
// unpaid, in the next frame. Each event is raised by the public method named after it, which is
// how the store answers; only a test calls the success ones itself.
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId, price;
}

public static class GoogleIAB
{
	/// <summary>
	/// Always answers billingSupported, whatever key is passed, where the real plug-in asks Google
	/// Play and can raise billingNotSupported.
	/// </summary>
	public static void init (string publicKey) { Engine.answers.Add (GoogleIABManager.billingSupported); }

	public static void queryInventory (string[] skus)
	{
		Debug.Log ("Billing: inventory asked, nothing owned");
		// Ignores the skus asked for and reports nothing owned and no prices, where Google Play
		// returns the account's purchases and product details.
		Engine.answers.Add (() => GoogleIABManager.queryInventorySucceeded (new List<GooglePurchase> (), new List<GoogleSkuInfo> ()));
	}

	public static void purchaseProduct (string sku) { Engine.answers.Add (() => GoogleIABManager.purchaseFailed ("Billing: " + sku + " not paid", 1)); }

	public static void consumeProduct (string sku) { Engine.answers.Add (() => GoogleIABManager.consumePurchaseFailed ("Billing: " + sku + " is not owned")); }
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	public static void billingSupported () { billingSupportedEvent?.Invoke (); }
	public static void purchaseSucceeded (GooglePurchase purchase) { purchaseSucceededEvent?.Invoke (purchase); }
	public static void purchaseFailed (string error, int response) { purchaseFailedEvent?.Invoke (error, response); }
	public static void queryInventorySucceeded (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { queryInventorySucceededEvent?.Invoke (purchases, skus); }
	public static void consumePurchaseSucceeded (GooglePurchase purchase) { consumePurchaseSucceededEvent?.Invoke (purchase); }
	public static void consumePurchaseFailed (string error) { consumePurchaseFailedEvent?.Invoke (error); }

	internal static void Reset ()
	{
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		consumePurchaseSucceededEvent = null;
		consumePurchaseFailedEvent = null;
	}
}
