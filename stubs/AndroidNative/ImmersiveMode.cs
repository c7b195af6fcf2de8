// Stand-in for the Android Native plug-in: ImmersiveMode (full screen, system bars hidden). Printed.
using UnityEngine;

public class ImmersiveMode
{
	private static ImmersiveMode _instance;

	public static ImmersiveMode instance {
		get {
			if(_instance == null) {
				_instance = new ImmersiveMode();
			}
			return _instance;
		}
	}

	public void EnableImmersiveMode()
	{
		Host.Print("[immersive] on");
	}
}
