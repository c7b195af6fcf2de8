/*
 * Shifts two layers along x according to how far the target sits from the horizontal center of the
 * screen, as seen by gamePlayCamera. When the target is left of center, layer 0 moves right by up
 * to disp. When it is right of center, layer 1 moves left. With parallel set, both layers move
 * together.
 */
using UnityEngine;

public class HorizontalParallax : MonoBehaviour
{
    public Camera gamePlayCamera;

    public Transform[] layers;
    public float disp;
    public bool parallel;

    public Transform target;    //Tranform del personaje, se parallax se basara en la posicion en pantalla de este
    /// <summary>
    /// Holds the starting x of layers 0 and 1 in its two components.
    /// </summary>
    private Vector2 initPositions;

    private void Start()
    {
        this.initPositions[0] = layers[0].position.x;
        this.initPositions[1] = layers[1].position.x;
    }

    private void Update()
    {
        float offsetFromCenter = (Screen.width / 2f) - gamePlayCamera.WorldToScreenPoint(target.position).x;
        // Example: a screen 800 wide with the target at screen x 200 gives an offset of 200 and
        // lerpTime 0.5, so the layer sits at start + disp/2. Lerp clamps values above 1.
        float lerpTime = Mathf.Abs(offsetFromCenter / (Screen.width / 2f));
        if (offsetFromCenter > 0)
        {
            //First layer
            float dispX = Mathf.Lerp(initPositions[0], initPositions[0] + disp, lerpTime);
            // z is forced to 0. Without parallel, the other layer stays where it last was.
            layers[0].position = new Vector3(dispX, layers[0].position.y,0);    //upper

            if (parallel)
            {
                //Second layer
                dispX = Mathf.Lerp(initPositions[1], initPositions[1] + disp, lerpTime);
                layers[1].position = new Vector3(dispX, layers[1].position.y, 0);   //lower
            }
            
        }
        else
        {
            //Second layer
            float dispX = Mathf.Lerp(initPositions[1], initPositions[1] - disp, lerpTime);
            layers[1].position = new Vector3(dispX, layers[1].position.y, 0);   //lower

            if (parallel)
            {
                //First layer
                dispX = Mathf.Lerp(initPositions[0], initPositions[0] - disp, lerpTime);
                layers[0].position = new Vector3(dispX, layers[0].position.y, 0);        //upper
                
            }
        }
    }

}
