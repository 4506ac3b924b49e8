// Stand-in for the OneSignal push SDK and its push service: keeps the handler and the device's tags, and hands a push that arrives to the handler.
using System.Collections.Generic;

public class OneSignal
{
	public delegate void NotificationReceived (string message, Dictionary<string, object> additionalData, bool isActive);

	public static Dictionary<string, string> tags = new Dictionary<string, string> ();
	static NotificationReceived handler;

	public static void Init (string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate)
	{
		handler = inNotificationDelegate;
	}

	public static void EnableVibrate (bool enable)
	{
	}

	public static void EnableInAppAlertNotification (bool enable)
	{
	}

	public static void SendTag (string tagName, string tagValue)
	{
		tags [tagName] = tagValue;
	}

	public static void Receive (string message, Dictionary<string, object> additionalData, bool isActive)
	{
		handler (message, additionalData, isActive);
	}
}
