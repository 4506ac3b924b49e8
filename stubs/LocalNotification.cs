// Stand-in for the device's local notification scheduler: keeps what is scheduled, by id.
using System.Collections.Generic;
using UnityEngine;

public class LocalNotification
{
	public static Dictionary<int, KeyValuePair<long, string>> scheduled = new Dictionary<int, KeyValuePair<long, string>> ();

	public static void SendNotification (int id, long delaySeconds, string message)
	{
		Debug.Log ("LocalNotification " + id + " in " + delaySeconds + "s: " + message);
		scheduled [id] = new KeyValuePair<long, string> (delaySeconds, message);
	}

	public static void CancelAllNotifications ()
	{
		scheduled.Clear ();
	}
}
