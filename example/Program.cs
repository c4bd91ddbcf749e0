// The start of the game outside Unity: it does Unity's part only. It builds the scene "Main" in code as the
// inspector would (objects inactive while their fields are set, then activated), registers it as the scene's
// builder, runs frames through the stand-in's Host with a little input, and prints what the game's code computed.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the Main scene and then runs five phases: walking, one shot, looting the locker, saving,
/// and moving away before loading.
/// </summary>
static class Program
{
    /// <summary>
    /// Each object starts inactive, so none of its components wake until BuildMain activates them
    /// at the end, after their fields are set. The position is applied after parenting, so it is a
    /// world position.
    /// </summary>
    static GameObject Obj(string name, Vector3 pos, Transform parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.position = pos;
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// The optional set callback fills fields right after AddComponent, while the object is still
    /// inactive.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static void BuildMain()
    {
        // A 60 by 60 collider, one unit thick, centred at y = -0.5, so its top face lies at y = 0,
        // where the player stands.
        Add<BoxCollider>(Obj("Floor", new Vector3(0, -0.5f, 0)), f => f.size = new Vector3(60, 1, 60));

        // HUD and scene objects that PlayerShootScript and LightController find by tag and name
        GameObject hud = Obj("HUD", Vector3.zero);
        Add<CrosshairFade>(Obj("Crosshair", Vector3.zero, hud.transform, "Crosshair"));
        Add<RectTransform>(Obj("realcrosshair", Vector3.zero, hud.transform, "realcrosshair"));
        Add<Image>(Obj("Reload", Vector3.zero, hud.transform, "Reload"));
        Add<Text>(Obj("Ammo", Vector3.zero, hud.transform, "Ammo"));
        Add<Text>(Obj("Nades", Vector3.zero, hud.transform, "Nades"));
        Obj("Hacking", Vector3.zero, hud.transform, "Hacking");
        Obj("currentFiremode", Vector3.zero, hud.transform);
        Add<shotEffectBatch>(Obj("persistentEffectParent", Vector3.zero, hud.transform));
        Light sun = Add<Light>(Obj("Sun", new Vector3(0, 50, 0), hud.transform), l => l.type = LightType.Directional);
        GameObject lc = Obj("LightController", Vector3.zero, hud.transform);
        Add<shotEffectBatch>(lc, b => b.effectHolder = lc.transform);
        Add<LightController>(lc, c => c.directionalLight = sun);
        Add<QuestLog>(Obj("QuestLog", Vector3.zero, hud.transform));
        GameObject save = Obj("SaveHandler", Vector3.zero, hud.transform);
        Add<Text>(Obj("SaveMessage", Vector3.zero, save.transform));
        Add<SaveHandler>(save);

        // the player: model, camera pivot, movement, gun, limbs, inventory
        GameObject p = Obj("playerObjs", Vector3.zero, null, "Player");
        // NameToLayer("Player") gives 8 in the layer table, so the ignoreLayer set below is 1 << 8
        // = 256.
        p.layer = LayerMask.NameToLayer("Player");
        // A centre at half the height puts the capsule's bottom at the object's origin, so it
        // spans y 0 to 4.8.
        Add<CharacterController>(p, c => { c.height = 4.8f; c.radius = 0.85f; c.center = new Vector3(0, 2.4f, 0); }); // as PlayerShootScript sizes it
        Add<PlayerController>(p);
        Add<PlayerFX>(p);
        Add<AudioSource>(p);
        Add<MaterialController>(p);
        Transform model = Obj("Marie_Default", Vector3.zero, p.transform).transform;
        Add<Animator>(model.gameObject);
        // Because model is reassigned on each pass, Assorted, pastel and adapter form a chain,
        // each nested under the one before.
        foreach (string n in new[] { "Assorted", "pastel", "adapter" }) model = Obj(n, Vector3.zero, model).transform;
        CameraPivot pivot = Add<CameraPivot>(Obj("CameraPivot", new Vector3(0, 1.6f, 0), p.transform));
        // CameraPivot.UntransHMMM resets a trigger on this animator, so the pivot needs one.
        pivot.animator = Add<Animator>(pivot.gameObject);
        GameObject cam = Obj("Main Camera", new Vector3(0, 1.6f, 0), pivot.transform, "MainCamera");
        Add<Camera>(cam);
        Add<PlayerMovement>(p, m =>
        {
            m.canMove = true; m.characterSpeed = 5; m.sprintSpeed = 10; m.ignoreLayer = 1 << p.layer;
            m.upperBody = m.WeaponSlotPivot = cam.transform;
        });
        GameObject gun = Obj("Pistol", new Vector3(0.3f, 1.2f, 0.5f), p.transform), flash = Obj("Flash", new Vector3(0.3f, 1.2f, 0.8f), gun.transform);
        Add<MeshRenderer>(flash);
        Add<Light>(flash, l => { l.type = LightType.Point; l.range = 3; });
        Add<lightDetector>(flash, d => d.range = 3);
        Shoot pistol = Add<Shoot>(gun, s =>
        {
            s.magCount = 12; s.maxAmmo = 12; s.shootAnim = Add<Animator>(gun);
            s.muzzleflash = flash.GetComponent<MeshRenderer>(); s.muzzleflashlight = flash.GetComponent<Light>();
        });
        // The akimbo gun reuses the pistol's flash renderer and light rather than having its own,
        // and gets no magazine values.
        Shoot akimbo = Add<Shoot>(Obj("Akimbo", new Vector3(-0.3f, 1.2f, 0.5f), p.transform), s => { s.muzzleflash = flash.GetComponent<MeshRenderer>(); s.muzzleflashlight = flash.GetComponent<Light>(); });
        Add<PlayerShootScript>(p, s => { s.AttachedGun = pistol; s.AkimboGun = akimbo; s.canShoot = true; });
        // HealthScript gets 40 HP, which equals PlayerHealth's five amounts of 8 set on the next
        // line.
        Add<HealthScript>(p, h => { h.HP = 40; h.MaxHP = 40; });
        HitBox head = Add<HitBox>(Obj("Head", new Vector3(0, 1.7f, 0), p.transform), h => h.HP = 8);
        Add<PlayerHealth>(p, h => { h.head = head; h.HealthAmounts = new[] { 8, 8, 8, 8, 8 }; h.maxHealthAmounts = new[] { 8, 8, 8, 8, 8 }; h.migraineVolume = Add<Volume>(p); });
        // The activation loop at the end skips this object, so the singleTile given to Inventory3D
        // stays inactive.
        GameObject tile = Obj("Tile", Vector3.zero);
        Add<MeshRenderer>(tile);
        Add<Inventory3DTile>(tile);
        HotSlots slots = Add<HotSlots>(Obj("HotSlots", Vector3.zero, hud.transform));
        // A 4 by 3 grid gives the inventory 12 cells.
        Inventory3D inv = Add<Inventory3D>(Obj("Inventory", Vector3.zero, p.transform), i => { i.InventorySize = new Vector2Int(4, 3); i.singleTile = tile; i.hotSlots = slots; });
        // The link is set both ways: the inventory's hotSlots and the slots' inv3D.
        slots.inv3D = inv;

        // a spot lamp over the path, and a locker with two items and its loot window
        GameObject lamp = Obj("Lamp", new Vector3(0, 3, 2));
        // Aims the spot straight down from y = 3 onto the floor at z = 2.
        lamp.transform.rotation = Quaternion.LookRotation(Vector3.down);
        Add<Light>(lamp, l => { l.type = LightType.Spot; l.intensity = 5; l.spotAngle = 60; l.range = 10; });
        Add<HDAdditionalLightData>(lamp);
        Add<lightDetector>(lamp, d => d.range = 10);
        GameObject locker = Obj("Locker", new Vector3(0, 1, 4));
        // The two items are separate root objects placed at the locker; they belong to it only
        // through containedItems.
        container box = Add<container>(locker, c => c.containername = "Locker");
        foreach (string n in new[] { "medkit", "ammo" })
        {
            GameObject it = Obj(n, new Vector3(0, 1, 4));
            // Each pass declares a new it, so every item's lambda captures its own transform.
            Add<item>(it, i => i.capturePosition = it.transform);
            box.containedItems.Add(Add<ItemInfo>(it, i => { i.itemName = n; i.value = 5; }));
        }
        GameObject loot = Obj("Loot", Vector3.zero, hud.transform), icon = Obj("Icon", Vector3.zero);
        Add<RectTransform>(icon);
        Add<RawImage>(icon);
        Add<Button>(icon);
        // ItemIcon finds IconGenerator with FindObjectOfType, so this single generator serves
        // every icon.
        Add<IconGenerator>(Add<Camera>(Obj("Icons", Vector3.zero, hud.transform)).gameObject, g => { g.gridSize = new Vector2Int(2, 2); g.gridResolution = 8; });
        Add<Text>(Obj("Label", Vector3.zero, icon.transform));
        Add<LootUI>(loot, l =>
        {
            l.IconDisplay = icon; l.mainBG = Add<RectTransform>(Obj("BG", Vector3.zero, loot.transform));
            l.containername = Add<Text>(Obj("Name", Vector3.zero, loot.transform));
            l.takeAll = Obj("TakeAll", Vector3.zero, loot.transform); l.close = Obj("Close", Vector3.zero, loot.transform);
            Add<Text>(Obj("Label", Vector3.zero, l.takeAll.transform));
            Add<Text>(Obj("Label", Vector3.zero, l.close.transform));
        });
        // Added disabled, so Unity calls none of its update methods until something enables it.
        Add<ObjectHighlight>(loot, o => o.enabled = false);
        // ToArray copies the locker's list now, so items that Takeall later removes from
        // containedItems stay in MasterItems.
        Add<MasterItems>(hud, m => m.items = box.containedItems.ToArray());

        // ToList snapshots every transform, inactive ones included, before any SetActive, so
        // components waking inside the loop cannot change the set being walked.
        foreach (GameObject go in Object.FindObjectsOfType<Transform>(true).Select(t => t.gameObject).Where(g => g != tile).ToList())
            go.SetActive(true);
    }

    static void Main()
    {
        // Points persistentDataPath, where example.sav is checked below, at a sit-example folder
        // under the system temp path.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "sit-example");
        // Registering BuildMain makes LoadScene run it, so the scene is built by the time
        // LoadScene returns.
        SceneManager.RegisterScene("Main", BuildMain);
        SceneManager.LoadScene("Main");
        // Five frames run Start and the first updates before any input is given.
        Host.Frames(5);

        Transform player = GameplaySystem.playerTransform;
        // SetKey marks W as held. GetKey then stays true until the release below, and GetKeyDown
        // is true only in the next frame.
        Input.SetKey(KeyCode.W, true);
        Host.Frames(50);
        Input.SetKey(KeyCode.W, false);
        Host.Frames(5);
        Console.WriteLine("player position after walking: " + player.position);
        Console.WriteLine("how lit the player is: " + Object.FindObjectOfType<LightController>().LerpedAttenuation);

        // Mouse0 is held for a single frame, so GetKeyDown is true only within Host.Frames(1); ten
        // more frames pass before magCount is read.
        Input.SetKey(KeyCode.Mouse0, true);
        Host.Frames(1);
        Input.SetKey(KeyCode.Mouse0, false);
        Host.Frames(10);
        Console.WriteLine("ammo left: " + Object.FindObjectOfType<Shoot>().magCount);

        LootUI loot = Object.FindObjectOfType<LootUI>();
        container locker = Object.FindObjectOfType<container>();
        loot.BeginLoot(locker, locker.transform, true);
        Host.Frames(2);
        loot.Takeall();
        Inventory3D inv = Object.FindObjectOfType<Inventory3D>();
        // Joins each item's itemName with commas; an empty inventory prints nothing after the
        // colon.
        Console.WriteLine("items now in the inventory: " + string.Join(", ", inv.itemsInInventory.Select(i => i.itemName)));

        SaveHandler save = Object.FindObjectOfType<SaveHandler>();
        // SaveMessage is the only Text at or under SaveHandler, so GetComponentInChildren returns
        // it.
        Text message = save.GetComponentInChildren<Text>();
        string saveFile = Path.Combine(Application.persistentDataPath, "example.sav");
        if (File.Exists(saveFile)) File.Delete(saveFile); // a save left by an earlier run
        // false and "example" go straight to SaveProcedure, whereas StateManagerV2 would pass the
        // active scene's name.
        save.SaveProcedure(false, "example");
        Host.Frames(2);
        Console.WriteLine("saving: " + message.text);

        Vector3 saved = player.position;
        // Moves the player to (10, 0, 10) after saving, so the printout can compare the loaded
        // position with saved.
        player.GetComponent<PlayerMovement>().TeleportPlayer(new Vector3(10, 0, 10));
        Host.Frames(2);
        save.LoadProcedure(false, "example");
        Host.Frames(10);
        // The player is found again through PlayerController.instance instead of reusing the
        // earlier reference, so a player object replaced during loading is still the one printed.
        player = GameplaySystem.playerTransform;
        Console.WriteLine("loading: " + message.text + ", position " + player.position + " (saved at " + saved + ")");
    }
}
