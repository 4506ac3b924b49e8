// Stand-in for the Google Play billing plugin: a store that answers for an unpaid user. What it lists, what the user owns and what is paid start empty; only a test's own call sets them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId, price;
}

public class GoogleIAB
{
	public static Dictionary<string, string> listedPrices = new Dictionary<string, string> ();
	public static List<string> owned = new List<string> (), paid = new List<string> ();

	public static void init (string publicKey)
	{
		Debug.Log ("GoogleIAB init");
		new GameObject ("GoogleIABManager").AddComponent<GoogleIABManager> ();
	}

	public static void queryInventory (string[] skus)
	{
		Debug.Log ("GoogleIAB queryInventory of " + skus.Length + " products");
		var purchases = new List<GooglePurchase> ();
		var skuInfos = new List<GoogleSkuInfo> ();
		foreach (string sku in skus) {
			if (owned.Contains (sku)) {
				purchases.Add (new GooglePurchase { productId = sku });
			}
			if (listedPrices.ContainsKey (sku)) {
				skuInfos.Add (new GoogleSkuInfo { productId = sku, price = listedPrices [sku] });
			}
		}
		GoogleIABManager.queryInventorySucceededEvent (purchases, skuInfos);
	}

	public static void purchaseProduct (string sku)
	{
		Debug.Log ("GoogleIAB purchaseProduct " + sku);
		if (paid.Remove (sku)) {
			owned.Add (sku);
			GoogleIABManager.purchaseSucceededEvent (new GooglePurchase { productId = sku });
		} else {
			GoogleIABManager.purchaseFailedEvent ("not paid: " + sku, 1);
		}
	}

	public static void consumeProduct (string sku)
	{
		if (owned.Remove (sku)) {
			GoogleIABManager.consumePurchaseSucceededEvent (new GooglePurchase { productId = sku });
		} else {
			GoogleIABManager.consumePurchaseFailedEvent ("not owned: " + sku);
		}
	}
}

public class GoogleIABManager : MonoBehaviour
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

	// Billing answers init on the next frame, once its listeners are in.
	void Update ()
	{
		billingSupportedEvent ();
		GameObject.all.Remove (gameObject);
	}
}
