/*
 * On Awake, sets the DecalProjector's width and height to size and keeps its original depth.
 * deactivate turns off the projector, and the DecalGlow too if one is present.
 */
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
        attachedP = GetComponent<DecalProjector>();
        farpane = attachedP.size.z;
        attachedP.size = new Vector3(size.x, size.y, farpane);
        glow = GetComponent<DecalGlow>();
        glowChecked = true;
    }
    public void deactivate()
    {
        attachedP.enabled = false;
        if (glow) glow.enabled = false;
    }
}
