/*
 * Each frame sets the light's intensity to a random 80 to 100 percent of Source.
 */
using UnityEngine;

public class LightFlickerEffect : MonoBehaviour
{
    public Light flickerLight;
    public float Source = 1;

    void Update()
    {
        if (flickerLight) flickerLight.intensity = Source * Random.Range(0.8f, 1f);
    }
}
