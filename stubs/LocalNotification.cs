// Stand-in of the device's local notifications plugin (not the plugin itself): nothing reaches a
// device; the scheduled notifications are kept where they can be read.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	public class Scheduled
	{
		public long delay, timeout;
		public string title, message;
	}

	public static readonly Dictionary<int, Scheduled> scheduled = new Dictionary<int, Scheduled> ();

	public static void CancelNotification (int id)
	{
		scheduled.Remove (id);
	}

	// First after delay seconds, then every timeout seconds.
	public static void SendRepeatingNotification (int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		scheduled [id] = new Scheduled { delay = delay, timeout = timeout, title = title, message = message };
	}
}
