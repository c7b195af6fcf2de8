/*
 * Moves a 2D physics body in response to game notifications, either by physics impulses with
 * speed-proportional friction during gameplay or by a scripted bobbing motion around a start
 * position otherwise. Awake subscribes the handlers, and the notification events then set the two
 * flags that FixedUpdate uses to pick between friction and fake movement. Gameplay starts on the
 * start-level event and ends on player death, and the lose-level event shows the sprite again and
 * stops the body.
 */
using UnityEngine;

public class CharacterControl : MonoBehaviour
{
    public float pushForce;

    public float frictionForce;
    private Rigidbody2D myRB;
    private Transform myTR;

    bool isGameplay;
    bool isInputDone;

    Vector3 startPosition;
    SpriteRenderer sprite;


    [Header("FakeMovement vars")]
    bool movingUp;
    bool movingRight;
    [Range(0.01f, 1.0f)] public float dispYFakeMovement;
    [Range(0.01f, 1.0f)] public float dispXFakeMovement;
    [Range(0.01f, 1.0f)] public float speedYFakeMovement;
    [Range(0.01f, 1.0f)] public float speedXFakeMovement;

    void Awake()
    {
        movingUp = false;
        isGameplay = false;
        isInputDone = false;

        myRB = GetComponent<Rigidbody2D>();
        myTR = GetComponent<Transform>();
        sprite = GetComponent<SpriteRenderer>();

        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(this.ApplyForce), NotificationTypes.oninputdone);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(this.StopMovement), NotificationTypes.oninputfinished);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(this.SetFakeBehaviour), NotificationTypes.onloselevel);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(this.Enable), NotificationTypes.onstartlevel);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(this.Disable), NotificationTypes.onplayerdie);

        // Scaled once per Awake, so an inspector value of 10 becomes 15.
        pushForce = pushForce * 1.5f;
    }

    void FixedUpdate()
    {
        // Until both flags are true, the body keeps bobbing even while it is enabled for gameplay.
        if (isGameplay && isInputDone)
        {
            ApplyFriction();
        }
        else
        {
            FakeMovement();
        }
    }

    public void SetPosition(Vector3 position)
    {
        transform.position = position;
    }

    public void SetStartPosition(Vector3 startPos)
    {
        startPosition = startPos;
    }

    /// <summary>
    /// If either flag is false, the first input-done event only arms isInputDone and applies no
    /// push. Only later events apply an impulse, and only while gameplay is on.
    /// </summary>
    void ApplyForce(Notification note)
    {

        if (isInputDone && isGameplay)
        {
            // Gravity is switched off while pushing, and StopMovement turns it back on.
            myRB.gravityScale = 0;
            // The note must be a Vector3Notification, otherwise inputNote is null and reading
            // varVector3 throws.
            var inputNote = note as Vector3Notification;
            myRB.AddRelativeForce(inputNote.varVector3 * pushForce * Time.deltaTime, ForceMode2D.Impulse);
        }
        else
        {

            isInputDone = true;
        }
    }

    void StopMovement(Notification note)
    {
        myRB.gravityScale = 1;
    }

    void ApplyFriction()
    {
        if (myRB.velocity.magnitude > 0)
        {
            // The drag is opposite to the velocity and grows with speed, so a velocity of (2,0)
            // with frictionForce 5 gives a force of (-10,0) scaled by the frame time.
            myRB.AddRelativeForce(myRB.velocity*-1 * frictionForce * Time.deltaTime);
        }
    }

    void FakeMovement()
    {
        // The direction flips after passing the bound, but this frame still steps the old way.
        // With start y 0 and dispY 0.5, the body turns once y exceeds 0.5.
        if (movingUp)
        {
            if (myTR.position.y > startPosition.y + dispYFakeMovement)
            {
                movingUp = !movingUp;
            }

            myTR.Translate(Vector2.up * Time.deltaTime * speedYFakeMovement);
        }
        else
        {
            if (myTR.position.y < startPosition.y - dispYFakeMovement)
            {
                movingUp = !movingUp;
            }

            myTR.Translate(-Vector2.up * Time.deltaTime * speedYFakeMovement);
        }

        // The horizontal swing uses half of dispX on each side, so its full width is dispX.
        if (movingRight)
        {
            if (myTR.position.x > startPosition.x + (dispXFakeMovement / 2))
            {
                movingRight = !movingRight;
            }

            myTR.Translate(Vector2.right * Time.deltaTime * speedXFakeMovement);
        }
        else
        {
            if (myTR.position.x < startPosition.x - (dispXFakeMovement / 2))
            {
                movingRight = !movingRight;
            }

            myTR.Translate(-Vector2.right * Time.deltaTime * speedXFakeMovement);
        }
    }

    void Enable(Notification note)
    {
        myRB.velocity = Vector2.zero;
        myRB.gravityScale = 0;
        isGameplay = true;
    }

    /// <summary>
    /// Clearing both flags sends FixedUpdate back to fake movement.
    /// </summary>
    void Disable(Notification note)
    {
        isGameplay = false;
        isInputDone = false;
        sprite.enabled = false;

        myRB.gravityScale = 1;

    }

    /// <summary>
    /// Leaves both flags unchanged.
    /// </summary>
    void SetFakeBehaviour(Notification note)
    {
        sprite.enabled = true;

        myRB.velocity = Vector2.zero;
        myRB.gravityScale = 0;
    }
}
