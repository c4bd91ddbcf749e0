/*
 * Flip-book animation for a decal projector and/or a mesh. Each time waittime seconds run out, the
 * next frame is swapped in on whichever renderers are set, looping back to the start.
 * AnimatedDecalController drives animationUpdate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

public class animatematerial : MonoBehaviour
{
    public DecalProjector animatedmaterial;
    public MeshRenderer animatedmesh;
    public Material[] frames;
    List<Material> frameMats;
    public float waittime;
    [HideInInspector]
    public float oldwaittime;
    public int currentframe;
    public bool paused;
    Material currentFrameMat;
    public float distance;
    void Start()
    {
        frameMats = new List<Material>(frames);
        // Keeps the period, since waittime itself counts down.
        oldwaittime = waittime;
        updateframe();
    }

    public void animationUpdate()
    {
        if (paused)
            return;
        waittime -= Time.deltaTime;
        if (waittime <= 0)
        {
            // Adding the period keeps the overshoot, but each call advances at most one frame, so
            // a long hitch still moves on only one.
            waittime += oldwaittime;
            currentframe = (currentframe + 1) % frameMats.Count;
            updateframe();
        }
    }

    void updateframe()
    {
        currentFrameMat = frameMats[currentframe];
        if (animatedmaterial)
            animatedmaterial.material = currentFrameMat;
        // Sets the renderer's shared material, so no per-renderer copy is made.
        if (animatedmesh)
            animatedmesh.sharedMaterial = currentFrameMat;
    }
}
