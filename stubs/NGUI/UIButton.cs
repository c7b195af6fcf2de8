// Stand-in for the NGUI plug-in: UIButton and UIPlayTween. Draws nothing; a click runs the button's onClick and plays the tweens.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	protected virtual void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}

/// <summary>
/// On a click, plays forward the tweens on tweenTarget (its own object when not set), while enabled.
/// </summary>
public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;

	void OnClick()
	{
		if (!enabled) return;
		GameObject go = (tweenTarget != null) ? tweenTarget : gameObject;
		foreach (UITweener tw in go.GetComponents<UITweener>()) tw.PlayForward();
	}
}
