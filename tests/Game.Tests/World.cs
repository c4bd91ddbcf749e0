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

    /// <summary>Player(pos) as the game's scene fills it in: root "playerObjs", the Marie_Default model (Animator,
    /// the pastel adapter), PlayerShootScript (off), PlayerFX, PlayerController, a CameraPivot (Animator) with the
    /// main camera at eye height, walking speeds. Inactive.</summary>
    public static GameObject ScenePlayer(Vector3 pos)
    {
        GameObject p = Player(pos);
        p.name = "playerObjs";
        p.transform.GetChild(0).gameObject.layer = p.layer;
        Add<PlayerShootScript>(p).enabled = false; //its crosshair/gun scene is the combat tests' own
        Add<PlayerFX>(p);
        Add<PlayerController>(p);
        Transform t = Obj("Marie_Default", pos, p.transform).transform;
        Add<Animator>(t.gameObject);
        foreach (string n in new[] { "Assorted", "pastel", "adapter" }) t = Obj(n, pos, t).transform;
        CameraPivot pivot = Add<CameraPivot>(Obj("CameraPivot", pos + Vector3.up * 1.6f, p.transform));
        pivot.animator = Add<Animator>(pivot.gameObject);
        Transform cam = Obj("Main Camera", pos + Vector3.up * 1.6f, pivot.transform).transform;
        cam.tag = "MainCamera";
        Add<Camera>(cam.gameObject);
        PlayerMovement m = p.GetComponent<PlayerMovement>();
        m.canMove = true; m.characterSpeed = 5; m.sprintSpeed = 10; m.ignoreLayer = 1 << p.layer;
        m.upperBody = m.WeaponSlotPivot = cam;
        foreach (Transform c in p.GetComponentsInChildren<Transform>(true)) if (c != p.transform) c.gameObject.SetActive(true);
        return p;
    }

    public static void Activate(params GameObject[] gos) { foreach (GameObject go in gos) go.SetActive(true); }

    public static void Run(int frames, float dt = 0.02f) { Host.Frames(frames, dt); }
}
