/*
 * Notification subclass that carries one bool value alongside its type.
 */
using UnityEngine;

public class BoolNotification : Notification {

	public bool varBool;
	
	public BoolNotification (NotificationTypes type, bool varBool) : base (type) {
		this.varBool = varBool;
	}
}
