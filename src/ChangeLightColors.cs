/*
 * Eases a 2D light through the colors array during play, aiming at the next entry every
 * timeBetweenChangeColors seconds of level time. It snaps the light to explosionColor while the
 * player is dead, until onloselevel resumes the cycle.
 */
using UnityEngine;

public class ChangeLightColors : MonoBehaviour
{
	public Color[] colors;

	private Color nextColor;
	private int nextContColor;

	public float timeBetweenChangeColors;

	private Light2D myLight;

	public float changingSpeed;

	public bool isChanging;

	public Color explosionColor;

	private bool isGameplay;

	// Use this for initialization
	void Awake()
	{
		NotificationCenter.defaultCenter.addListener(ActiveExplosionColor, NotificationTypes.onplayerdie);
		NotificationCenter.defaultCenter.addListener(ActiveNormalBehaviour, NotificationTypes.onloselevel);

		isGameplay = true;
	}

	void Start () 
	{
		isChanging = false;
		myLight = GetComponent<Light2D>();
		myLight.LightColor = colors[0];
		nextContColor = 0;
		nextColor = colors[nextContColor];
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isGameplay)
		{
			myLight.LightColor = Color.Lerp(myLight.LightColor, nextColor, changingSpeed * Time.deltaTime);
			
			// isChanging latches so the target advances only once per matching whole second. For
			// example, with 5, the seconds from 5.0 to 5.99 advance it once, and second 6 clears
			// the latch.
			if(((int)Time.timeSinceLevelLoad % timeBetweenChangeColors) == 0 && !isChanging)
			{
				isChanging = true;
				nextContColor++;
				
				// The modulo wraps the index back to the first color after the last one.
				nextColor = colors[nextContColor % colors.Length];
			}
			else if(((int)Time.timeSinceLevelLoad % timeBetweenChangeColors) != 0)
			{
				isChanging = false;
			}
		}
	}

	void ActiveExplosionColor(Notification note)
	{
		isGameplay = false;

		myLight.LightColor = explosionColor;
	}

	void ActiveNormalBehaviour(Notification note)
	{
		isGameplay = true;
	}

}
