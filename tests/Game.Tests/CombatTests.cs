/*
 * Xunit facts for shooting and damage, built with the World helpers: a player firing range
 * (Range), NPC bodies with hit boxes (Body), bare guns (Gun), an EffectPool sized by reflection
 * (Pool) and a player with per-limb health (Limbs). Range builds the HUD objects, the inventory,
 * two guns and a target 10 m ahead, then runs two steps. Each fact drives input through Input and
 * World.Press, advances with World.Run and reads magazine counts, HP and effect state. Pull holds
 * the left mouse button for a few steps, then releases it and runs 30 more, so every pull ends
 * with the trigger up before the next assertion. The gun damage of 10 is the unit behind most of
 * the HP numbers asserted.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class CombatTests
{
    // A gun as its prefab holds it: the Shoot, its animator, muzzle flash renderer and light.
    static Shoot Gun(Vector3 pos, Transform parent = null, Shoot.FireState mode = Shoot.FireState.nb, int rounds = 10)
    {
        GameObject g = World.Obj("Gun", pos, parent), flash = World.Child("Flash", g.transform);
        World.Add<MeshRenderer>(flash);
        World.Add<Light>(flash);
        return World.Add<Shoot>(g, s =>
        {
            // A damage of 10 per round gives the HP steps the facts assert, for example 100 to 90
            // for one torso hit.
            s.fireMode = mode; s.magCount = rounds; s.maxAmmo = 10; s.damage = 10; s.reloadTime = 0.5f;
            s.shootAnim = World.Add<Animator>(g);
            s.muzzleflash = flash.GetComponent<MeshRenderer>();
            s.muzzleflashlight = flash.GetComponent<Light>();
        });
    }

    // An NPC body: HealthScript and HitBoxes on the root, a torso and a head HitBox above it on the Enemy layer.
    static (HealthScript hp, HitBoxes boxes) Body(Vector3 pos)
    {
        GameObject npc = World.Obj("NPC", pos);
        World.Add<HealthScript>(npc, h => { h.HP = 100; h.MaxHP = 100; });
        World.Add<Animator>(npc);
        World.Add<AudioSource>(npc);
        // HitBoxes on the root gets a thud clip, which C4 expects to be the last one-shot on the
        // body's AudioSource after the kill.
        HitBoxes boxes = World.Add<HitBoxes>(npc, b => b.thud = new AudioClip());
        // Two boxes, 0.5 m cubes centred 1 m and 1.6 m above the root, each with HitBox HP 50.
        // Only the 1.6 m box has head set (y > 1).
        foreach (float y in new[] { 1f, 1.6f })
        {
            GameObject b = World.Box("Box", pos + new Vector3(0, y, 0), Vector3.one * 0.5f, parent: npc.transform);
            b.layer = LayerMask.NameToLayer("Enemy");
            World.Add<Rigidbody>(b, r => r.isKinematic = true);
            World.Add<HitBox>(b, h => { h.HP = 50; h.head = y > 1; });
            b.SetActive(true);
        }
        World.Activate(npc);
        return (npc.GetComponent<HealthScript>(), boxes);
    }

    // The player holding a gun, the HUD objects PlayerShootScript finds by tag and name, the lights; a body 10 m ahead.
    static (PlayerShootScript ps, Shoot gun, HealthScript target) Range(Shoot.FireState mode, int rounds)
    {
        World.Reset();
        // The mouse starts at screen centre, so the look ray runs straight ahead from the camera
        // at (0,1,0). It meets the near face of the torso box at z = 10 - 0.25 = 9.75, the look
        // point C3 asserts.
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2);
        GameObject hud = World.Obj("HUD", Vector3.zero), player = World.Player(Vector3.zero);
        // Each HUD object becomes a child of hud, is activated, then is tagged with its own name,
        // so tags such as MainCamera or Crosshair match the names.
        T Hud<T>(string name, System.Action<T> set = null) where T : Component
        {
            GameObject g = World.Obj(name, hud.transform);
            T c = World.Add(g, set);
            World.Activate(g);
            g.tag = name;
            return c;
        }
        Hud<Camera>("MainCamera", c => c.fieldOfView = 90).transform.position = Vector3.up;
        Hud<CrosshairFade>("Crosshair"); Hud<RectTransform>("realcrosshair"); Hud<Image>("Reload");
        Hud<Text>("Ammo"); Hud<Text>("Nades"); Hud<Text>("Hacking");
        Hud<CameraPivot>("CameraPivot").transform.position = Vector3.up; Hud<shotEffectBatch>("persistentEffectParent");
        Light sun = Hud<Light>("Sun", l => l.type = LightType.Directional);
        // The LightController object also carries a shotEffectBatch holding the sun. C1 compares
        // that batch's end with the muzzle flash light's position after a shot.
        Hud<shotEffectBatch>("LightController", b => b.effectHolder = sun.transform).gameObject.AddComponent<LightController>().directionalLight = sun;
        // One Image on Selector serves as background, icon and color of the BurstModeSelect, so
        // the icon alpha checked in C3 is the selector's own.
        Image img = World.Add<Image>(Hud<RectTransform>("Selector").gameObject);

        player.GetComponent<PlayerMovement>().enabled = false;
        World.Add<AudioSource>(player);
        World.Add<MaterialController>(player);
        GameObject tile = World.Obj("Tile", Vector3.zero);
        World.Add<MeshRenderer>(tile);
        World.Add<Inventory3DTile>(tile);
        // A 2 x 1 inventory. C1 puts ammo boxes into it for reloads and counts the magazines left.
        World.Add<Inventory3D>(World.Child("Inventory", player.transform), i => { i.InventorySize = new Vector2Int(2, 1); i.singleTile = tile; i.hotSlots = Hud<HotSlots>("HotSlots"); });
        // The second gun, in default single mode with 10 rounds, is the AkimboGun used by the
        // akimbo checks.
        Shoot gun = Gun(new Vector3(0.3f, 1.2f, 0.5f), player.transform, mode, rounds), akimbo = Gun(Vector3.up, player.transform);
        World.Add<lightDetector>(gun.muzzleflashlight.gameObject, d => d.range = 10);
        PlayerShootScript ps = World.Add<PlayerShootScript>(player, s =>
        {
            s.AttachedGun = gun; s.AkimboGun = akimbo; s.canShoot = true; s.dryFire = new AudioClip();
            s.modeSelector = World.Add<BurstModeSelect>(img.gameObject, m => m.background = m.icon = m.color = img);
        });
        World.Activate(gun.gameObject, akimbo.gameObject, hud, player);
        HealthScript target = Body(new Vector3(0, 0, 10)).hp;
        World.Run(2);
        return (ps, gun, target);
    }

    static void Pull(int frames = 3)
    {
        Input.SetKey(KeyCode.Mouse0, true);
        World.Run(frames);
        Input.SetKey(KeyCode.Mouse0, false);
        World.Run(30);
    }

    [Fact]
    public void C1_empty_gun_dry_fires_without_damage_reload_takes_a_magazine_single_and_burst_spend_one_and_three()
    {
        // With 0 rounds a pull plays dryFire and leaves the target at 100.
        var r = Range(Shoot.FireState.nb, 0);
        Pull();
        Assert.Same(r.ps.dryFire, r.ps.GetComponent<AudioSource>().lastOneShot);
        Assert.Equal(100, r.target.HP);
        r.gun.akimboTarget = r.ps.AkimboGun.transform;
        r.ps.akimboSwitch(); //akimbo: an empty gun held clicks once, not every frame
        Input.SetKey(KeyCode.Mouse0, true);
        World.Run(2);
        AudioSource audio = r.ps.GetComponent<AudioSource>();
        // After two held steps the last click is cleared, and three more held steps must play
        // nothing.
        audio.lastOneShot = null;
        World.Run(3);
        Assert.Null(audio.lastOneShot);
        Input.SetKey(KeyCode.Mouse0, false);
        r.ps.akimboSwitch();

        // Pressing R with no magazine in the inventory leaves the magazine at 0.
        World.Press(KeyCode.R);
        World.Run(40);
        Assert.Equal(0, r.gun.magCount);
        Inventory3D inv = Object.FindObjectOfType<Inventory3D>();
        ItemInfo mag = World.Add<ItemInfo>(World.Obj("Mag", Vector3.zero));
        // A 10-round ammobox is listed in the gun's ammoboxes and picked up into the inventory, so
        // the next R reloads from it. The result is magCount 10 and no magazines left.
        r.gun.ammoboxes = new[] { World.Add<ammobox>(mag.gameObject, a => a.ammoAmount = 10) };
        inv.pickupItem(mag);
        Input.SetKey(KeyCode.R, true);
        World.Run(2);
        Assert.True(r.ps.reloading);
        Input.SetKey(KeyCode.R, false);
        Pull(10); //a pull during the reload does nothing and does not lock the trigger
        Assert.Equal(10, r.gun.magCount);
        Assert.Equal(100, r.target.HP);
        Assert.Equal(0, inv.countMags(r.gun));

        // Single mode spends one round and deals one hit of 10, and the shot effect's end is at
        // the muzzle flash light.
        Pull(10);
        Assert.Equal(9, r.gun.magCount);
        Assert.Equal(r.gun.muzzleflashlight.transform.position, Object.FindObjectOfType<LightController>().GetComponent<shotEffectBatch>().end);
        Assert.Equal(90, r.target.HP);

        // A three-round burst takes the magazine from 9 to 6 and HP from 90 to 60, three hits of
        // 10.
        r.gun.fireMode = Shoot.FireState.b3;
        Pull();
        Assert.Equal(6, r.gun.magCount);
        Assert.Equal(60, r.target.HP);

        r.gun.fireMode = Shoot.FireState.a; //a reload started with the automatic trigger held ends the firing
        // A second 10-round box is there for the automatic reload. After 8 held steps some of the
        // 6 rounds are spent, and R is pressed with the trigger still held. Once the trigger is
        // released the magazine reads a full 10.
        inv.pickupItem(World.Add<ammobox>(World.Add<ItemInfo>(World.Obj("Mag", Vector3.zero)).gameObject, a => a.ammoAmount = 10).GetComponent<ItemInfo>());
        Input.SetKey(KeyCode.Mouse0, true);
        World.Run(8);
        Assert.True(r.gun.magCount < 6);
        World.Press(KeyCode.R);
        World.Run(15);
        Input.SetKey(KeyCode.Mouse0, false);
        World.Run(30);
        Assert.Equal(10, r.gun.magCount);
    }

    [Fact]
    public void C2_no_shot_while_a_blocker_is_held_until_allowed_or_reset()
    {
        // cantShoot and allowShoot take the blocking object, here a Loot menu. A pull while
        // blocked spends nothing, and allowShoot with the same object or resetAllowShoot restores
        // shooting, so the count goes 10, 10, 9, 9, 8.
        var r = Range(Shoot.FireState.nb, 10);
        GameObject menu = new GameObject("Loot");
        r.ps.cantShoot(menu);
        Pull();
        Assert.Equal(10, r.gun.magCount);
        r.ps.allowShoot(menu);
        Pull();
        Assert.Equal(9, r.gun.magCount);

        r.ps.cantShoot(menu);
        Pull();
        Assert.Equal(9, r.gun.magCount);
        r.ps.resetAllowShoot();
        Pull();
        Assert.Equal(8, r.gun.magCount);
    }

    [Fact]
    public void C3_look_point_follows_the_crosshair_selector_shows_on_sway_akimbo_fires_both_and_a_stab_ends()
    {
        var r = Range(Shoot.FireState.nb, 10);
        World.Run(5);
        // 9.75 is the near face of the torso box 10 m ahead, as traced in Range.
        Assert.Equal(9.75f, r.ps.cameraLookPoint.z, 2);
        //the look point is on the Enemy layer: past two crates, cursor free or locked
        GameObject[] crates = { World.Box("Crate", new Vector3(0, 1, 3), Vector3.one), World.Box("Crate", new Vector3(0, 1, 6), Vector3.one) };
        // The crates at z=3 and z=6 sit across the look ray at y=1, yet the look point stays at
        // 9.75 with the cursor both free and locked.
        World.Activate(crates);
        CameraPivot pivot = Object.FindObjectOfType<CameraPivot>();
        foreach (bool locked in new[] { false, true })
        {
            pivot.CursorLocked = locked;
            World.Run(2);
            Assert.Equal(9.75f, r.ps.cameraLookPoint.z, 2);
        }
        pivot.CursorLocked = false;
        foreach (GameObject c in crates) c.SetActive(false);
        // Before any mouse movement the mode selector is invisible, with opacity 0.
        Assert.Equal(0f, r.ps.modeSelector.SelectorOpacity, 1);
        // The floor's top is at y=-0.1. After two Tab presses the next pull takes 10 HP, a single
        // round's damage.
        World.Activate(World.Box("Floor", new Vector3(0, -0.6f, 0), new Vector3(40, 1, 40)));
        World.Press(KeyCode.Tab);
        World.Press(KeyCode.Tab);
        World.Run(1);
        Pull();
        Assert.Equal(90, r.target.HP);

        // The mouse jumps to the right screen edge. After 60 steps the sway passes 64 on y and the
        // selector shows. Its icon alpha is SelectorOpacity, on a 0–255 scale, divided by 255, so
        // 255 gives 1.
        Input.mousePosition = new Vector3(Screen.width, Screen.height / 2);
        World.Run(60);
        Assert.True(r.ps.swayAngle.y > 64);
        Assert.True(r.ps.modeSelector.SelectorOpacity > 50);
        Assert.Equal(r.ps.modeSelector.SelectorOpacity / 255f, r.ps.modeSelector.icon.color.a, 3);

        // In akimbo the second gun fires too, dropping it from 10 rounds to 9.
        r.gun.akimboTarget = r.ps.AkimboGun.transform;
        r.ps.akimboSwitch();
        Pull();
        Assert.Equal(9, r.ps.AkimboGun.magCount);

        // With weaponName Melee, Mouse2 starts the stab. After 60 steps the next pull must spend
        // rounds again, which shows the stab has ended.
        r.gun.weaponName = "Melee";
        World.Press(KeyCode.Mouse2);
        World.Run(60);
        Pull();
        Assert.True(r.gun.magCount < 9);
    }

    [Fact]
    public void C4_headshot_hurts_more_a_kill_ragdolls_with_a_thud_and_revive_restores()
    {
        World.Reset();
        var body = Body(new Vector3(0, 0, 10));
        // limbGun, 1 m up, faces +z into the torso box 10 m away, and headGun, 1.6 m up, faces the
        // head box.
        Shoot limbGun = Gun(new Vector3(0, 1f, 0)), headGun = Gun(new Vector3(0, 1.6f, 0));
        GameObject floor = World.Box("Floor", new Vector3(0, -0.5f, 10), new Vector3(20, 1, 20));
        World.Activate(floor, limbGun.gameObject, headGun.gameObject);
        World.Run(1);

        limbGun.fire();
        World.Run(10);
        // A limb hit takes the gun's 10. A head hit takes 30 (90 to 60), three times as much.
        Assert.Equal(90, body.hp.HP);
        headGun.fire();
        World.Run(10);
        Assert.Equal(60, body.hp.HP);

        // Two more head hits take HP from 60 to 0. After 60 steps the body is a ragdoll and its
        // thud has played, and revive then restores HP 100 and ends the ragdoll.
        for (int i = 0; i < 2; i++) { headGun.fire(); World.Run(10); }
        World.Run(60);
        Assert.True(body.hp.HP <= 0);
        Assert.True(body.boxes.isRagdoll);
        Assert.Same(body.boxes.thud, body.boxes.GetComponent<AudioSource>().lastOneShot);

        body.boxes.revive();
        Assert.Equal(100, body.hp.HP);
        Assert.False(body.boxes.isRagdoll);
    }

    // An EffectPool of that size, set as the inspector sets its private serialized field.
    static EffectPoolManager Pool(GameObject prefab, int size = 10)
    {
        // _objectLimit is set inside the Add callback, before Activate, so the pool already has
        // its size when the object comes up. getEffectPoolManager then returns the manager for
        // that prefab.
        System.Reflection.FieldInfo limit = typeof(EffectPool).GetField("_objectLimit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        World.Activate(World.Add<EffectPool>(World.Obj("EffectPool"), p => limit.SetValue(p, size)).gameObject);
        return EffectPool.Instance.getEffectPoolManager(prefab);
    }

    [Fact]
    public void C5_pooled_impact_plays_a_pooled_sound_on_particle_hit_and_the_pool_reuses_copies_in_turn()
    {
        World.Reset();
        GameObject sound = World.Obj("Sound"), sparks = World.Obj("Sparks");
        World.Add<AudioSource>(sound);
        World.Add<ParticleSystem>(sparks);
        // The sparks prefab plays particles and, on collision, uses a Decal projector and the
        // Sound object as its audio player.
        World.Add<ParticleCollision>(sparks, p => { p.Projector = World.Obj("Decal", Vector3.zero); p.AudioPlayer = sound; });
        EffectPoolManager pool = Pool(sparks, 12);
        Assert.Equal(12, pool.objlim);
        // The first copy is placed at (0,0,5) with its particle system playing.
        GameObject hit = pool.next(new Vector3(0, 0, 5), Quaternion.identity);
        Assert.True(hit.GetComponent<ParticleSystem>().isPlaying);

        // The collision message starts an AudioSource other than the Sound prefab's, at the hit's
        // position.
        hit.SendMessage("OnParticleCollision", new GameObject("Wall"));
        AudioSource played = System.Array.Find(Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying);
        Assert.NotSame(sound, played.gameObject);
        Assert.Equal(new Vector3(0, 0, 5), played.transform.position);

        // With objlim 12, the next 11 calls give other copies, and the 13th call overall hands
        // back the first copy, moved to the new position: copies come back in turn.
        for (int i = 1; i < pool.objlim; i++) Assert.NotSame(hit, pool.next(Vector3.zero, Quaternion.identity));
        Assert.Same(hit, pool.next(Vector3.up, Quaternion.identity));
        Assert.Equal(Vector3.up, hit.transform.position);
    }

    [Fact]
    public void C6_belt_shows_the_rounds_left_and_the_gun_heats_while_firing()
    {
        World.Reset();
        // A three-round burst gun with only 5 rounds, and a belt of 5 links, each checked by its
        // first child.
        Shoot gun = Gun(Vector3.zero, null, Shoot.FireState.b3, 5);
        GameObject belt = World.Obj("Belt", Vector3.zero, gun.transform);
        Transform[] links = System.Array.ConvertAll(new int[5], i => World.Child("Link", belt.transform).transform);
        World.Add<BulletBelt>(belt, b => { b.attachedGun = gun; b.links = links; b.singleBoolet = World.Obj("Round", Vector3.zero); });
        Light heat = World.Add<Light>(World.Obj("Heat", Vector3.zero));
        World.Add<overheat>(gun.gameObject, o => { o.shootscript = gun; o.heatlight = heat; o.timeleft = 1; });
        World.Activate(belt, heat.gameObject, gun.gameObject);
        World.Run(1);
        // shown counts the links whose first child is active: 5 before firing, 2 once the burst
        // has spent 3.
        System.Func<int> shown = () => System.Array.FindAll(links, l => l.GetChild(0).gameObject.activeSelf).Length;
        Assert.Equal(5, shown());

        // Firing heats the light within 8 steps, and 20 steps later, with timeleft 1, it is back
        // to 0.
        gun.fire();
        World.Run(8);
        Assert.True(heat.intensity > 0);
        World.Run(20);
        Assert.Equal(2, shown());
        Assert.Equal(0, heat.intensity);

        GameObject spike = World.Obj("Spike"); //a spike handed out again by the pool flies anew from its start
        World.Add<PenetratorTravel>(spike);
        // The spike pool keeps Pool's default of 10 copies.
        Pool(spike);
        penetrator pen = World.Add<penetrator>(World.Obj("Launcher", Vector3.zero), p => p.SpikePrefab = spike);
        World.Activate(pen.gameObject);
        World.Run(1);
        Transform wall = World.Child("Wall", null).transform;
        Vector3 hit = new Vector3(0, 0, 100);
        // The first spike becomes the wall's child and reaches z=100 within 20 steps. Ten more
        // spawns wrap the pool of 10, so the last of them reuses the first copy, which one step
        // later is back near its start, below z=50.
        pen.spawnSpike(wall, hit, Quaternion.identity);
        Transform first = wall.GetChild(0);
        World.Run(20);
        Assert.Equal(100, first.position.z, 1);
        for (int i = 0; i < 10; i++) pen.spawnSpike(wall, hit, Quaternion.identity);
        World.Run(1);
        Assert.True(first.position.z < 50);
    }

    // The player's per-limb health: five limb HitBoxes and a head, the HealthScript the sum goes to, the HUD numbers.
    static (PlayerHealth ph, HealthScript hs) Limbs()
    {
        World.Reset();
        GameObject player = World.Player(Vector3.zero);
        player.GetComponent<PlayerMovement>().enabled = false;
        World.Add<PlayerShootScript>(player).enabled = false;
        HealthScript hs = World.Add<HealthScript>(player);
        HitBox[] Limb(float x, float y, System.Action<HitBox> set)
        {
            GameObject b = World.Box("Limb", new Vector3(x, y, 0), Vector3.one * 0.2f, parent: player.transform);
            World.Activate(b);
            // Each limb comes back as a one-element array because PlayerHealth takes HitBox
            // arrays; the head takes the single box.
            return new[] { World.Add(b, set) };
        }
        World.Add<PlayerHealth>(player, p =>
        {
            // Arm boxes stand 3 m to either side at y 1.4 and leg boxes at y 0.4. The torso is at
            // y 3, and the head is at y 5 with HP 10.
            p.leftArm = Limb(-3, 1.4f, h => h.leftArm = true);
            p.rightArm = Limb(3, 1.4f, h => h.rightArm = true);
            p.leftLeg = Limb(-3, 0.4f, h => h.leftLeg = true);
            p.rightLeg = Limb(3, 0.4f, h => h.rightLeg = true);
            p.torso = Limb(0, 3f, h => { });
            p.head = Limb(0, 5f, h => { h.head = true; h.HP = 10; })[0];
            // In HealthAmounts, index 3 is the right leg and index 4 the torso, as the right-leg
            // shot and the torso hits show. The amounts add up to 60, the HealthScript HP the
            // first assert reads. maxHealthAmounts stays zero here, yet the heal test still stops
            // the left leg at its starting 10.
            p.HealthAmounts = new[] { 10, 10, 10, 10, 20 };
            p.maxHealthAmounts = new int[5];
            p.HPvalues = System.Array.ConvertAll(new int[5], i => World.Add<TMPro.TextMeshPro>(World.Obj("HP", Vector3.zero)));
            p.migraineVolume = World.Add<Volume>(player);
        });
        World.Activate(player);
        World.Run(1);
        return (player.GetComponent<PlayerHealth>(), hs);
    }

    [Fact]
    public void P3_a_shot_on_a_limb_hitbox_lowers_that_limb_and_a_head_hit_brings_the_migraine()
    {
        var p = Limbs();
        Assert.Equal(("10", "20", 60, 0f), (p.ph.HPvalues[0].text, p.ph.HPvalues[4].text, p.hs.HP, p.ph.migraineVolume.weight));
        // Turned to face -z, the NPC gun at (3,0.4,10) lines up with the right leg box 10 m away.
        Shoot npcGun = Gun(new Vector3(3, 0.4f, 10));
        npcGun.transform.rotation = Quaternion.LookRotation(Vector3.back);
        World.Activate(npcGun.gameObject);
        World.Run(1);
        npcGun.fire();
        World.Run(5);
        // The 10 damage empties the right leg to amount 0 and text "0". The HealthScript HP
        // becomes 51, with the zeroed leg counting as 1, while MaxHP stays 60.
        Assert.Equal(new[] { 10, 10, 10, 0, 20 }, p.ph.HealthAmounts);
        Assert.Equal("0", p.ph.HPvalues[3].text);
        Assert.Equal(10 + 10 + 10 + 1 + 20, p.hs.HP);
        Assert.Equal(60, p.hs.MaxHP);

        Assert.Equal(0f, p.ph.migraineVolume.weight);
        // A 4-damage head hit raises the migraine volume's weight from 0 to 1.
        p.ph.head.dodmg(4, npcGun.transform, false, false);
        Assert.Equal(1f, p.ph.migraineVolume.weight);
    }

    [Fact]
    public void P3_limb_damage_goes_below_zero_and_heal_is_capped_at_max()
    {
        var p = Limbs();
        // 25 damage on the 20-point torso gives -5, while its HP text stops at "0".
        p.ph.torso[0].dodmg(25, p.ph.transform, false, false);
        Assert.Equal(-5, p.ph.HealthAmounts[4]);
        Assert.Equal("0", p.ph.HPvalues[4].text);

        // A 1-point left leg wound (10 to 9) and two heals of 5 bring the leg back to 10 and the
        // torso from -5 to 4, which is 1 + 9 = 10 points healed.
        p.ph.leftLeg[0].dodmg(1, p.ph.transform, false, false);
        p.ph.heal(5);
        p.ph.heal(5);
        Assert.Equal(new[] { 10, 10, 10, 10, 4 }, p.ph.HealthAmounts);
    }
}
