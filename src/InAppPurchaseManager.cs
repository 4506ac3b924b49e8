/*
 * Connects the game to Google Play in-app billing and turns completed purchases into saved game
 * rewards. Start initializes billing, attaches handlers to the manager's static events, and five
 * seconds later queries inventory for every SKU in allSkus. The inventory result caches product
 * info and prices and consumes each owned purchase, and each successful consume grants its reward
 * through consumePurchaseSucceededEvent. Rewards are chosen by matching the product id against
 * positions in allSkus, so reordering that array changes what a purchase grants. All progress is
 * stored in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public class InAppPurchaseManager : MonoBehaviour
{
	/// <summary>
	/// Set by each successful inventory query; it stays null until the first one arrives.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;

	void Start()
	{
		string[] array = { "1", "2", "3" };
		PlayerPrefsX.SetStringArray(pricesArrayKey, array);

		string key = "your public key from the Android developer portal here";

		key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

		GoogleIAB.init(key);

		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		// Invoke finds the method by its name string, so renaming initQueryInventory without
		// updating this string silently stops the first inventory query.
		Invoke("initQueryInventory", 5f);
	}


	void initQueryInventory()
	{
		GoogleIAB.queryInventory(allSkus);
	}

	public static string pricesArrayKey = "pricesArrayKey";
	public static List<string> prices = new List<string>();
	/// <summary>
	/// Order matters: both purchase handlers pick the reward by index into this array, and every
	/// inventory query sends exactly these ids.
	/// </summary>
	public static string[] allSkus = new string[]{
		"com.freegames.indianbullettrainsimulator.noads",
		"com.freegames.indianbullettrainsimulator.unlockalllevels",
		"com.freegames.indianbullettrainsimulator.unlockalltrains",
		"com.freegames.indianbullettrainsimulator.25kcash",
		"com.freegames.indianbullettrainsimulator.50kcash",
		"com.freegames.indianbullettrainsimulator.100kcash",
		"com.freegames.indianbullettrainsimulator.150kcash",
		"com.freegames.indianbullettrainsimulator.200kcash",
		"com.freegames.indianbullettrainsimulator.500kcash"
	};


	private void billingSupportedEvent()
	{
		Debug.Log("Iaplog billingSupportedEvent");
	}


	private void billingNotSupportedEvent(string error)
	{
		Debug.Log("Iaplog billingNotSupportedEvent: " + error);
	}

	private void purchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("Iaplog purchased Item=" + purchase.productId);
		// Ids at indices 0 to 6 are rewarded here and are not consumed; any other id, such as
		// indices 7 and 8, goes to consumeProduct, and its reward comes later from
		// consumePurchaseSucceededEvent.
		if (purchase.productId == allSkus [0]) {
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
		} else if (purchase.productId == allSkus [1]) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 20);
		}
		else if (purchase.productId == allSkus [2]) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 50);
		}
		else if (purchase.productId == allSkus [3]) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 100);
		}
		else if(purchase.productId == allSkus [4])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 300);
		}
		else if(purchase.productId == allSkus [5])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 500);
		}
			else if(purchase.productId == allSkus [6])
		{
			// Sets Player1 through Player12 to 1, since i runs from 0 to 11 and i+1 forms the key
			// suffix.
			for(int i =0 ; i < 12 ; i ++)
			{
				string str="Player"+(i+1).ToString();
				PlayerPrefs.SetInt(str,1);
			}
		}
		else
		{
			GoogleIAB.consumeProduct(purchase.productId);

		}
	}


	private void purchaseFailedEvent(string error, int response)
	{
		Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
		// Querying again lets queryInventorySucceededEvent consume any purchase that is still
		// owned.
		GoogleIAB.queryInventory (allSkus);
	}


	private void queryInventoryFailedEvent(string error)
	{
	}

	private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		// The whole list is replaced on each successful query.
		storeProducts = skus;
		//Consume all FAILED OR AVAILABLE PRODUCTS AGAIN

		foreach (GooglePurchase gp in purchases) {
			Debug.Log ("Iaplog found owned Item Warning..###" + gp.productId);
			// Consuming triggers the consume-success handler, which grants the item's reward, so a
			// purchase still owned from an earlier session is rewarded on this run.
			GoogleIAB.consumeProduct (gp.productId);
		}

		//Save Product prices in PREFS
		foreach (GoogleSkuInfo sku in skus) {
			// Each price is stored with its product id as the key, so a price can be looked up
			// later by SKU string.
			PlayerPrefs.SetString(sku.productId, sku.price);
			Debug.Log ("-- Found items prices "+PlayerPrefs.GetString(sku.productId) + " "+ sku.productId);
		}
	}

	private void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
		if (purchase.productId == allSkus [0]) {
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
		} else if (purchase.productId == allSkus [1]) {
			PlayerPrefs.SetInt ("LevelsUnlocked", 20);
		} else if (purchase.productId == allSkus [2]) {
			// Marks TrainStatus2 through TrainStatus6 as 1; TrainStatus1 is left as it is.
			for (int i = 2; i <= 6; i++) {
				PlayerPrefs.SetInt ("TrainStatus" + i, 1);
			}
			PlayerPrefs.SetInt ("LevelsUnlocked", 20);
		} else if (purchase.productId == allSkus [3]) {
			// Cash packs add to TotalMoney: 25000, 50000, 100000, 150000, 200000 and 500000 for
			// indices 3 to 8 in turn.
			PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + 25000);

		} else if (purchase.productId == allSkus [4]) {
			PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + 50000);

		} else if (purchase.productId == allSkus [5]) {
			PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + 100000);
		} else if (purchase.productId == allSkus [6]) {
			PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + 150000);
		} else if (purchase.productId == allSkus [7]) {
			PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + 200000);

		} else if (purchase.productId == allSkus [8]) {
			PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + 500000);

		} 
		else
		{
			GoogleIAB.consumeProduct(purchase.productId);

		}	
	}

	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
}
