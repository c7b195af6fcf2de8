/*
 * Sways the object along x around its Awake position as a sine wave. rangeDisplacement is the
 * amplitude and speedDisplacement scales time.
 */
using UnityEngine;

public class DummyLateralDisp : MonoBehaviour
{
    public float rangeDisplacement;
    public float speedDisplacement;
    private Vector3 initPos;

    private void Awake()
    {
        initPos = transform.position;
    }

    private void Update()
    {
        transform.position = new Vector3(initPos.x + Mathf.Sin(Time.time * speedDisplacement) * rangeDisplacement, transform.position.y, transform.position.z);
    }

	
}
