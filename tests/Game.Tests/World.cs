// The tests' one scene helper: builds objects as the inspector would (inactive while their fields are set, then
// activated, so Awake/OnEnable see the values), and runs frames through the stand-in's Host.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
    public static void Reset() { Host.Reset(); }

    /// <summary>An inactive GameObject at pos, under parent if given; call Activate when its fields are set.</summary>
    public static GameObject Obj(string name, Vector3 pos, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.position = pos;
        return go;
    }

    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>The player as the game's scenes hold it: tag "Player", CharacterController, a collider child.</summary>
    public static GameObject Player(Vector3 pos)
    {
        GameObject p = Obj("Player", pos);
        p.tag = "Player";
        p.layer = LayerMask.NameToLayer("Player");
        Add<CharacterController>(p, c => { c.height = 1.8f; c.radius = 0.3f; c.center = new Vector3(0, 0.9f, 0); });
        Add<PlayerMovement>(p);
        GameObject body = Obj("Body", pos + new Vector3(0, 1f, 0), p.transform);
        Add<CapsuleCollider>(body, c => { c.radius = 0.3f; c.height = 1.8f; });
        body.SetActive(true);
        return p;
    }

    public static void Activate(params GameObject[] gos) { foreach (GameObject go in gos) go.SetActive(true); }

    public static void Run(int frames, float dt = 0.02f) { Host.Frames(frames, dt); }
}
