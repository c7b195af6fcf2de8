// Stand-in for the NGUI plug-in: UICamera's click delivery (the host's touch on a UI object).
using UnityEngine;

public static class UICamera
{
	/// <summary>
	/// Clicks go: nothing happens on an inactive object or a disabled button; otherwise every
	/// behaviour of go gets OnClick (UIButton's runs its onClick list).
	/// </summary>
	public static bool Click(GameObject go)
	{
		if (!go.activeInHierarchy) return false;
		UIButton button = go.GetComponent<UIButton>();
		if (button != null && !button.enabled) return false;
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}
}
