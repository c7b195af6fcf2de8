/*
 * Fades a full-screen panel from opaque to clear when the scene starts; FadeOut runs the same fade
 * in reverse.
 */
using UnityEngine;
using System.Collections;

public class FadeInOut : MonoBehaviour
{
	public UIPanel fadePanel;

	[Range(0, 10)]
	public float fadeOutDuration;
	[Range(0, 10)]
	public float fadeInDuration;

	void Awake()
	{
		fadePanel = GetComponent<UIPanel>();
		fadePanel.alpha = 1;
	}

	void Start()
	{
		StartCoroutine(FadeIn());
	}

	IEnumerator FadeOut()
	{
		fadePanel.alpha = 0;

		float endTime = Time.timeSinceLevelLoad + fadeOutDuration;
		// Alpha changes by rate per second, so a 2-second duration gives 0.5 per second. With a
		// duration of 0 the loop never runs and alpha stays at its start value.
		float rate = 1 / fadeOutDuration;

		while(Time.timeSinceLevelLoad < endTime)
		{
			fadePanel.alpha += rate * Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
		}
	}

	IEnumerator FadeIn()
	{
		fadePanel.alpha = 1;

		float endTime = Time.timeSinceLevelLoad + fadeInDuration;
		float rate = 1 / fadeInDuration;

		while(Time.timeSinceLevelLoad < endTime)
		{
			fadePanel.alpha -= rate * Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
		}
	}
}
