/*
 * A hazard that, while active, spins around z and/or slides along x every frame. Enable puts it
 * back at the placement held by a dummy sibling created in Awake, activates the GameObject and
 * resets the slide state. Disable deactivates it. At a bound the slide either reverses or, without
 * pingpong, snaps back to the start x.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private Transform myTR;
    private GameObject dummyGO;
    /// <summary>
    /// Update does nothing unless this flag is set. Enable sets it and Disable clears it, alongside
    /// the GameObject's active state.
    /// </summary>
    private bool isActive;

    [Header("Rotacion")]
    public float rotationSpeed;
    public bool hasRotation;
    public bool clockWise;

    [Header("Desplazamiento horizontal")]
    public bool hasXDisplacement;       //Colocar en true
    public bool pingpong;
    public float speedXDisplacement;
    public float maxXDisplacemenet;
    private bool movingRight;
    public bool startToRight;

    /// <summary>
    /// Written through StartPosition, which also moves the transform. Traslate reads it to place
    /// the bounds.
    /// </summary>
    public Vector3 startPosition;
    private float currentDisplacement;

    private void Awake()
    {
        this.myTR = this.GetComponent<Transform>();
        this.dummyGO = new GameObject("Dummy-" + base.transform.name);
        this.dummyGO.transform.SetParent(base.transform.parent);
        this.dummyGO.transform.position = base.transform.position;
    }

    private void Update()
    {
        if (isActive)
        {
            if (hasRotation)
                Rotate();
            if (hasXDisplacement)
                Traslate();
        }
    }

    public void Enable()
    {
        StartPosition = new Vector3(this.dummyGO.transform.position.x, this.dummyGO.transform.position.y, this.transform.position.z);
        this.gameObject.SetActive(true);
        this.isActive = true;
        currentDisplacement = 0;
        movingRight = startToRight;
    }

    public void Disable()
    {
        this.gameObject.SetActive(false);
        this.isActive = false;
    }

    private void Traslate()
    {
        //--Traslacion en x
        if (movingRight)
        {
            // The step accumulates every frame, so the enemy speeds up until it reaches a bound,
            // where the step goes back to 0.
            currentDisplacement += speedXDisplacement * Time.deltaTime;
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

    private void Rotate()
    {
        // rotationSpeed is applied in degrees per frame, not per second, so the spin rate follows
        // the frame rate.
        if (clockWise)
            this.transform.Rotate(new Vector3(0, 0, this.rotationSpeed));
        else
            this.transform.Rotate(new Vector3(0, 0, -this.rotationSpeed));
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
