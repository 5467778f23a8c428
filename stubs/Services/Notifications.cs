// Stand-in for the Android local notifications plug-in: scheduled reminders are kept with their
// delays and logged; nothing is shown.
using System.Collections.Generic;
using UnityEngine;

public class AndroidNotificationManager
{
	public static AndroidNotificationManager instance = new AndroidNotificationManager();
	public List<(string title, string message, int seconds)> Scheduled = new List<(string, string, int)>();

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		Scheduled.Add((title, message, seconds));
		Debug.Log("[Notifications stand-in] In " + seconds + " s: " + title + " - " + message);
		return Scheduled.Count;
	}

	public void CancelAllLocalNotifications()
	{
		Scheduled.Clear();
		Debug.Log("[Notifications stand-in] All reminders cancelled.");
	}
}
