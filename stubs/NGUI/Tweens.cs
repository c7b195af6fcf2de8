// Stand-in for the NGUI plug-in: tweens. Draws nothing; it only changes the values over game time.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The factor runs from 0 to 1 (forward) or back to 0 (reverse) over duration seconds, in Update.
/// At its end the tween samples the end value, disables itself and runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private float mFactor = 0f;
	private bool mForward = true;
	private static UITweener current;

	void Update()
	{
		float step = (duration > 0f) ? Time.deltaTime / duration : 1f;
		mFactor += mForward ? step : -step;

		if (mFactor >= 1f || mFactor <= 0f)
		{
			mFactor = Mathf.Clamp(mFactor, 0f, 1f);
			OnUpdate(mFactor);
			enabled = false;
			// Handlers may add to or remove from the list while it runs.
			current = this;
			EventDelegate.Execute(new List<EventDelegate>(onFinished));
			current = null;
		}
		else
		{
			OnUpdate(mFactor);
		}
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	public void Play(bool forward)
	{
		mForward = forward;
		// As NGUI, which plays at once: replayed by its own onFinished toward the end it is at, the
		// tween ends there again without a second onFinished.
		if (current == this && mFactor == (forward ? 1f : 0f))
		{
			return;
		}
		enabled = true;
	}

	/// <summary>
	/// Back to the start of the current direction: factor 0 forward, 1 reverse.
	/// </summary>
	public void ResetToBeginning()
	{
		mFactor = mForward ? 0f : 1f;
		OnUpdate(mFactor);
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenHeight : UITweener
{
	public int from = 100;
	public int to = 100;

	protected override void OnUpdate(float factor)
	{
		GetComponent<UIWidget>().height = (int)Math.Round(from * (1f - factor) + to * factor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = from * (1f - factor) + to * factor;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localRotation = Quaternion.Euler(from * (1f - factor) + to * factor);
	}
}
