/*
 * Turns the first touch into notifications every frame. While touch 0 is beginning, moving or
 * held, it posts input-done carrying Vector2.up. When the touch ends it posts input-finished
 * carrying zero. Both notification objects are created once in Awake and reused, and only their
 * vector changes before each post.
 */
using UnityEngine;

public class InputController : MonoBehaviour
{
    protected Vector3Notification OnInputDone;
    protected Vector3Notification OnInputFinished;
    protected Vector3 vector3NotInfo;

    public Camera gamePlayCamera;
    public  Vector2 vectorDir;

    private void Awake()
    {

        OnInputDone = new Vector3Notification(NotificationTypes.oninputdone, vector3NotInfo);
        OnInputFinished = new Vector3Notification(NotificationTypes.oninputfinished, vector3NotInfo);
    }

    private void Update()
    {
        if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary))
        {
            vectorDir = Vector2.up;
            OnInputDone.varVector3 = vectorDir;
            NotificationCenter.defaultCenter.postNotification(OnInputDone);
        }
        else if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            OnInputFinished.varVector3 = Vector3.zero;
            NotificationCenter.defaultCenter.postNotification(OnInputFinished);
        }
    }
}
