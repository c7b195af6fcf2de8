using UnityEngine;

/// <summary>
/// Notification carrying one Vector3, set at construction and read by listeners.
/// </summary>
public class Vector3Notification : Notification {

	public Vector3 varVector3;
	
	public Vector3Notification (NotificationTypes type, Vector3 varVector3) : base (type) {
		this.varVector3 = varVector3;
	}
}
