/*
 * Sets up OneSignal push notifications, applies rewards carried in tapped pushes, and schedules
 * local reminder notifications. Start registers HandleNotification as the push callback and links
 * the tester tag to GameConfigs2015.TesterEventIm. Rewards are written straight to PlayerPrefs:
 * coins are added to a stored total, and a train is unlocked by changing one character in a stored
 * flag string. Local reminders use random texts and take their ids from a counter kept in
 * PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PushNotificator : MonoBehaviour
{
	public static string PushTag = string.Empty;

	/// <summary>
	/// Reloaded from the wklyNotificationID pref before each use whenever that key exists.
	/// </summary>
	static int wklyNotificationID = 0;

	private string notificationText = "Pushwoosh is not initialized";

	private static OneSignal.NotificationReceived cd;

	void Start()
	{

		OneSignal.Init ("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
		OneSignal.EnableVibrate (false);
		OneSignal.EnableInAppAlertNotification (false);
		GameConfigs2015.TesterEventIm += tagTester;
	}


	private void tagTester(bool isTester)
	{
		// The tag is overwritten on every event, so it matches the most recent tester status.
		if (isTester) {
			Debug.Log ("I'm tester..");
			setPushTag ("testertimuz", "1"); 
		} else {
			Debug.Log ("I'm Not tester..");
			setPushTag ("testertimuz", "0"); 
		}
	}




	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
	{
		print("GameControllerExample:HandleNotification:message" + message);


		// Rewards apply only when data is present and isActive is false; in every other case the
		// push is only logged.
		if (additionalData != null && !isActive) {
			if (additionalData.ContainsKey ("coins")) {
				// int.Parse throws on a non-numeric value, which ends the handler before the coins
				// are saved.
				int coinsCount = int.Parse (additionalData ["coins"].ToString ());
				int coinsInDevice = PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable);
				coinsInDevice = coinsInDevice + coinsCount;
				PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, coinsInDevice);
				gameConfigs.mee.jarToast (additionalData ["coins"].ToString () + " Coins added successfully..");
			}

			if (additionalData.ContainsKey ("train")) {

				int trainNumber = int.Parse (additionalData ["train"].ToString ());
				String savedTrainsSerial = PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString, "1000000000");
				// Replaces the character at trainNumber with '1'; for example, the default
				// "1000000000" with train 3 becomes "1001000000". trainNumber must be below the
				// string length, or Remove throws.
				String totalTrainsSerial = savedTrainsSerial.Remove (trainNumber, 1);
				String unlockedTrainsSerial = totalTrainsSerial.Insert (trainNumber, "1");
				PlayerPrefs.SetString (GlobalVariables.sTrainsUnlockedString, unlockedTrainsSerial);
				Debug.Log ("trains push data " + unlockedTrainsSerial);
			}}	
		else {
			Debug.Log ("Push Opened=additiondataw=" + additionalData + " isActive=" + isActive);	

		}
	}

	public static void setPushTag(string key,string value)
	{
		OneSignal.SendTag (key, value);
	}
	static string localNotifText = "Lives full - Come back to Pastry Mania..!";
	static string[] localNotifList = { "Yummy, Tasty, Delicious Pastries awaits you!", "Come back to Pastry Mania and play the next level!", "We miss you @ Pastry Mania", "Get ready to conquer Pastry World! Play Now!" };

	public static void ShowLocalNotification(int seconds) {
		// Cancels every pending local notification first, then schedules five at 3-day steps: i
		// from 1 to 5 gives delays from 259200 to 1296000 seconds.
		ClearLocalNotifications ();
		for (int i = 1; i < 6; i++) {
			ShowWeeklyNotification (i * 3 * 24 * 60 * 60);
		}
	}

	public static void ClearLocalNotifications() {
		LocalNotification.CancelAllNotifications ();
	}

	public static void ShowWeeklyNotification(int seconds) {

		// With int bounds, Range excludes the maximum, so rnd is always a valid index into
		// localNotifList.
		int rnd = UnityEngine.Random.Range (0, localNotifList.Length);
		Debug.Log ("----wklyNotification rnd::" + rnd);
		if (PlayerPrefs.HasKey ("wklyNotificationID")) {
			wklyNotificationID = PlayerPrefs.GetInt ("wklyNotificationID");
		}
		LocalNotification.SendNotification (wklyNotificationID, seconds, localNotifList [rnd]);
		// Saving id+1 gives the next notification a new id, and the counter carries over across
		// restarts.
		PlayerPrefs.SetInt ("wklyNotificationID", wklyNotificationID + 1);
	}
}
