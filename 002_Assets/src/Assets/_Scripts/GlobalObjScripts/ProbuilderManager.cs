/*
 * On enable, finds every ProBuilderMesh in the scene, rebuilds each one with ToMesh and then
 * Refresh, and lists their GameObjects in pgms, which is cleared first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.ProBuilder;

public class ProbuilderManager : MonoBehaviour
{
    public ProBuilderMesh[] pbs;
    public List<GameObject> pgms;

    public Mesh mesh;
    public MeshFilter me;

    void OnEnable()
    {
        pbs = FindObjectsOfType<ProBuilderMesh>();
        pgms.Clear();
        foreach (ProBuilderMesh pb in pbs)
        {
            pb.ToMesh();
            pb.Refresh();
            pgms.Add(pb.gameObject);
        }
    }
}
