// Stand-in for the OneSignal push SDK: keeps the notification handler so the host can deliver a notification.
using System.Collections.Generic;
using UnityEngine;

public class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	public static NotificationReceived notificationDelegate;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived handler)
	{
		notificationDelegate = handler;
		Engine.Print("push init: " + appId + ", " + googleProjectNumber);
	}
}
