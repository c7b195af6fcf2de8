/*
 * Notification subclass that carries one int value alongside its type.
 */
using UnityEngine;

public class IntNotification : Notification {

	public int varInt;
	
	public IntNotification (NotificationTypes type, int varInt) : base (type) {
		this.varInt = varInt;
	}
}
