// The tests' one scene helper: builds objects as the inspector would (inactive while their fields are set, then
// activated, so Awake/OnEnable see the values), and runs frames through the stand-in's Host.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering.HighDefinition;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share Host and static game state, so the assembly runs them one at a time and each test
/// starts with Reset.
/// </summary>
public static class World
{
    public static void Reset() { Host.Reset(); }

    // An inactive GameObject at pos, under parent if given; call Activate when its fields are set.
    public static GameObject Obj(string name, Vector3 pos, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        // Deactivated before any component is added, so Awake and OnEnable wait until Activate,
        // after the fields are set.
        go.SetActive(false);
        // Local values are kept on parenting and the world position is set after, so pos is a
        // world position whatever the parent's transform.
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.position = pos;
        return go;
    }

    // Obj at its parent's place (the origin without one).
    public static GameObject Obj(string name, Transform parent = null) { return Obj(name, parent != null ? parent.position : Vector3.zero, parent); }

    // An active child at its parent's place, for parts whose fields need no setting before they wake.
    public static GameObject Child(string name, Transform parent)
    {
        GameObject go = Obj(name, parent);
        // Active itself, but it still wakes only when an inactive parent is activated.
        go.SetActive(true);
        return go;
    }

    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        // On an inactive object set runs before Awake. On an active one Awake has already run.
        set?.Invoke(c);
        return c;
    }

    // Obj with a BoxCollider of that size.
    public static GameObject Box(string name, Vector3 pos, Vector3 size, bool trigger = false, Transform parent = null)
    {
        GameObject b = Obj(name, pos, parent);
        Add<BoxCollider>(b, c => { c.size = size; c.isTrigger = trigger; });
        return b;
    }

    public static UnityEvent Ev(Action a)
    {
        UnityEvent e = new UnityEvent();
        e.AddListener(() => a());
        return e;
    }

    public static UnityEvent Ev(UnityEngine.Object target, string method, object arg = null)
    {
        UnityEvent e = new UnityEvent();
        e.AddPersistent(target, method, arg);
        return e;
    }

    // A spot light looking down with its lightDetector (and bulbs as children); activate it when set.
    public static lightDetector Lamp(Vector3 pos, bool on = true, int bulbs = 0)
    {
        GameObject lamp = Obj("Lamp", pos);
        lamp.transform.rotation = Quaternion.LookRotation(Vector3.down);
        Add<Light>(lamp, l => { l.type = LightType.Spot; l.intensity = 5f; l.spotAngle = 60f; l.range = 10f; });
        Add<HDAdditionalLightData>(lamp);
        // Bulbs are active but under the inactive lamp, so they wake with it.
        for (int i = 0; i < bulbs; i++) Add<LightBulb>(Child("Bulb", lamp.transform));
        // With on false the detector is disabled, and it stays off after activation.
        return Add<lightDetector>(lamp, d => { d.range = 10f; d.enabled = on; });
    }

    // A Lamp at lampPos, a sun without a detector and the scene's LightController (setup runs on it first), activated.
    public static (LightController lc, lightDetector lamp) Lights(Vector3 lampPos, bool lampOn = true, Action<GameObject> setup = null)
    {
        lightDetector lamp = Lamp(lampPos, lampOn);
        GameObject sun = Obj("Sun", new Vector3(0, 50, 0)), ctl = Obj("LightController", Vector3.zero);
        Light sunLight = Add<Light>(sun, l => l.type = LightType.Directional);
        LightController lc = Add<LightController>(ctl, c => c.directionalLight = sunLight);
        // setup runs before activation, so anything it adds to the controller sees its fields at
        // Awake.
        setup?.Invoke(ctl);
        // The controller is activated last, after the lamp and the sun.
        Activate(lamp.gameObject, sun, ctl);
        return (lc, lamp);
    }

    // The player as the game's scenes hold it: tag "Player", CharacterController, a collider child.
    public static GameObject Player(Vector3 pos)
    {
        GameObject p = Obj("Player", pos);
        p.tag = "Player";
        p.layer = LayerMask.NameToLayer("Player");
        // Centre at half the height puts the capsule's bottom at pos.
        Add<CharacterController>(p, c => { c.height = 1.8f; c.radius = 0.3f; c.center = new Vector3(0, 0.9f, 0); });
        Add<PlayerMovement>(p);
        // The body's capsule is centred 1 above pos, so its 1.8 height spans 0.1 to 1.9 above it.
        GameObject body = Obj("Body", pos + new Vector3(0, 1f, 0), p.transform);
        Add<CapsuleCollider>(body, c => { c.radius = 0.3f; c.height = 1.8f; });
        body.SetActive(true);
        return p;
    }

    // Player(pos) as the game's scene fills it in: root "playerObjs", the Marie_Default model (Animator, the pastel
    // adapter), PlayerShootScript (off), PlayerFX, PlayerController, a CameraPivot (Animator) with the main camera at
    // eye height, walking speeds. Inactive.
    public static GameObject ScenePlayer(Vector3 pos)
    {
        GameObject p = Player(pos);
        p.name = "playerObjs";
        // The body takes the Player layer too, so ignoreLayer also covers the player's own
        // collider.
        p.transform.GetChild(0).gameObject.layer = p.layer;
        Add<PlayerShootScript>(p).enabled = false; //its crosshair/gun scene is the combat tests' own
        Add<PlayerFX>(p);
        Add<PlayerController>(p);
        Transform t = Obj("Marie_Default", pos, p.transform).transform;
        Add<Animator>(t.gameObject);
        // Nests the three objects below the model, one inside the next. t ends at the innermost.
        foreach (string n in new[] { "Assorted", "pastel", "adapter" }) t = Obj(n, pos, t).transform;
        CameraPivot pivot = Add<CameraPivot>(Obj("CameraPivot", pos + Vector3.up * 1.6f, p.transform));
        pivot.animator = Add<Animator>(pivot.gameObject);
        Transform cam = Obj("Main Camera", pos + Vector3.up * 1.6f, pivot.transform).transform;
        cam.tag = "MainCamera";
        Add<Camera>(cam.gameObject);
        PlayerMovement m = p.GetComponent<PlayerMovement>();
        // A mask with only the player layer's bit, e.g. layer 8 gives 256.
        m.canMove = true; m.characterSpeed = 5; m.sprintSpeed = 10; m.ignoreLayer = 1 << p.layer;
        m.upperBody = m.WeaponSlotPivot = cam;
        // Every descendant is switched on but the root is not, so nothing wakes until the test
        // activates the player.
        foreach (Transform c in p.GetComponentsInChildren<Transform>(true)) if (c != p.transform) c.gameObject.SetActive(true);
        return p;
    }

    public static void Activate(params GameObject[] gos) { foreach (GameObject go in gos) go.SetActive(true); }

    /// <summary>
    /// At the default dt, 50 frames are one second.
    /// </summary>
    public static void Run(int frames, float dt = 0.02f) { Host.Frames(frames, dt); }

    // Holds the key down for one frame.
    public static void Press(KeyCode key) { Input.SetKey(key, true); Run(1); Input.SetKey(key, false); }
}
