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

    }

    public void animationUpdate()
    {

    }

    void updateframe()
    {

    }
}
