// Stand-in for the NGUI plug-in: UIScrollView. Draws nothing; it only puts its content back where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	private Vector3 mStartPosition;

	void Awake()
	{
		mStartPosition = transform.localPosition;
	}

	public void ResetPosition()
	{
		transform.localPosition = mStartPosition;
	}
}
