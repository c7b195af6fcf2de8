// Stand-in for the 2D light plug-in: Light2D. Draws nothing; it only keeps its colour and detail setting.
using UnityEngine;

public class Light2D : MonoBehaviour
{
	public enum LightDetailSetting
	{
		Rays_100,
	}

	private Color lightColor = Color.white;
	private LightDetailSetting lightDetail = LightDetailSetting.Rays_100;

	public Color LightColor
	{
		get { return lightColor; }
		set { lightColor = value; }
	}

	public LightDetailSetting LightDetail
	{
		get { return lightDetail; }
		set { lightDetail = value; }
	}
}
