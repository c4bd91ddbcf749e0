using UnityEngine;
using UnityEngine.Rendering.HighDefinition;

public class AnimatedDecalController : MonoBehaviour
{
    animatematerial[] animatedMats;
    public Transform playerTransform
    {
        get
        {
            return null;
        }
    }

    void Start()
    {
    }
    void Update()
    {
    }
}
