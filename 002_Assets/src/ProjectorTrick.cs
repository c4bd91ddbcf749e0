using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering.HighDefinition;

public class projectorTrick : MonoBehaviour
{
    public Vector2 size;
    private float farpane;
    private DecalProjector attachedP;

    private DecalGlow glow;
    private bool glowChecked;
    // Use this for initialization 
    public void Awake()
    {

    }
    public void deactivate()
    {
    }
}
