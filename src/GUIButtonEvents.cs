/*
 * Makes each click tween play forward on click. A PlayReverse callback, added to its onFinished in
 * Awake, then plays it back when it ends.
 */
using UnityEngine;

public class GUIButtonEvents : MonoBehaviour
{
	public UITweener[] onClickTweens;
	public UITweener[] onHoverTweens;
	public UITweener[] onPressedTweens;


	void Awake()
	{
		for(int i = 0; i < onClickTweens.Length; i++)
		{
			EventDelegate onFinishedEvent = new EventDelegate(onClickTweens[i], "PlayReverse");

			onClickTweens[i].onFinished.Add(onFinishedEvent);
		}
	}

	void OnHover(bool isHover)
	{
	}

	void OnPress(bool isPressed)
	{
	}

	void OnClick()
	{
		for(int i = 0; i < onClickTweens.Length; i++)
		{
			onClickTweens[i].PlayForward();
		}
	}

	
}
