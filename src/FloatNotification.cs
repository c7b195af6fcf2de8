/*
 * Notification subclass that carries one float value alongside its type.
 */
using UnityEngine;

public class FloatNotification : Notification {
	
	public float varFloat;
	
	public FloatNotification (NotificationTypes type, float varFloat) : base (type) {
		this.varFloat = varFloat;
	}
}
