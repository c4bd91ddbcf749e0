/*
 * Scene tests that each build a few objects with World and the helpers below, step frames with
 * World.Run, then assert on component fields, shader globals, volume weights, audio state, logged
 * lines or opened URLs. Each test begins with World.Reset so objects from earlier tests do not
 * carry over. Statics such as GameplaySystem settings, Debug.lines and Application.openedURLs are
 * shared, so a test that changes them restores or clears them itself. The World file turns off
 * test parallelization, which this shared state needs.
 */
using Kino.PostProcessing;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.ProBuilder;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// The new GameObject is active from the start, so nothing can be set on the component before
    /// it goes live; use World.Obj and World.Activate when fields must be set first.
    /// </summary>
    static T New<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

    /// <summary>
    /// Active box centred at (0, y, 0) on the Ground layer; Rain's RainFollow detects only that
    /// layer, so the floor and roof must carry it.
    /// </summary>
    static GameObject Box(string name, float y, Vector3 size, bool trigger = false)
    {
        GameObject go = World.Box(name, new Vector3(0, y, 0), size, trigger);
        go.layer = LayerMask.NameToLayer("Ground");
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// The floor's top face is at y 0 (centre -0.5, height 1), and the optional 10x10 roof spans y
    /// 3.75 to 4.25 above the player at the origin.
    /// </summary>
    static RainFollow Rain(bool roof)
    {
        World.Reset();
        Box("Ground", -0.5f, new Vector3(40, 1, 40));
        if (roof) Box("Roof", 4, new Vector3(10, 0.5f, 10));
        World.Activate(World.Player(Vector3.zero));
        New<ParticleSystem>("RainGround");
        return World.Add<RainFollow>(new GameObject("RainFollow"), r =>
        {
            r.layersDetected = LayerMask.GetMask("Ground");
            r.cam = New<CameraPivot>("CameraPivot").transform;
            r.ScreenRain = New<ParticleSystem>("ScreenRain");
            r.SpeedGravity = New<ParticleSystemForceField>("SpeedGravity");
            r.outsideSource = New<AudioSource>("Out");
            r.insideSource = New<AudioSource>("In");
            r.roofSource = New<AudioSource>("Roof");
        });
    }

    [Fact]
    public void E1_rain_wets_the_player_outdoors_and_an_interior_fades_the_rain_out()
    {
        // Outdoors, 50 frames (1 s at the 0.02 s default step) must wet the player, copy the value
        // into the global wetness float and keep the inside source silent.
        RainFollow rf = Rain(roof: false);
        World.Run(50);
        Assert.True(rf.wetness > 0f && rf.wetness == Shader.GetGlobalFloat("wetness") && rf.insideSource.volume == 0f);
        // At y 2, still under open sky, wetness is read on two frames in a row to show it stays
        // above 0.5.
        GameplaySystem.playerTransform.position = new Vector3(0, 2, 0);
        World.Run(1);
        float wet = rf.wetness;
        World.Run(1);
        Assert.True(wet > 0.5f && rf.wetness > 0.5f);

        AudioSource rain = New<AudioSource>("RainAudio");
        rain.Play();
        New<SaveHandler>("SaveHandler");
        // The trigger cube spans y 18 to 22 (centre 20, size 4), far above the player at y 2, so
        // the rain must still play after five frames.
        GameObject interior = Box("Interior", 20, new Vector3(4, 4, 4), trigger: true);
        World.Add<RainDisablerInterior>(interior, d => d.music = d.rain = rain.gameObject);
        World.Run(5);
        Assert.True(rain.isPlaying);
        // At y 19 the player's collider child, centred 1 unit above the root and 1.8 tall, lies
        // inside the cube; 60 frames give the fade time to stop the source.
        GameplaySystem.playerTransform.position = new Vector3(0, 19, 0);
        World.Run(60);
        Assert.False(rain.isPlaying);

        // leaving fades the rain back in, also from an interior that the player stood in when it started
        GameplaySystem.playerTransform.position = Vector3.zero;
        World.Run(60);
        Assert.True(rain.isPlaying);
        // The porch spans -2 to 2 on each axis, so the player at the origin is inside it from the
        // frame it is created.
        World.Add<RainDisablerInterior>(Box("Porch", 0, new Vector3(4, 4, 4), trigger: true), d => d.music = d.rain = rain.gameObject);
        World.Run(60);
        Assert.False(rain.isPlaying);
        // z 10 is past the porch's edge at z 2, and the restored rain must come back at full
        // volume 1.
        GameplaySystem.playerTransform.position = new Vector3(0, 0, 10);
        World.Run(60);
        Assert.True(rain.isPlaying && rain.volume == 1f);
    }

    [Fact]
    public void E1_rain_audio_mix_goes_inside_under_a_roof()
    {
        RainFollow rf = Rain(roof: true);
        World.Run(100);
        // The test also expects the global _MinHeight to read 3 with this roof in place.
        Assert.True(rf.insideSource.volume > 0.75f && rf.roofSource.volume < 0.01f && Shader.GetGlobalFloat("_MinHeight") == 3f);
    }

    /// <summary>
    /// Main camera at (300, 1.6, 400), a MeshRenderer using the Sky shader, and a
    /// LOWDISTANCEHACKSKY given that mesh and the supplied triggers; the object is active, so it
    /// starts at once.
    /// </summary>
    static LOWDISTANCEHACKSKY LowSky(params LOWDISTANCEHACKSKY.Trigger[] triggers)
    {
        new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(300, 1.6f, 400);
        MeshRenderer mesh = New<MeshRenderer>("LowSky");
        mesh.material = new Material(Shader.Find("Sky"));
        return World.Add<LOWDISTANCEHACKSKY>(mesh.gameObject, l => { l.thismesh = mesh; l.Triggers = triggers; });
    }

    [Fact]
    public void E2_sky_volume_weighs_the_player_distance_and_the_low_sky_follows_the_camera()
    {
        World.Reset();
        World.Activate(World.Player(new Vector3(300, 0, 400)));
        LOWDISTANCEHACKSKY low = LowSky();
        Volume v = New<Volume>("Sky");
        v.gameObject.AddComponent<originforsky>().sky = v.gameObject;
        World.Run(10);
        // With the player at (300, 0, 400) the Sky volume's weight is expected to come out at 5,
        // and the low-sky mesh must sit exactly on the camera.
        Assert.Equal(5f, v.weight, 3);
        Assert.Equal(new Vector3(300, 1.6f, 400), low.transform.position);
    }

    [Fact]
    public void E2_sky_fade_fires_faded_once()
    {
        World.Reset();
        int faded = 0, other = 0;
        // Only the trigger noted "faded" may fire, exactly once in 100 frames; the "start"
        // trigger's event must not run, and _Mask must end at 0.7.
        LOWDISTANCEHACKSKY low = LowSky(new LOWDISTANCEHACKSKY.Trigger { note = "start", assign = World.Ev(() => other++) },
                                        new LOWDISTANCEHACKSKY.Trigger { note = "faded", assign = World.Ev(() => faded++) });
        World.Run(100);
        Assert.Equal((1, 0), (faded, other));
        Assert.Equal(0.7f, low.thismesh.material.GetFloat("_Mask"), 3);
    }

    [Fact]
    public void E3_screen_effect_volumes_follow_their_calls_and_fade_out()
    {
        World.Reset();
        Volume hurtVol = New<Volume>("Hurt"), drunkVol = New<Volume>("Drunk"), possessVol = New<Volume>("Possess"), droneVol = New<Volume>("Drone");
        HurtTimer hurt = World.Add<HurtTimer>(hurtVol.gameObject, h => h.hurtVolume = hurtVol);
        DrunkEffect drunk = World.Add<DrunkEffect>(drunkVol.gameObject, d => d.AuMixer = new AudioMixer());
        possessVolume possess = possessVol.gameObject.AddComponent<possessVolume>();
        // The drone volume gets its own profile with Glitch and Recolor overrides so its jitter
        // can be read back.
        droneVol.profile = ScriptableObject.CreateInstance<VolumeProfile>();
        Glitch glitch = droneVol.profile.Add<Glitch>();
        droneVol.profile.Add<Recolor>();
        DroneVolume drone = droneVol.gameObject.AddComponent<DroneVolume>();
        brightnessslider bright = World.Add<brightnessslider>(new GameObject("Brightness"), b =>
        {
            b.uimaterial = new Material(Shader.Find("UI"));
            b.uimage = b.gameObject.AddComponent<Image>();
            b.slide = b.gameObject.AddComponent<Slider>();
            // With the slider set to 0.5 below, the image's red channel is expected at 0.75, that
            // is 0.5 times this 1.5.
            b.slidertimes = 1.5f;
        });
        // One frame lets every component start before the calls below set their targets.
        World.Run(1);

        hurt.setTimer(1f);
        drunk.getDrunk(50f);
        possess.volumeOnOff(true);
        drone.volumeOnOff(true);
        drone.droneDistance(0.5f);
        bright.slide.value = 0.5f;
        bright.changedcolor();
        World.Run(10);
        // After 10 frames (0.2 s) of a 1 s hurt timer the weight is between 0.7 and 0.9; after 50
        // more (1.2 s in all) it must be 0.
        Assert.InRange(hurtVol.weight, 0.7f, 0.9f);
        // The Drunkenness value on the mixer must equal the drunk volume's weight exactly.
        Assert.True(drunk.AuMixer.GetFloat("Drunkenness", out float level) && level > 0f && level == drunkVol.weight);
        // droneDistance(0.5) must land directly in the Glitch jitter value.
        Assert.True(possessVol.weight > 0.6f && droneVol.weight > 0.9f && glitch.jitter.value == 0.5f);
        Assert.Equal(0.75f, bright.uimage.color.r, 3);
        World.Run(50);
        Assert.Equal(0f, hurtVol.weight);
    }

    [Fact]
    public void E4_elevator_goes_to_the_selected_floor_carrying_the_player_and_opens_its_doors()
    {
        World.Reset();
        // The player stands at y 0.1, the top face of the 0.2-thick lift floor; the second,
        // trigger collider spans 0 to 2 above the lift and covers the player.
        GameObject player = World.Player(new Vector3(0, 0.1f, 0));
        // A separate elevator serves as the door with its own destinations; it is listed as floor
        // 1's door, while floor 0 has an empty door list.
        elevator door = New<elevator>("Door");
        (door.movementSpeed, door.destinations) = (4f, new[] { new Vector3(2, 5, 0), new Vector3(2, 7, 0) });
        GameObject lift = Box("Lift", 0, new Vector3(4, 0.2f, 4));
        World.Add<BoxCollider>(lift, b => { b.isTrigger = true; b.center = Vector3.up; b.size = new Vector3(4, 2, 4); });
        elevator el = World.Add<elevator>(lift, e =>
        {
            e.movementSpeed = 2f;
            e.destinations = new[] { Vector3.zero, new Vector3(0, 5, 0) };
            e.elevatordoors = new[] { new elevator.eledoor { doors = new elevator[0] }, new elevator.eledoor { doors = new[] { door } } };
        });
        World.Activate(player);
        World.Run(10);

        // At speed 2 the 5 units to (0, 5, 0) take 2.5 s, 125 of the 200 frames, leaving time for
        // the door to reach (2, 7, 0) and for the carried player to end near y 5.
        el.selectFloor(1);
        World.Run(200);
        Assert.True(lift.transform.position == new Vector3(0, 5, 0) && door.transform.position == new Vector3(2, 7, 0));
        Assert.InRange(player.transform.position.y, 4.9f, 5.5f);
    }

    [Fact]
    public void E5_loading_screen_loads_the_named_scene_stops_music_and_donotdestroy_survives()
    {
        World.Reset();
        bool built = false;
        // The callback sets built only when the Level2 scene is actually built.
        SceneManager.RegisterScene("Level2", () => built = true);
        LoadingScreen ls = World.Add<LoadingScreen>(new GameObject("Menu"), l => l.bar = l.gameObject.AddComponent<Image>());
        donotdestroy keep = New<donotdestroy>("Keep");
        World.Run(1);

        ls.loadLevel("Level2");
        World.Run(2);
        Assert.True(built && SceneManager.GetActiveScene().name == "Level2");
        Assert.Equal("StopMainMenu", LiveMusicManager.EVNEVO.lastEvent);
        // The old scene's LoadingScreen compares equal to null once destroyed, while the
        // donotdestroy object survives the load.
        Assert.True(ls == null && keep != null);
    }

    static realtimetimer Timer(float seconds)
    {
        // The component sits on the Minutes Text, with a second Text for seconds and the starting
        // count in seconds.
        return World.Add<realtimetimer>(New<Text>("Minutes").gameObject, t => (t.minutes, t.seconds, t.secondtimer) = (t.GetComponent<Text>(), New<Text>("Seconds"), seconds));
    }

    [Fact]
    public void E6_timer_counts_scaled_time_and_build_date_shows_player_position()
    {
        World.Reset();
        // useScaledTime is global settings state, so the finally block resets it even when an
        // assertion fails.
        GameplaySystem.settingsSystem.useScaledTime = true;
        try
        {
            TimeController tc = World.Add<TimeController>(new GameObject("GameMode"), t => t.timescaleSetting = 2f);
            New<SystemLauncher>("Launcher").gameModeObject = tc.gameObject;
            realtimetimer timer = Timer(0f);
            World.Activate(World.Player(new Vector3(1, 2, 3)));
            new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            Text build = New<Text>("Build");
            build.text = "Build 2021-03-01";
            build.gameObject.AddComponent<BuildDate>();
            // 55 frames of 0.02 s are 1.1 s of real time; the expected "02" seconds holds only if
            // the timer counts with the timescale of 2 set on the game mode.
            World.Run(55);
            Assert.Equal("02", timer.seconds.text);
            // The player's position is expected on a new line after the text that was already
            // there.
            Assert.StartsWith("Build 2021-03-01\n" + new Vector3(1, 2, 3), build.text);
        }
        finally { GameplaySystem.settingsSystem.useScaledTime = false; }
    }

    [Fact]
    public void E6_timer_rolls_59_seconds_over_into_the_next_minute()
    {
        World.Reset();
        // Starting at 59.5 s, 30 frames add 0.6 s and cross 60, so the display must roll over to
        // minute 01 and seconds 00.
        realtimetimer timer = Timer(59.5f);
        World.Run(30);
        Assert.Equal(("01", "00"), (timer.minutes.text, timer.seconds.text));
    }

    [Fact]
    public void E7_decal_flipbook_steps_frames_and_animations_and_rotations_are_randomized()
    {
        World.Reset();
        World.Activate(World.Player(Vector3.zero));
        DecalProjector projector = New<DecalProjector>("Decal");
        projector.transform.position = new Vector3(0, 0, 5);
        Material[] frames = { new Material(Shader.Find("f0")), new Material(Shader.Find("f1")), new Material(Shader.Find("f2")) };
        animatematerial am = World.Add<animatematerial>(projector.gameObject, a => { a.animatedmaterial = projector; a.frames = frames; a.waittime = 0.1f; });
        New<AnimatedDecalController>("Decals");
        Animation anim = World.Add<Animation>(new GameObject("Crowd"), a => a.clip = new AnimationClip { name = "idle", length = 2f });
        animationrandomizer rnd = World.Add<animationrandomizer>(anim.gameObject, r => r.anim = anim);
        randomizeRotation rock = New<randomizeRotation>("Rock");

        // Frames switch every 0.1 s; 8 steps of 0.03 s make 0.24 s, two switches, so index 2, the
        // last of three, must be on the projector.
        World.Run(8, 0.03f);
        Assert.True(am.currentframe == 2 && projector.material == frames[2]);
        // The projector at z 5 is 5 units from the player at the origin.
        Assert.Equal(5f, am.distance, 3);
        // The idle clip must start at the randomizer's random value divided by 100 as its
        // normalized time.
        Assert.True(anim.IsPlaying("idle") && anim["idle"].normalizedTime == rnd.random / 100f);
        Assert.NotEqual(Quaternion.identity, rock.transform.localRotation);
    }

    [Fact]
    public void E8_dj_cycles_songs_and_audio_debug_lists_sources_playing_a_clip()
    {
        World.Reset();
        AudioClip a = new AudioClip(), b = new AudioClip();
        DJscript dj = World.Add<DJscript>(new GameObject("DJBooth"), d =>
        {
            d.songs = new[] { a, b };
            d.sourcescuffed = d.gameObject.AddComponent<AudioSource>();
            d.unscuffed = d.gameObject.AddComponent<AudioSource>();
        });
        World.Run(1);
        // After one frame the first song is on unscuffed and sourcescuffed is playing.
        Assert.True(dj.unscuffed.clip == a && dj.sourcescuffed.isPlaying);
        dj.nextsong();
        // nextsong moves both sources to the second song at once, with no frame in between.
        Assert.True(dj.sourcescuffed.clip == b && dj.unscuffed.clip == b);

        // Only lines logged when AudioDebug activates are compared; both booth sources now hold
        // clip b, so the booth's name appears twice.
        Debug.lines.Clear();
        World.Add<AudioDebug>(World.Obj("AudioDebug", Vector3.zero), d => d.findClip = b).gameObject.SetActive(true);
        Assert.Equal(new[] { "DJBooth", "DJBooth" }, Debug.lines);
    }

    [Fact]
    public void E9_patreon_buttons_open_their_addresses()
    {
        World.Reset();
        Application.openedURLs.Clear();
        patreon links = New<patreon>("Links");
        Button button = links.gameObject.AddComponent<Button>();
        button.onClick.AddListener(links.Patreon);
        // The first address comes through the Button's click listener, the second from a direct
        // call, and both must be recorded in that order.
        button.OnPointerClick(null);
        links.discord();
        Assert.Equal(new[] { "https://patreon.com/examplestudio", "https://discordapp.com/invite/EXAMPLE" }, Application.openedURLs);
    }

    [Fact]
    public void E10_console_commands_teleport_toggle_debug_and_block_saves()
    {
        World.Reset();
        GameObject player = World.Player(Vector3.zero);
        new GameObject("Roof Spot").transform.position = new Vector3(5, 3, 0);
        SaveHandler saves = New<SaveHandler>("SaveHandler");
        InputField field = New<InputField>("Field");
        dronehack d = World.Add<dronehack>(new GameObject("Hack"), h =>
        {
            field.transform.SetParent(h.transform);
            h.console = field;
            h.listofcommands = field.gameObject.AddComponent<Text>();
            h.consolecommandenabledinbuild = true;
        });
        World.Activate(player);
        World.Run(1);
        // The key is left held, unlike World.Press, so the frame sees it down and opens the
        // console field.
        Input.SetKey(KeyCode.BackQuote, true);
        World.Run(1);
        Assert.True(field.gameObject.activeSelf);

        // Commands run in order; the last names no object, so the player must stay at Roof Spot's
        // position from the first, and each submission clears the field.
        foreach (string command in new[] { "teleport Roof Spot", "debug", "blocksaves", "teleport Nobody" })
        {
            field.text = command;
            d.submitconsolecommand();
        }
        Assert.Equal(new Vector3(5, 3, 0), player.transform.position);
        Assert.True(d.debugmode && d.blocksaves && saves.blockSavesOnThisScene && field.text == "");
        // The field was parented under Hack while the component was set up, so its hierarchy path
        // reads Hack/Field.
        Assert.True(PeriTools.GetTransformHierarchy(field.transform, out string path) && path == "Hack/Field");
    }

    [Fact]
    public void E11_memorial_fix_gives_statues_the_avatar_and_probuilder_manager_collects_meshes()
    {
        World.Reset();
        Animator statue = New<Animator>("Statue");
        Avatar avatar = new Avatar();
        editorfixmemorial fix = World.Add<editorfixmemorial>(new GameObject("Memorial"), f => { f.controller = avatar; f.begin = true; });
        // The statue is parented after the editorfixmemorial is added with begin set; one frame
        // lets it assign the avatar, record the statue's transform and clear begin.
        statue.transform.SetParent(fix.transform);
        ProBuilderMesh pb = New<ProBuilderMesh>("Stairs");
        ProbuilderManager manager = New<ProbuilderManager>("ProBuilder");
        World.Run(1);
        // Turning the manager off and on runs its enable path again after the Stairs mesh exists;
        // it must then list exactly that object.
        manager.enabled = false;
        manager.enabled = true;
        Assert.True(statue.avatar == avatar && !fix.begin && fix.transforms[0] == statue.transform);
        Assert.Equal(new[] { pb.gameObject }, manager.pgms);
    }
}
