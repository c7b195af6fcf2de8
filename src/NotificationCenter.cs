using System.Collections.Generic;

/// <summary>
/// Delivers each posted notification to the listeners of its type, in the order they were added.
/// </summary>
public class NotificationCenter {

	public static NotificationCenter defaultCenter = new NotificationCenter();

	private Dictionary<NotificationTypes, List<OnNotificationDelegate>> listeners = new Dictionary<NotificationTypes, List<OnNotificationDelegate>>();

	public void addListener (OnNotificationDelegate listener, NotificationTypes type) {
		if (!listeners.ContainsKey(type)) {
			listeners[type] = new List<OnNotificationDelegate>();
		}
		listeners[type].Add(listener);
	}

	public void removeListener (OnNotificationDelegate listener, NotificationTypes type) {
		if (listeners.ContainsKey(type)) {
			listeners[type].Remove(listener);
		}
	}

	/// <summary>
	/// Calls the listeners registered when the post began; one added or removed meanwhile does not
	/// change this post.
	/// </summary>
	public void postNotification (Notification note) {
		if (!listeners.ContainsKey(note.type)) {
			return;
		}
		foreach (OnNotificationDelegate listener in listeners[note.type].ToArray()) {
			listener(note);
		}
	}
}
