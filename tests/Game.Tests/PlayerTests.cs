/*
 * These xUnit facts build small scenes through the World helper and feed simulated keys and mouse
 * axes through Input. They advance frames with World.Run, then assert on transforms, animator
 * parameters and component fields of the player setup. Each test starts with World.Reset so
 * objects from earlier tests do not carry over, then creates objects, adds components through
 * optional configuration callbacks and calls World.Activate before any frames run. Floor and
 * Highlighter are shared builders, and QuestTests reuses Highlighter. Keys are released with
 * Input.SetKey(..., false) wherever their effect must stop before the next step.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// Builds a 200 by 200 box one unit thick, centered at y -0.5, so its top face lies at y 0,
    /// where every player in these tests spawns.
    /// </summary>
    static GameObject Floor()
    {
        return World.Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200));
    }

    [Fact]
    public void P1_keys_and_mouse_walk_sprint_crouch_and_jump_the_player()
    {
        // A single frame of Mouse X at 90 turns the player before walking. The asserts then expect
        // W to move the player along +x with z staying near zero, so the turn must swing the
        // forward direction onto the x axis.
        World.Reset();
        GameObject player = World.ScenePlayer(Vector3.zero);
        World.Activate(Floor(), player);
        Animator anim = player.GetComponentInChildren<Animator>();
        Input.SetAxis("Mouse X", 90);
        World.Run(1);
        Input.SetAxis("Mouse X", 0);
        Input.SetKey(KeyCode.W, true);
        World.Run(50);
        float walked = player.transform.position.x;
        Assert.True(walked > 2f && Mathf.Abs(player.transform.position.z) < 0.01f);
        // W alone gives no sideways input, so StrafeSpeed must stay near zero, and a plain walk
        // keeps CharacterSpeed below 1.
        Assert.True(anim.GetFloat("CharacterSpeed") < 1f && Mathf.Abs(anim.GetFloat("StrafeSpeed")) < 0.1f);
        Input.SetKey(KeyCode.LeftShift, true);
        World.Run(50);
        // Sprint check: the next 50 frames must cover more than 1.8 times the walked distance. For
        // example, if walking reached x 3, x must rise by more than 5.4 during the sprint.
        Assert.True(player.transform.position.x - walked > 1.8f * walked);

        // W is released before crouching, so the crouch is tested standing still. Two frames must
        // be enough for the animator flag and the controller height.
        Input.SetKey(KeyCode.W, false);
        Input.SetKey(KeyCode.LeftControl, true);
        World.Run(2);
        Assert.True(anim.GetBool("isCrouched"));
        // The controller height is compared to three decimal places against 0.9.
        Assert.Equal(0.9f, player.GetComponent<CharacterController>().height, 3);
        Input.SetKey(KeyCode.LeftControl, false);
        // Control is released before Space is pressed, so the jump is tested without crouch held.
        // After 10 frames the player must be more than one unit above the floor top.
        Input.SetKey(KeyCode.Space, true);
        World.Run(10);
        Assert.True(player.transform.position.y > 1f);
    }

    [Fact]
    public void P2_spawn_at_player_start_restore_saved_position_and_look_at_a_speaker()
    {
        // The player spawns at the origin, but usePlayerStart must move it onto the PlayerStart
        // object at (5,0,5) within three frames.
        World.Reset();
        GameObject start = World.Obj("Start", new Vector3(5, 0, 5));
        World.Add<PlayerStart>(start);
        GameObject player = World.ScenePlayer(Vector3.zero);
        PlayerMovement move = player.GetComponent<PlayerMovement>();
        move.usePlayerStart = true;
        GameObject npc = World.Obj("NPC", new Vector3(10, 0, 5));
        World.Activate(Floor(), start, player, npc);
        World.Run(3);
        Assert.True(Vector3.Distance(new Vector3(5, 0, 5), player.transform.position) < 0.01f);

        // deserializePos must place the player at the saved position (2,0,3), checked within 0.01.
        // The second argument is passed as 0.
        move.deserializePos(new Vector3(2, 0, 3), 0);
        World.Run(3);
        Assert.True(Vector3.Distance(new Vector3(2, 0, 3), player.transform.position) < 0.01f);

        // From (2,0,3) the NPC at (10,0,5) lies in the direction (8,0,2). After 30 frames the
        // player's forward vector must be within one degree of that direction.
        move.startConversation(npc.transform);
        World.Run(30);
        Assert.True(Vector3.Angle(player.transform.forward, new Vector3(8, 0, 2)) < 1f);
    }

    [Fact]
    public void P2_rules_a_blocked_player_stays_and_no_fall_damage_zones_stop_fall_damage()
    {
        World.Reset();
        // The soft-landing box is a 4-unit cube centered at (0,1,20), built with World.Box's extra
        // true argument. The last fall in this test, at z 20, lands inside it.
        GameObject zone = World.Box("Soft landing", new Vector3(0, 1, 20), new Vector3(4, 4, 4), true);
        World.Add<NoFallDamage>(zone);
        GameObject player = World.ScenePlayer(Vector3.zero);
        PlayerMovement move = player.GetComponent<PlayerMovement>();
        World.Add<HealthScript>(player);
        // Limb creates a child object under the player and adds a HitBox configured by the
        // callback, so each leg and the head are separate hit boxes.
        HitBox Limb(Action<HitBox> set) => World.Add(World.Child("Limb", player.transform), set);
        PlayerHealth ph = World.Add<PlayerHealth>(player, p =>
        {
            p.leftLeg = new[] { Limb(h => h.leftLeg = true) }; p.rightLeg = new[] { Limb(h => h.rightLeg = true) }; p.head = Limb(h => h.HP = 8);
            // HealthAmounts holds five values. Indices 2 and 3 are summed as leg health below and
            // start at 20 each, giving a full total of 40.
            p.HealthAmounts = new[] { 8, 8, 20, 20, 8 }; p.maxHealthAmounts = new int[5]; p.migraineVolume = World.Add<Volume>(player);
        });
        World.Activate(Floor(), zone, player);
        GameObject menu = new GameObject("Menu");
        // UnallowMovement takes a blocking object. While the menu blocks movement, holding W for
        // 20 frames must leave z at exactly 0. AllowMovement with the same object lifts the block,
        // and the player then moves past z 0.5.
        move.UnallowMovement(menu);
        Input.SetKey(KeyCode.W, true);
        World.Run(20);
        Assert.Equal(0f, player.transform.position.z, 3);
        move.AllowMovement(menu);
        World.Run(20);
        Assert.True(player.transform.position.z > 0.5f);
        Input.SetKey(KeyCode.W, false);

        // There are two falls from y 20. Each must bring the leg total below the previous total,
        // starting from the full 40. legs is updated after each pass, so the second fall is
        // compared against the already reduced value.
        for (int legs = 40, fall = 0; fall < 2; fall++, legs = ph.HealthAmounts[2] + ph.HealthAmounts[3])
        {
            move.TeleportPlayer(new Vector3(0, 20, 0));
            World.Run(120);
            Assert.True(ph.HealthAmounts[2] + ph.HealthAmounts[3] < legs);
        }
        // hurt records the leg total after the two damaging falls. The following two landings must
        // leave it unchanged.
        int hurt = ph.HealthAmounts[2] + ph.HealthAmounts[3];
        // A fall from y 30 is cut short by teleporting back to the floor after 100 frames. This
        // landing is checked together with the next one.
        move.TeleportPlayer(new Vector3(0, 30, 0));
        World.Run(100);
        move.TeleportPlayer(Vector3.zero); //mid-fall back to the floor: the fall's speed goes
        World.Run(5);
        // This teleport to y 20 passes true as its second argument. One assertion afterwards
        // covers both the interrupted fall and this landing: neither may change the leg total.
        move.TeleportPlayer(new Vector3(0, 20, 0), true);
        World.Run(120);
        Assert.Equal(hurt, ph.HealthAmounts[2] + ph.HealthAmounts[3]);
        // heal(6) must add exactly 6 to the leg total. dmgJumpModifier must then equal that total
        // divided by the full 40; for example, a total of 28 gives 0.7.
        ph.heal(6);
        Assert.Equal(hurt + 6, ph.HealthAmounts[2] + ph.HealthAmounts[3]);
        Assert.Equal((hurt + 6) / 40f, move.dmgJumpModifier, 3);
        // The fall from y 30 at z 20 ends inside the NoFallDamage box. There, CanTakeFallDamage
        // must report false and possibleDamage must be zero.
        move.TeleportPlayer(new Vector3(0, 30, 20));
        World.Run(150);
        Assert.False(move.CanTakeFallDamage());
        Assert.Equal(0f, move.possibleDamage);
    }

    [Fact]
    public void P4_next_skin_swaps_models_hands_renderers_over_and_switches_first_person()
    {
        World.Reset();
        GameObject player = World.ScenePlayer(Vector3.zero);
        World.Add<ItemInfo>(player);
        GameObject zoom = World.Obj("BackZoom", Vector3.zero, player.transform);
        World.Add<BackZoom>(zoom);
        GameObject rain = World.Obj("Rain", Vector3.zero);
        World.Add<RainFollow>(rain);
        // models returns two new objects on each call, so each of the three skins gets its own
        // first- and third-person objects. rends adds a MeshRenderer to each object and returns
        // the renderers in the same order.
        Func<GameObject[]> models = () => new[] { new GameObject("body"), new GameObject("coat") };
        Func<GameObject[], Renderer[]> rends = g => Array.ConvertAll(g, o => (Renderer)o.AddComponent<MeshRenderer>());
        var list = new playerSkins.playerModels[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject[] fp = models(), tp = models();
            list[i] = new playerSkins.playerModels { firstPersonModels = fp, thirdPersonModels = tp, firstPersonRenderers = rends(fp), thirdPersonRenderers = rends(tp) };
        }
        playerSkins skins = World.Add<playerSkins>(player, s =>
        {
            s.playModelList = list;
            // The arm and coat parts start as skin 1's renderer arrays. The asserts after
            // nextMarie expect the same arrays to be handed on to CameraPivot and RainFollow.
            s.cameraPivotArmParts = list[1].firstPersonRenderers;
            s.rainFollowCoatParts = list[1].thirdPersonRenderers;
        });
        World.Activate(player, zoom, rain);
        World.Run(1);

        // nextMarie must give MarieVersion 2 and activate the third-person models at list index 1
        // while those at index 0 are inactive. The asserts therefore pair version 2 with list
        // index 1.
        skins.nextMarie();
        Assert.Equal(2, skins.MarieVersion);
        Assert.True(list[1].thirdPersonModels[0].activeSelf && !list[0].thirdPersonModels[0].activeSelf);
        // Assert.Same requires the identical array object for the camera arms, while the
        // RainFollow check only compares contents with Assert.Equal.
        Assert.Same(list[1].firstPersonRenderers, CameraPivot.instance.arms);
        Assert.Equal(list[1].thirdPersonRenderers, rain.GetComponent<RainFollow>().coatParts);

        // setFirstThirdPerson(true) must enable the current skin's first-person renderers and
        // disable its third-person ones.
        skins.setFirstThirdPerson(true);
        Assert.True(list[1].firstPersonRenderers[0].enabled && !list[1].thirdPersonRenderers[0].enabled);
        // SetFirstPersonFoV(70, 2) must set BackZoom's fieldOfView to 70 immediately, since no
        // frame runs between the call and the assert.
        skins.SetFirstPersonFoV(70, 2);
        Assert.Equal(70f, zoom.GetComponent<BackZoom>().fieldOfView);
    }

    [Fact]
    public void P5_distance_trigger_fires_once_when_the_player_comes_within_range()
    {
        World.Reset();
        GameObject player = World.Player(Vector3.zero);
        GameObject spot = World.Obj("Trigger", new Vector3(0, 0, 20));
        int fired = 0;
        World.Add<PlayerDistanceTrigger>(spot, t =>
        {
            // The trigger point sits 20 units from the player and activates within 5, so nothing
            // fires at the origin. Moving the player to z 17 puts it 3 units away.
            t.distancetoactivate = 5;
            t.Triggers = new[] { new PlayerDistanceTrigger.Trigger { note = "door", assign = World.Ev(() => fired++) } };
        });
        World.Activate(player, spot);
        World.Run(10);
        Assert.Equal(0, fired);

        player.transform.position = new Vector3(0, 0, 17);
        World.Run(10);
        // Ten frames inside the range must fire the event exactly once, not once per frame.
        Assert.Equal(1, fired);
    }

    [Fact]
    public void P5_distance_hack_shows_its_objects_only_near_the_player()
    {
        World.Reset();
        GameObject player = World.Player(Vector3.zero), lamp = World.Obj("Lamp", Vector3.zero), spot = World.Obj("Hack", new Vector3(0, 0, 20));
        // Only the object list is configured, so the hack's own distance setting decides the
        // outcome. The lamp must be off with the player 20 units away and on with it 5 units away.
        World.Add<PlayerDistanceHack>(spot, h => h.objectsToActivateOrDeactivate = new[] { lamp });
        World.Activate(player, lamp, spot);
        World.Run(2);
        Assert.False(lamp.activeSelf);
        player.transform.position = new Vector3(0, 0, 15);
        World.Run(2);
        Assert.True(lamp.activeSelf);
    }

    /// <summary>
    /// Builds a GameController with pickup and selection-name texts and a SelectionBox rect under a
    /// UI object. It then adds an ObjectHighlight to the player with highlightLayers 1,
    /// highlighting enabled and a weight limit of 20.
    /// </summary>
    internal static ObjectHighlight Highlighter(GameObject player)
    {
        GameObject ui = World.Obj("UI", Vector3.zero), box = World.Obj("SelectionBox", Vector3.zero, ui.transform);
        World.Add<RectTransform>(box);
        World.Add<SelectionBox>(box);
        World.Add<GameController>(ui, g => { g.pickupText = World.Add<Text>(ui); g.selectionNameText = World.Add<Text>(ui); g.selectionBox = box.GetComponent<RectTransform>(); });
        // The box and UI are activated here, but the player is not; each caller activates the
        // player in its own World.Activate call.
        World.Activate(box, ui);
        return World.Add<ObjectHighlight>(player, h => { h.highlightLayers = 1; h.canHighlight = true; h.WeightLimit = 20; });
    }

    [Fact]
    public void P6_looking_at_a_crate_highlights_it_then_drags_and_throws_it()
    {
        World.Reset();
        GameObject player = World.ScenePlayer(Vector3.zero);
        player.GetComponent<PlayerShootScript>().ThrowStrength = 5;
        ObjectHighlight hl = Highlighter(player);
        // The crate floats at (0,1.6,2) with gravity off, two units in front of the player, so it
        // stays where the player is looking.
        GameObject crate = World.Obj("Crate", new Vector3(0, 1.6f, 2));
        World.Add<BoxCollider>(crate);
        Rigidbody rb = World.Add<Rigidbody>(crate, r => r.useGravity = false);
        World.Activate(Floor(), player, crate);
        World.Run(2);
        // After two frames the crate's object name must appear as the selection description, and
        // the selection box must be shown with a width above zero.
        Assert.Equal("Crate", hl.selectionDescription.text);
        Assert.True(hl.selectionBox.gameObject.activeSelf && hl.selectionBox.sizeDelta.x > 0);

        // E starts the drag. The 90-degree Mouse X turn that follows swings the view toward +x, so
        // within 30 frames the dragged crate must follow to x above 1.2.
        Input.SetKey(KeyCode.E, true);
        World.Run(1);
        Input.SetAxis("Mouse X", 90);
        World.Run(1);
        Input.SetAxis("Mouse X", 0);
        World.Run(30);
        Assert.True(hl.isDragging && crate.transform.position.x > 1.2f);
        // Mouse0 during a drag throws the crate: dragging must end at once, and with ThrowStrength
        // 5 the crate's x velocity must exceed 4.
        Input.SetKey(KeyCode.Mouse0, true);
        World.Run(1);
        Assert.False(hl.isDragging);
        Assert.True(rb.velocity.x > 4f);
    }

    [Fact]
    public void P7_possessing_an_npc_sends_a_ghost_over_and_puts_the_player_in_its_body()
    {
        World.Reset();
        GameObject player = World.ScenePlayer(Vector3.zero);
        World.Add<HealthScript>(player);
        GameObject chest = World.Obj("Chest", new Vector3(0, 1.2f, 0), player.transform);
        player.GetComponent<PlayerMovement>().chest = chest.transform;
        World.Add<HitBox>(chest);
        GameObject npc = World.Obj("NPC", new Vector3(0, 0, 2));
        // The NPC's capsule is 2.2 units tall. After possession the player's CharacterController
        // height must match that 2.2.
        npc.layer = 2;
        World.Add<CapsuleCollider>(npc, c => { c.height = 2.2f; c.radius = 0.4f; c.center = new Vector3(0, 1.1f, 0); });
        GameObject body = World.Obj("Body", new Vector3(0, 0, 2), npc.transform), boxes = World.Obj("HitBoxes", new Vector3(0, 0, 2), body.transform);
        Animator anim = World.Add<Animator>(body);
        HealthScript hp = World.Add<HealthScript>(body);
        // The NPC's NPCForceAnims is flagged isgirl. The one added to the player later points at
        // the body's EnemyController, HealthScript and Animator.
        World.Add<NPCForceAnims>(npc, f => { f.isgirl = true; f.hp = hp; f.forcedanim = anim; });
        World.Add<BoxCollider>(body, b => { b.center = Vector3.up; b.size = new Vector3(0.8f, 2, 0.8f); });
        World.Add<HitBox>(body, h => h.HPScript = hp);
        IKControl ik = World.Add<IKControl>(body);
        EnemyController ec = World.Add<EnemyController>(body, e => e.agent = World.Add<NavMeshAgent>(body));
        World.Add<HitBoxes>(boxes);
        World.Add<NPCForceAnims>(player, f => { f.controller = ec; f.hp = hp; f.forcedanim = anim; });
        ObjectHighlight hl = Highlighter(player);
        GameObject fx = World.Obj("PossessVolume");
        Volume vol = World.Add<Volume>(fx);
        World.Add<possessVolume>(fx);
        World.Activate(Floor(), chest, boxes, body, npc, player, fx);
        Renderer coat = World.Add<MeshRenderer>(World.Child("Coat", player.transform));
        // CameraPivot.instance is shared static state. The coat renderer registered here must be
        // disabled once possession finishes.
        CameraPivot.instance.characterparts = new[] { coat };
        World.Run(2);
        // First attempt with highlighting off: LoadInNewPlayer must do nothing, leaving the player
        // unfrozen and the IK with no possessed prefab.
        hl.canHighlight = false;
        World.Run(1);
        hl.LoadInNewPlayer(ik);
        Assert.False(PlayerController.instance.frozen || ik.possessedPrefab != null);
        hl.canHighlight = true;
        World.Run(1);

        // With highlighting back on, possession starts at once: the player is frozen and its
        // HealthScript is marked possessed. After 30 frames the freeze has ended, the player
        // stands at the NPC's x and z, the camera is first person, and the possess volume's weight
        // is above 0.5.
        hl.LoadInNewPlayer(ik);
        Assert.True(PlayerController.instance.frozen && player.GetComponent<HealthScript>().isPossessed);
        World.Run(30);
        Assert.False(PlayerController.instance.frozen || ik.possessedPrefab == null);
        Assert.Equal(new Vector2(0, 2), new Vector2(player.transform.position.x, player.transform.position.z));
        Assert.Equal(2.2f, player.GetComponent<CharacterController>().height);
        Assert.Equal(CamAppearance.firstPerson, CameraPivot.instance.appearance);
        Assert.True(vol.weight > 0.5f && !coat.enabled);
    }

    [Fact]
    public void P8_ik_puts_hands_on_grip_and_grab_points_and_rebuilds_joints()
    {
        World.Reset();
        GameObject body = World.Obj("Body", Vector3.zero), grip = World.Obj("Grip", new Vector3(0.3f, 1.2f, 0.5f)), gun = World.Obj("Gun", Vector3.zero);
        Animator anim = World.Add<Animator>(body);
        Rigidbody gunRb = World.Add<Rigidbody>(gun, r => r.useGravity = false);
        IKControl ik = World.Add<IKControl>(body, k =>
        {
            // With IK active at full weight, the right-hand goal must sit exactly on the grip
            // position. The fixed joint ties the body to the gun's rigidbody.
            k.ikActive = true; k.IKWeight = 1; k.rightHandObj = grip.transform; k.weaponGrabPoint = gun.transform;
            k.fixedHandJoint = World.Add<FixedJoint>(body, j => j.connectedBody = gunRb);
        });
        World.Activate(body, grip, gun);
        World.Run(1);
        Assert.Equal(grip.transform.position, anim.GetIKPosition(AvatarIKGoal.RightHand));
        // setLeftIKVector sets the left-hand goal to the given point. cancelLeftGrab must return
        // it to the weapon grab point, which is the gun's position here.
        ik.setLeftIKVector(new Vector3(1, 1, 1), Vector3.back);
        World.Run(1);
        Assert.Equal(new Vector3(1, 1, 1), anim.GetIKPosition(AvatarIKGoal.LeftHand));
        ik.cancelLeftGrab();
        World.Run(1);
        Assert.Equal(gun.transform.position, anim.GetIKPosition(AvatarIKGoal.LeftHand));

        // DestroyJoints(false) removes the fixed joint within a frame. Calling RecreateJoints
        // twice must still leave exactly one FixedJoint, reconnected to the same gun rigidbody.
        ik.DestroyJoints(false);
        World.Run(1);
        Assert.Null(body.GetComponent<FixedJoint>());
        ik.RecreateJoints();
        ik.RecreateJoints();
        Assert.Same(gunRb, Assert.Single(body.GetComponents<FixedJoint>()).connectedBody);
    }
}
