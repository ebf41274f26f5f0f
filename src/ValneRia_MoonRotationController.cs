/*
 * Turns the skybox once at start so the moon keeps its place on screen across aspect ratios, with
 * a smaller _Rotation for wider screens: 16:9 (about 1.78) gets 330, 16:10 (1.6) gets 331 and 4:3
 * (about 1.33) gets 335.
 */
using UnityEngine;

public class ValneRia_MoonRotationController : MonoBehaviour
{
    void Start()
    { 
        if(Camera.main.aspect >= 1.7f)
        {
            RenderSettings.skybox.SetFloat("_Rotation", 330);
        }
        else if(Camera.main.aspect >= 1.66f)
        {
            RenderSettings.skybox.SetFloat("_Rotation", 330.5f);
        }
        else if(Camera.main.aspect >= 1.6)
        {
            RenderSettings.skybox.SetFloat("_Rotation", 331);
        }
        else if(Camera.main.aspect >= 1.5)
        {
            RenderSettings.skybox.SetFloat("_Rotation", 333);
        }
        else
        {
            RenderSettings.skybox.SetFloat("_Rotation", 335);
        }
    }
}
