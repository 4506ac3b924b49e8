using System;
using System.Collections.Generic;
using UnityEngine;

public class PushNotificator : MonoBehaviour
{
	public static string PushTag = string.Empty;

	static int wklyNotificationID = 0;

	private string notificationText = "Pushwoosh is not initialized";

	private static OneSignal.NotificationReceived cd;

	void Start()
	{

		OneSignal.Init ("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
		OneSignal.EnableVibrate (false);
		OneSignal.EnableInAppAlertNotification (false);
		GameConfigs2015.TesterEventIm += imtester;
	}


	private void imtester(bool iam)
	{
		if (iam) {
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


		if (additionalData != null && !isActive) {
			if (additionalData.ContainsKey ("coins")) {
				int coinscount = int.Parse (additionalData ["coins"].ToString ());
				int coinsinDevice = PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable);
				coinsinDevice = coinsinDevice + coinscount;
				PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, coinsinDevice);
				gameConfigs.mee.jarToast (additionalData ["coins"].ToString () + " Coins added successfully..");
			}

			if (additionalData.ContainsKey ("train")) {

				int traincount = int.Parse (additionalData ["train"].ToString ());
				String totalTrainsSerial1 = PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString, "1000000000");
				String totalTrainsSerial = totalTrainsSerial1.Remove (traincount, 1);
				String finallls = totalTrainsSerial.Insert (traincount, "1");
				PlayerPrefs.SetString (GlobalVariables.sTrainsUnlockedString, finallls);
				string str = PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString);
				Debug.Log ("trains push data " + str);
			}}	
		else {
			Debug.Log ("Push Opened=additiondataw=" + additionalData + " isActive=" + isActive);	

		}
	}

	public static void setPushTag(string keyyy,string valuee)
	{
		OneSignal.SendTag (keyyy, valuee);
	}
	static string localNotifText = "Lives full - Come back to Pastry Mania..!";
	static string[] localNotifList = { "Yummy, Tasty, Delicious Pastries awaits you!", "Come back to Pastry Mania and play the next level!", "We miss you @ Pastry Mania", "Get ready to conquer Pastry World! Play Now!" };

	public static void ShowLocalNotification(int seconds) {
		ClearLocalNotifications ();
		for (int i = 1; i < 6; i++) {
			ShowwklylNotification (i * 3 * 24 * 60 * 60);
		}
	}

	public static void ClearLocalNotifications() {
		LocalNotification.CancelAllNotifications ();
	}

	public static void ShowwklylNotification(int seconds) {

		int rnd = UnityEngine.Random.Range (0, localNotifList.Length);
		Debug.Log ("----wklyNotification rnd::" + rnd);
		if (PlayerPrefs.HasKey ("wklyNotificationID")) {
			wklyNotificationID = PlayerPrefs.GetInt ("wklyNotificationID");
		}
		LocalNotification.SendNotification (wklyNotificationID, seconds, localNotifList [rnd]);
		PlayerPrefs.SetInt ("wklyNotificationID", wklyNotificationID + 1);
	}
}
