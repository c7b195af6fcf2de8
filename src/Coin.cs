/*
 * A pickup that slides along x every frame. Enable puts it back at the spot saved by its dummy
 * object, and Diable hides it. When a Player-tagged collider touches it while its sprite is
 * visible, it plays a detached bubble burst and a pick sound, hides itself and posts a coin-picked
 * notification. The StartPosition setter both stores the motion origin and moves the coin there.
 * Enable and Diable both reset the slide direction and the accumulated step.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    private Transform myTR;
    private GameObject dummyGO;

    [Header("Desplazamiento horizontal")]
    public bool hasXDisplacement;
    public bool pingpong;
    public float speedXDisplacement;
    public float maxXDisplacemenet;
    /// <summary>
    /// Current slide direction. Enable and Diable both reset it to startToRight.
    /// </summary>
    private bool movingRight;
    public bool startToRight;
    public AudioClip pickCoinSound;

    private Vector3 startPosition;
    /// <summary>
    /// This is a per-frame step, not a distance from startPosition. It grows by speedXDisplacement
    /// * deltaTime every frame and goes back to 0 at a bound.
    /// </summary>
    private float currentDisplacement;
    
    public ParticleSystem bubblePS;
    public Transform halo;

    private SpriteRenderer spRenderer;

    private Notification OnCoinPicked;

    private void Awake()
    {
        this.myTR = this.GetComponent<Transform>();
        this.spRenderer = this.GetComponent<SpriteRenderer>();
        // The dummy is made a sibling, not a child, so it keeps the original placement while the
        // coin moves. Enable reads its position later.
        this.dummyGO = new GameObject("Dummy-" + base.transform.name);
        this.dummyGO.transform.SetParent(base.transform.parent);
        this.dummyGO.transform.position = base.transform.position;

        
        this.OnCoinPicked = new Notification(NotificationTypes.oncoinpicked);
    }

    private void Update()
    {
        Traslation();
    }

    public void Enable()
    {
        // The pickup detaches the bubbles from the coin, so they are parented back to it here.
        this.bubblePS.transform.SetParent(transform);
        this.bubblePS.enableEmission = true;
        this.halo.gameObject.SetActive(true);
        this.spRenderer.enabled = true;
        this.bubblePS.transform.localPosition = Vector2.zero;

        // Takes x and y from the dummy and keeps the coin's own z.
        StartPosition = new Vector3(this.dummyGO.transform.position.x, this.dummyGO.transform.position.y, this.transform.position.z);
        currentDisplacement = 0;
        movingRight = startToRight;

        this.bubblePS.Clear();
    }

    public void Diable()
    {
        this.halo.gameObject.SetActive(false);
        this.spRenderer.enabled = false;
        currentDisplacement = 0;
        movingRight = startToRight;
    }

    private void Traslation()
    {
        //--Traslacion en x
        if (movingRight)
        {
            // The step keeps accumulating, so movement speeds up. With speed 2 at 0.02 s per
            // frame, the coin moves 0.04, then 0.08, then 0.12.
            currentDisplacement += speedXDisplacement * Time.deltaTime;
            // The bound is checked against the position before this frame's move, so the coin can
            // pass the bound by up to one step.
            if (this.myTR.position.x > startPosition.x + maxXDisplacemenet)
            {
                if (pingpong)
                {
                    movingRight = false;
                    currentDisplacement = 0;
                }
                else
                {
                    this.myTR.position = new Vector3(startPosition.x, this.transform.position.y, base.transform.position.z);
                    currentDisplacement = 0;
                }
            }
            this.myTR.position = new Vector3(this.myTR.position.x + currentDisplacement, this.myTR.position.y, this.myTR.position.z);
        }
        else
        {
            currentDisplacement += speedXDisplacement * Time.deltaTime;
            if (this.myTR.position.x < startPosition.x - maxXDisplacemenet)
            {
                if (this.pingpong)
                {
                    movingRight = true;
                    currentDisplacement = 0;
                }
                else
                {
                    this.myTR.position = new Vector3(startPosition.x, this.transform.position.y, base.transform.position.z);
                    currentDisplacement = 0;
                }
            }
            this.myTR.position = new Vector3(this.myTR.position.x - currentDisplacement, this.myTR.position.y, this.myTR.position.z);
        }
    }
    
	private void OnTriggerEnter2D(Collider2D other)
    {
        // Checking spRenderer.enabled stops a hidden coin from being picked again before Enable is
        // called.
        if (other.tag == "Player" && spRenderer.enabled)
        {
            this.bubblePS.transform.SetParent(null);   //En caso de padre ser el player, al morir el player se mueven con el
            this.bubblePS.Play();
            // Emission is turned off after one particle-system duration, by a method looked up by
            // name.
            Invoke("DisableParticleSystem", this.bubblePS.duration);
            GameDataSingleton.GetInstance.audioManager.Play(pickCoinSound, Vector3.zero, false);
            this.Diable();
            NotificationCenter.defaultCenter.postNotification(OnCoinPicked);
        }
    }

    private void DisableParticleSystem()
    {
        this.bubblePS.enableEmission = false;
    }

    public Vector3 StartPosition
    {
        set
        {
            startPosition = value;
            base.transform.position = value;
        }
    }

}
