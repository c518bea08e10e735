// Stand-in for the phone's local-notification plugin (NotificationManager). It schedules nothing on
// a device: it keeps the scheduled notifications and prints what the phone would do.
using System.Collections.Generic;
using UnityEngine;

public static class NotificationManager
{
	/// <summary>Notifications scheduled and not cancelled yet, in the order they were made.</summary>
	public static List<(int seconds, int id)> m_Scheduled = new List<(int seconds, int id)>();

	public static void CreateNotification(int secondsFromNow, int id)
	{
		m_Scheduled.Add((secondsFromNow, id));
		Player.Print("notification " + id + " in " + secondsFromNow + " s");
	}

	public static void CancelAllLocalNotification()
	{
		Player.Print("notifications cancelled: " + m_Scheduled.Count);
		m_Scheduled.Clear();
	}
}
