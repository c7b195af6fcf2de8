using UnityEngine;

/// <summary>
/// Notification carrying one string, set at construction and read by listeners.
/// </summary>
public class StringNotification : Notification {

	public string varString;
	
	public StringNotification (NotificationTypes type, string varString) : base (type) {
		this.varString = varString;
	}
}
