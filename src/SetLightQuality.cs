/*
 * Sets the Light2D on the same GameObject to the Rays_100 detail setting in Awake.
 */
using UnityEngine;

public class SetLightQuality : MonoBehaviour 
{
    private Light2D characterLight;
    
    void Awake()
    {
        characterLight = GetComponent<Light2D>();
        
        characterLight.LightDetail = Light2D.LightDetailSetting.Rays_100;
    }
}
