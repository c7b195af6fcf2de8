/*
 * Posts a player-die notification when an Enemy-tagged collider enters this trigger. It also
 * listens for that same notification to switch itself off, so further hits are ignored until an
 * input-done notification turns it back on.
 */
using UnityEngine;

public class DeadTrigger : MonoBehaviour
{
    protected Notification OnPlayerDie;
    public bool isActive;

    private void Awake()
    {
        OnPlayerDie = new Notification(NotificationTypes.onplayerdie);
        NotificationCenter.defaultCenter.addListener(EnableTrigger, NotificationTypes.oninputdone);
        NotificationCenter.defaultCenter.addListener(DisableTrigger, NotificationTypes.onplayerdie);
        this.isActive = true;
    }

	private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy" && this.isActive)
        {
            NotificationCenter.defaultCenter.postNotification(OnPlayerDie);
        }
    }

    private void EnableTrigger(Notification note)
    {
        this.isActive = true;
    }

    private void DisableTrigger(Notification note)
    {
        this.isActive = false;
    }
}
