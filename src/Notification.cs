using UnityEngine;

/// <summary>
/// Base of every notification posted through the NotificationCenter; carries its type.
/// </summary>
public class Notification {

	public NotificationTypes type;
	
	public Notification (NotificationTypes type) {
		this.type = type;
	}
}
