/*
 * Drives the example scene through the console's text actions and checks the State line, saved
 * prefs and printed log. Scene loads the scene once, in its static constructor, with console
 * output sent to a StringWriter, so all tests share one scene, one set of PlayerPrefs and the
 * stubs' static lists, and parallel runs are off. Scene.At first puts money, the locks on trains 2
 * to 6, the store panel and the loaded level into a known state, and Scene.Do empties the log so
 * assertions see only their own actions' output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The example's scene, loaded once, with what it prints kept.
public static class Scene
{
	public static StringWriter log = new StringWriter ();
	public static TrainSelection screen;

	static Scene ()
	{
		// Set before Load, so the output of Awake and Start is kept too.
		Console.SetOut (log);
		TrainSelectionScene.Load ();
		screen = TrainSelectionScene.screen;
	}

	// Takes the actions as the example does, from an empty log, and returns the last state.
	public static string Do (params string[] actions)
	{
		// With no actions nothing runs: no frames pass and null is returned.
		log.GetStringBuilder ().Clear ();
		string state = null;
		foreach (string action in actions) {
			state = TrainSelectionScene.Step (action);
		}
		return state;
	}

	public static int Money { get { return PlayerPrefs.GetInt ("TotalMoney"); } }

	// Shows that train with that money, trains 2 to 6 locked, the store closed and no level asked for.
	public static void At (int train, int money)
	{
		PlayerPrefs.SetInt ("TotalMoney", money);
		for (int i = 2; i <= 6; i++) {
			// 0 locks a train; tests read 1 as owned. Train 1 is left as it is.
			PlayerPrefs.SetInt ("TrainStatus" + i, 0);
		}
		screen.StorePanel.SetActive (false);
		Application.loadedLevelName = null;
		screen.index = train;
		screen.CheckLocks ();
		Do ();
	}
}

public class TrainSelectionTests
{
	TrainSelection screen = Scene.screen;

	[Fact]
	public void BrowsesTheSixTrainsWithPrevAndNextHiddenAtTheEnds ()
	{
		Scene.At (1, 0);
		Assert.False (screen.Prevbtn.activeSelf);
		// Five Nexts reach train 6; the sixth must leave it there.
		Assert.StartsWith ("train 6 | price 12000 | buy shown", Scene.Do ("Next", "Next", "Next", "Next", "Next", "Next"));
		Assert.False (screen.Nextbtn.activeSelf);
		Assert.StartsWith ("train 1 | price hidden | buy hidden", Scene.Do ("Prev", "Prev", "Prev", "Prev", "Prev", "Prev"));
		Assert.True (screen.Nextbtn.activeSelf);
	}

	[Fact]
	public void BuyTrainSpendsEnoughMoneyElseOpensTheStore ()
	{
		Scene.At (3, 5000);
		// 5000 less train 3's price of 3000 leaves 2000, and the train becomes owned.
		Assert.Equal ("train 3 | price hidden | buy hidden | money 2000 | store closed", Scene.Do ("BuyTrain"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TrainStatus3"));
		// Train 4's 5000 is more than the 2000 left, so the store opens and the train stays
		// locked.
		Assert.Equal ("train 4 | price 5000 | buy shown | money 2000 | store open", Scene.Do ("Next", "BuyTrain"));
		Assert.Equal (0, PlayerPrefs.GetInt ("TrainStatus4"));
	}

	[Fact]
	public void ContinueGoesOnWithAnOwnedTrainOnly ()
	{
		Scene.At (2, 0);
		Assert.DoesNotContain ("level", Scene.Do ("Continue"));
		PlayerPrefs.SetInt ("TrainStatus3", 1);
		Assert.EndsWith ("level LevelSelection", Scene.Do ("Next", "Continue"));
		Assert.Equal (3, PlayerPrefs.GetInt ("SelTrain"));
	}

	[Fact]
	public void TappingTheCubeContinuesUnlessTheStoreIsOpen ()
	{
		Scene.At (1, 0);
		// With the store open, the tap at the centre, which hits the cube, must not lead to a
		// level.
		Assert.DoesNotContain ("level", Scene.Do ("SowStore", "tap 400 240"));
		screen.StorePanel.SetActive (false);
		Assert.EndsWith ("level LevelSelection", Scene.Do ("tap 400 240"));
	}

	[Fact]
	public void ShareOwnsTrainTwoAndPostsTheShare ()
	{
		Scene.At (2, 0);
		Scene.Do ("Share");
		Assert.Equal (1, PlayerPrefs.GetInt ("TrainStatus2"));
		Assert.False (screen.ShareToUnlock.activeSelf);
		Assert.Contains ("FB share: Level complete!", Scene.log.ToString ());
	}

	[Fact]
	public void WatchVideoPaysForAFinishedVideoOnly ()
	{
		Scene.At (1, 0);
		Assert.Contains ("money 500", Scene.Do ("WatchVideo"));
		Assert.Contains ("500 Cash added", Scene.log.ToString ());
		// A skipped video, then one not ready, must leave the 500 as it was.
		Advertisement.result = ShowResult.Skipped;
		Scene.Do ("WatchVideo");
		Advertisement.result = ShowResult.Finished;
		Assert.Equal (500, Scene.Money);
		Advertisement.ready = false;
		Scene.Do ("WatchVideo");
		Advertisement.ready = true;
		Assert.Equal (500, Scene.Money);
		Assert.Contains ("Video is getting ready", Scene.log.ToString ());
	}

	[Fact]
	public void BackAsksForTheMenuAndThePopupCloses ()
	{
		Scene.At (1, 0);
		Assert.EndsWith ("level Menu", Scene.Do ("BackBtn"));
		screen.UnlcokTrainsPopup.SetActive (true);
		Scene.Do ("CloseTrainsUnlockPop");
		Assert.False (screen.UnlcokTrainsPopup.activeSelf);
	}
}

public class InAppPurchaseTests
{
	string[] skus = InAppPurchaseManager.allSkus;

	[Fact]
	public void APaidCashPackIsConsumedIntoTheMoney ()
	{
		Scene.At (1, 100);
		GoogleIAB.paid.Add (skus [7]);
		GoogleIAB.purchaseProduct (skus [7]);
		// The paid cash pack at skus[7] must add 200000, so 100 becomes 200100, and consuming it
		// empties owned.
		Assert.Equal (200100, Scene.Money);
		Assert.Empty (GoogleIAB.owned);
	}

	[Fact]
	public void AnOwnedUnlockAllTrainsIsConsumedAndThePricesSaved ()
	{
		Scene.At (1, 0);
		GoogleIAB.owned.Add (skus [2]);
		// skus[2], already owned, comes back from the inventory query as a purchase; skus[3]'s
		// listed price must be saved under its own key.
		GoogleIAB.listedPrices [skus [3]] = "$0.99";
		Scene.Do ("BuyAllTrains");
		GoogleIAB.listedPrices.Clear ();
		Assert.All (new[] { 2, 3, 4, 5, 6 }, i => Assert.Equal (1, PlayerPrefs.GetInt ("TrainStatus" + i)));
		Assert.Equal (20, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.Equal ("$0.99", PlayerPrefs.GetString (skus [3]));
		Assert.Empty (GoogleIAB.owned);
	}

	[Fact]
	public void AnUnpaidPurchaseAddsNothing ()
	{
		Scene.At (1, 100);
		// Nothing is in paid, so the billing stub answers with purchaseFailedEvent.
		Scene.Do ("BuyAllTrains");
		Assert.Contains ("purchaseFailedEvent", Scene.log.ToString ());
		Assert.Equal (100, Scene.Money);
		Assert.Equal (0, PlayerPrefs.GetInt ("TrainStatus6"));
	}
}

public class PushNotificatorTests
{
	[Fact]
	public void PushedCoinsAndTrainsAreAdded ()
	{
		Scene.At (1, 100);
		// One character per train; "push train 3" must set the character at index 3, so 1000000000
		// becomes 1001000000.
		PlayerPrefs.SetString (GlobalVariables.sTrainsUnlockedString, "1000000000");
		Assert.Contains ("money 400", Scene.Do ("push coins 300", "Next"));
		Assert.Contains ("300 Coins added", Scene.log.ToString ());
		Scene.Do ("push train 3");
		Assert.Equal ("1001000000", PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString));
	}

	[Fact]
	public void APushWithNoDataOrWithTheGameInFrontChangesNothing ()
	{
		Scene.At (1, 100);
		Scene.Do ("push");
		OneSignal.Receive ("push", new Dictionary<string, object> { { "coins", "300" } }, true);
		Assert.Equal (100, Scene.Money);
	}

	[Fact]
	public void TheTesterEventTagsTheDevice ()
	{
		// Touches Scene so the scene is loaded before the static event is raised.
		Scene.Do ();
		GameConfigs2015.TellTester (true);
		Assert.Equal ("1", OneSignal.tags ["testertimuz"]);
		GameConfigs2015.TellTester (false);
		Assert.Equal ("0", OneSignal.tags ["testertimuz"]);
	}

	[Fact]
	public void LocalNotificationsAreClearedThenFiveScheduledThreeDaysApart ()
	{
		Scene.Do ();
		LocalNotification.SendNotification (99, 1, "old");
		PushNotificator.ShowLocalNotification (0);
		// 86400 s to a day: five notifications at 3 to 15 days, and the old 1 s one, which would
		// be day 0, must be gone.
		Assert.Equal (new long[] { 3, 6, 9, 12, 15 }, LocalNotification.scheduled.Values.Select (v => v.Key / 86400).OrderBy (d => d));
	}
}
