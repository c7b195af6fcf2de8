/*
 * Resets a sibling UIScrollView's position; if none was cached, that call only looks it up.
 */
using UnityEngine;

public class GUIScrollView : MonoBehaviour
{
	private UIScrollView scroll;

	private void Awake()
	{
		scroll = GetComponent<UIScrollView>();
	}

	public void Reset()
	{
		if(scroll != null)

			scroll.ResetPosition();

		else

			scroll = GetComponent<UIScrollView>();
	}
}
