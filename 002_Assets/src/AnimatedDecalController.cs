/*
 * Drives every animatematerial found at Start from one Update. Each frame it stores that object's
 * distance to the player, then advances its animation. Objects created after Start are not
 * included.
 */
using UnityEngine;
using UnityEngine.Rendering.HighDefinition;

public class AnimatedDecalController : MonoBehaviour
{
    animatematerial[] animatedMats;
    public Transform playerTransform
    {
        get
        {
            return GameplaySystem.playerTransform;
        }
    }

    void Start()
    {
        animatedMats = FindObjectsOfType<animatematerial>();
    }
    void Update()
    {
        foreach (animatematerial mat in animatedMats)
        {
            mat.distance = Vector3.Distance(mat.transform.position, playerTransform.position);
            mat.animationUpdate();
        }
    }
}
