/*
 * Checks the lighting system: lamps carrying lightDetector components report light to a
 * LightController, which passes attenuation to the player's MaterialController. The tests also
 * cover muzzle flashes, light bulbs, quality and draw-distance settings, cookies and swapping the
 * player, plus separate shadow-map, flare and shadow-fade components. Scene() resets the world,
 * creates and activates the player with its MaterialController, then asks World.Lights for a
 * controller and one lamp. Most checks run tens of frames before reading the values.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering.HighDefinition;
using Xunit;

public class LightingTests
{
    // The player with its MaterialController, then World.Lights with the lamp at lightPos.
    static (LightController lc, MaterialController mat, lightDetector det) Scene(Vector3 lightPos, bool lightOn = true, Action<GameObject> setup = null)
    {
        World.Reset();
        GameObject player = World.Player(Vector3.zero);
        MaterialController mat = World.Add<MaterialController>(player);
        // The player is activated before World.Lights builds the controller and lamp.
        World.Activate(player);
        var (lc, det) = World.Lights(lightPos, lightOn, setup);
        return (lc, mat, det);
    }

    [Fact]
    public void L1_lit_player_near_a_light_gets_attenuation_far_or_off_gets_none()
    {
        // A lamp 3 units overhead gives attenuation above zero. At 200 units away, or switched
        // off, the controller reports exactly zero.
        var near = Scene(new Vector3(0, 3, 0));
        World.Run(60);
        Assert.True(near.lc.LerpedAttenuation > 0f);
        Assert.True(near.mat.attenuation > 0f);

        var far = Scene(new Vector3(0, 3, 200));
        World.Run(60);
        Assert.Equal(0f, far.lc.LerpedAttenuation);
        Assert.Equal(0f, far.mat.attenuation);

        var off = Scene(new Vector3(0, 3, 0), lightOn: false);
        World.Run(60);
        Assert.Equal(0f, off.lc.LerpedAttenuation);

        // findLights gives the sun and a bare lamp detectors (setProperties) and lists the switched-off lamp, which
        // updateLights switches on because the player stands near it; the bare lamp over the player counts at once.
        GameObject bare = World.Obj("BareLamp", new Vector3(1, 3, 0));
        World.Add<Light>(bare, l => { l.type = LightType.Spot; l.range = 10f; });
        World.Add<HDAdditionalLightData>(bare);
        World.Activate(bare);
        off.lc.findLights();
        World.Run(60);
        Light sun = off.lc.directionalLight;
        // The sun's detector copies its light's range and points back to the controller.
        Assert.Equal(sun.range, sun.GetComponent<lightDetector>().range);
        Assert.Same(off.lc, sun.GetComponent<lightDetector>().LC);
        Assert.True(off.det.enabled);
        Assert.True(off.lc.LerpedAttenuation > 0f);
        Assert.True(bare.GetComponent<lightDetector>().attenuation > 0f);
    }

    [Fact]
    public void L1_lights_update_again_after_the_player_is_briefly_gone_and_each_detector_counts_once()
    {
        var s = Scene(new Vector3(0, 3, 0));
        World.Run(5);
        // The lamp directly overhead has the player in range, and positionOnPlane maps (2,0,1) to
        // the lamp's own position.
        Assert.True(s.det.playerInRange);
        Assert.True(s.det.positionOnPlane(new Vector3(2, 0, 1)) == new Vector3(0, 3, 0));
        // The player is switched off for 5 frames, then brought back 100 units away; the detector
        // must notice that it has left range, so updates resumed.
        s.mat.gameObject.SetActive(false);
        World.Run(5);
        s.mat.gameObject.SetActive(true);
        s.mat.transform.position = new Vector3(0, 0, 100);
        World.Run(5);
        Assert.False(s.det.playerInRange);

        // a lamp put out and lit by a muzzle flash is counted once when it comes on again; a removed lamp stays out
        var off = Scene(new Vector3(0, 3, 0), setup: ctl => World.Add<shotEffectBatch>(ctl));
        lightDetector removed = World.Lamp(new Vector3(1, 3, 0));
        World.Activate(removed.gameObject);
        World.Run(2);
        // Both lamps are disabled and removed from the controller before the muzzle flash relights
        // one of them.
        foreach (lightDetector d in new[] { off.det, removed }) { d.enabled = false; off.lc.removeDetector(d); }
        off.lc.muzzleFlash(off.det, false);
        UnityEngine.Object.Destroy(removed.gameObject);
        off.lc.removeLight(removed);
        World.Run(5);
        // Assert.Single with an expected value checks that the relit lamp appears exactly once.
        Assert.Single(off.lc.activeDetectors, off.det);
        Assert.DoesNotContain(removed, off.lc.activeDetectors);
    }

    [Fact]
    public void Rules_a_spot_light_counts_only_in_range_and_not_through_a_wall()
    {
        var far = Scene(new Vector3(0, 3, 40));
        World.Run(60);
        // At 40 units the lamp's own detector still sees light, but the controller adds nothing,
        // so the lamp is out of range.
        Assert.True(far.det.attenuation > 0f);
        Assert.Equal(0f, far.lc.LerpedAttenuation);

        var walled = Scene(new Vector3(0, 3, 0));
        // A ceiling on the Walls layer between player and lamp leaves the detector in range with
        // light, yet the controller reports zero.
        GameObject wall = World.Box("Ceiling", new Vector3(0, 2, 0), new Vector3(4, 0.2f, 4));
        wall.layer = LayerMask.NameToLayer("Walls");
        World.Activate(wall);
        World.Run(60);
        Assert.True(walled.det.attenuation > 0f && walled.det.playerInRange);
        Assert.Equal(0f, walled.lc.LerpedAttenuation);
    }

    [Fact]
    public void L2_muzzle_flash_bulbs_settings_cookies_and_new_player_reach_the_lighting()
    {
        ParticleSystem tracer = null;
        var s = Scene(new Vector3(0, 3, 200), setup: ctl =>
        {
            GameObject holder = World.Obj("EffectHolder", new Vector3(0, 1, 0));
            tracer = World.Add<ParticleSystem>(holder);
            World.Activate(holder);
            World.Add<shotEffectBatch>(ctl, b => b.effectHolder = holder.transform);
        });
        GameObject gun = World.Obj("MuzzleLight", new Vector3(0, 1.5f, 1f));
        World.Add<Light>(gun);
        // A muzzle light with a 0.3 range right in front of the player; the scene's lamp at 200
        // units and the bulb lamp at 100 contribute nothing, so attenuation starts at zero.
        lightDetector muzzle = World.Add<lightDetector>(gun, d => d.range = 0.3f);
        lightDetector bulbLamp = World.Lamp(new Vector3(0, 3, 100), bulbs: 2);
        World.Activate(gun, bulbLamp.gameObject);
        World.Run(20);
        Assert.Equal(0f, s.lc.LerpedAttenuation);

        // The flash raises attenuation and plays the tracer particles; after 200 more frames
        // attenuation is below 1.
        s.lc.muzzleFlash(muzzle, true);
        World.Run(20);
        Assert.True(s.lc.LerpedAttenuation > 0f);
        Assert.True(tracer.isPlaying);
        World.Run(200);
        Assert.True(s.lc.LerpedAttenuation < 1f);

        LightBulb[] bulbs = bulbLamp.GetComponentsInChildren<LightBulb>();
        // Destroying one of the two bulbs keeps the lamp on; it switches off only once both are
        // gone, and remaking one bulb turns it back on.
        bulbLamp.destroyLightBulb(bulbs[0]);
        Assert.True(bulbLamp.enabled);
        foreach (LightBulb b in bulbs) bulbLamp.destroyLightBulb(b);
        Assert.False(bulbLamp.enabled);
        s.lc.findLights();
        // Quality 0 turns shadows off and quality 3 gives hard shadows.
        s.lc.setQualitySetting(0);
        Assert.Equal(LightShadows.None, bulbLamp.GetComponent<Light>().shadows);
        s.lc.setQualitySetting(3);
        Assert.Equal(LightShadows.Hard, bulbLamp.GetComponent<Light>().shadows);
        bulbLamp.remakeLightBulb(bulbs[0]);
        Assert.True(bulbLamp.enabled);
        foreach (LightBulb b in bulbs) bulbLamp.remakeLightBulb(b);
        Assert.True(bulbLamp.enabled);

        s.lc.setDrawDistance(80f);
        World.Run(2);
        // Two frames after the call, the draw distance reaches the detector's detection range.
        Assert.Equal(80f, s.det.detectionRange);

        Texture2D a = new Texture2D(4, 4), b2 = new Texture2D(4, 4);
        // The same texture always gives the same cookie result, and a different texture gives a
        // different one.
        Assert.Equal(s.lc.assignCookie(a), s.lc.assignCookie(a));
        Assert.NotEqual(s.lc.assignCookie(a), s.lc.assignCookie(b2));

        // Untagging the old player and loading the new body moves the controller reference to the
        // new MaterialController and clears it on the old one.
        s.mat.gameObject.tag = "Untagged";
        GameObject body = World.Player(new Vector3(0, 0, 1));
        MaterialController newMat = World.Add<MaterialController>(body);
        World.Activate(body);
        s.lc.LoadInNewPlayer();
        World.Run(20);
        Assert.Null(s.mat.lightController);
        Assert.Same(s.lc, newMat.lightController);
        Assert.True(newMat.attenuation > 0f);
    }

    [Fact]
    public void L3_shadow_maps_every_few_frames_flare_fades_behind_a_wall_shadow_globals_follow_the_player()
    {
        World.Reset();
        GameObject lamp = World.Obj("Lamp", Vector3.zero);
        HDAdditionalLightData data = World.Add<HDAdditionalLightData>(lamp);
        // With framesToSkip 3, eight frames produce 2 shadow map requests.
        World.Add<lightupdaterlowperformance>(lamp, u => u.framesToSkip = 3);

        GameObject cam = World.Obj("Camera", new Vector3(1, 1, -5));
        World.Add<CameraPivot>(cam, c => { c.Cam = World.Add<Camera>(cam); c.appearance = CamAppearance.angled; });
        GameObject flare = World.Obj("Flare", new Vector3(1, 1, 0));
        World.Add<ParticleSystem>(flare);
        ParticleSystemRenderer psr = World.Add<ParticleSystemRenderer>(flare);
        World.Add<LightFlickerEffect>(flare);
        Light glow = World.Add<Light>(flare);
        // The camera at z=-5 looks at the flare at z=0 through the wall at z=-1.
        World.Add<particleFlare>(flare, f => { f.fadeRange = 4f; f.blockingLayers = LayerMask.GetMask("Default"); f.attachedLight = glow; });
        GameObject wall = World.Box("Wall", new Vector3(1, 1, -1), new Vector3(3, 3, 0.2f));

        GameObject player = World.Player(new Vector3(3, 0, 4));
        World.Add<PlayerController>(player);
        GameObject fade = World.Obj("ShadowFade", Vector3.zero);
        World.Add<smoothshadowfade>(fade, f => { f.sun = glow; f.fadeDistance = 12f; });
        World.Activate(lamp, cam, flare, wall, player, fade);

        World.Run(8);
        Assert.Equal(2, data.shadowMapRequests);

        MaterialPropertyBlock block = new MaterialPropertyBlock();
        psr.GetPropertyBlock(block);
        // While the wall blocks the view, opacity is below 0.5 and the glow light is off; with the
        // wall gone, opacity returns to 1.
        Assert.True(block.GetFloat("Opacity") < 0.5f);
        Assert.False(glow.enabled);
        wall.SetActive(false);
        World.Run(2);
        psr.GetPropertyBlock(block);
        Assert.Equal(1f, block.GetFloat("Opacity"));

        // The shadow fade publishes the player's position, with w set to 0, and the fade distance
        // of 12 as shader globals.
        Assert.Equal(new Vector4(3, 0, 4, 0), Shader.GetGlobalVector("playerPos"));
        Assert.Equal(12f, Shader.GetGlobalFloat("fadeDistance"));
    }
}
