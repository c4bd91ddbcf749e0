/*
 * Requests a shadow map render for the listed HDRP lights on one LateUpdate in every framesToSkip
 * + 1, which is every fourth frame by default. An empty list is filled from the scene at Start.
 */
using UnityEngine;
using UnityEngine.Rendering.HighDefinition;

public class lightupdaterlowperformance : MonoBehaviour
{
    public HDAdditionalLightData[] lights;
    public int framesToSkip = 3;
    private int framesPassed = 0;

    void Start()
    {
        if (lights.Length <= 0)
        {
            lights = FindObjectsOfType<HDAdditionalLightData>();
        }
    }

    private void LateUpdate()
    {
        if (framesPassed < framesToSkip)
            framesPassed += 1;
        else
        {
            framesPassed = 0;
            foreach (HDAdditionalLightData light in lights)
            {
                light.RequestShadowMapRendering();
            }
        }

    }

}
