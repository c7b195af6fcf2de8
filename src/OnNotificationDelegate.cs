/// <summary>
/// A listener of the NotificationCenter.
/// </summary>
public delegate void OnNotificationDelegate (Notification note);
