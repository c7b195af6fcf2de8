using System;
using UnityEngine;

/// <summary>
/// One colour scheme that ColorChanger fades the camera, the player light and the layers to.
/// </summary>
[Serializable]
public class ColorPalletes {
	public Color backgroundColor;
	public Color firstLightColor;
	public Color secondLightColor;
	public Color thirdLightColor;
	public Color topLayerColor;
	public Color middleLayerColor;
	public Color botLayerColor;
}
