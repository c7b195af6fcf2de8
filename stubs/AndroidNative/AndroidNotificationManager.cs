// Stand-in for the Android Native plug-in: AndroidNotificationManager, local notifications. Printed when scheduled.
using System.Collections.Generic;
using UnityEngine;

public class AndroidNotificationManager
{
	private static AndroidNotificationManager _instance;

	// Ids of the notifications scheduled and not cancelled.
	public List<int> scheduled = new List<int>();
	private int lastId = 0;

	static AndroidNotificationManager()
	{
		Host.Resetting += () => _instance = null;
	}

	public static AndroidNotificationManager instance {
		get {
			if(_instance == null) {
				_instance = new AndroidNotificationManager();
			}
			return _instance;
		}
	}

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		lastId++;
		scheduled.Add(lastId);
		Host.Print("[notification] in " + seconds + " s: " + title + ": " + message);
		return lastId;
	}

	public void CancelAllLocalNotifications()
	{
		scheduled.Clear();
	}
}
