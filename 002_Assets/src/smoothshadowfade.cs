/*
 * Every frame, in edit mode as well, publishes the sun's transform, the player's position and the
 * fade settings as global shader values. If no sun is set, it looks up the object named
 * "Directional Light".
 */
using UnityEngine;

[ExecuteInEditMode]
public class smoothshadowfade : MonoBehaviour
{
    public Transform Player => GameplaySystem.playerTransform;
    public Light sun;
    public float fadeDistance;
    public float fogDensity = 5;
    public RenderTexture Alpha;
    public float distributionModifier;
    void Update()
    {
        // The texture global is set only while a texture is assigned.
        if(Alpha!=null)
            Shader.SetGlobalTexture("AlphaAlphaRepresenationMap",Alpha);
        if (!sun)
        {
            sun = GameObject.Find("Directional Light").GetComponent<Light>();
        }
        // The sun's local-to-world matrix is published under the name worldToLight.
        Shader.SetGlobalMatrix("worldToLight",sun.transform.localToWorldMatrix);
        Shader.SetGlobalVector("lightDir", sun.transform.forward);
        
        Shader.SetGlobalVector("playerPos", Player.position);
        Shader.SetGlobalFloat("fadeDistance", fadeDistance);
        Shader.SetGlobalFloat("fadeDistanceDensity", fogDensity);
        Shader.SetGlobalFloat("distributionModifier", distributionModifier);
    }
}
