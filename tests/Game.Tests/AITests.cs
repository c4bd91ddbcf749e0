/*
 * Xunit facts that build small AI scenes with the World helpers, run them and check the game's NPC
 * behaviour: sight and hearing, faction standing, patrol and return fire, squad anger zones and
 * quest triggers, waking and forced poses, doors, arena waves, and air and path nodes. Every NPC
 * fact calls Ai() first, because Ai() is what calls World.Reset and creates the AIController with
 * its two factions. Npc() and Player() then add guards and a target on faction 1. Each fact sets
 * fields before Activate, advances the scene with Run and asserts statuses, positions or counters,
 * and A1_rules calls Ai() again partway through to start each of its scenarios afresh.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static World;
using S = EnemyController.AIStatus;

public class AITests
{
    static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

    // Faction 0 "Guards" (standing toward faction 1 as given), faction 1 "Player".
    static AIController Ai(float standing = -1f)
    {
        World.Reset();
        GameObject g = Obj("AI", Vector3.zero);
        // The Guards' standings array is indexed by faction number. Entry 1 is their standing
        // toward the Player faction, index 1, which is the FactionNo that Player() gives its
        // AITarget. The default of -1 sets guards against the player, and A1_rules passes 1 to get
        // a friendly guard. Entry 0 keeps the factionStandings default.
        AIController ai = Add<AIController>(g, a => { a.raycastLayers = LayerMask.GetMask("Default", "Walls"); a.factions = new[] {
            new AIController.faction { name = "Guards", standings = new[] { new AIController.factionStandings(), new AIController.factionStandings { standing = standing } } },
            new AIController.faction { name = "Player" } }; });
        Activate(g);
        return ai;
    }

    static EnemyController Npc(Vector3 pos, Vector3 facing)
    {
        GameObject n = Obj("Guard", pos);
        n.transform.rotation = Quaternion.LookRotation(facing);
        Add<NavMeshAgent>(n);
        Add<HealthScript>(n, h => { h.HP = 100; h.MaxHP = 100; });
        // Sight reaches 30 m over a 90° sightAngle, so a player 10 m straight ahead, as in A1, is
        // 0° off the facing and well inside both. The HP of 100 is what the 200-damage hits in A2
        // and A4 exceed.
        EnemyController ec = Add<EnemyController>(n, e => { e.sightRange = 30f; e.sightAngle = 90f; e.SuppressionTime = 3f; e.runSpeed = 5f; });
        Activate(n);
        return ec;
    }

    static GameObject Player(Vector3 pos, bool light = false)
    {
        GameObject p = World.Player(pos);
        Add<PlayerController>(p);
        Add<AITarget>(p, t => t.FactionNo = 1);
        // The optional MaterialController is only added for the lamp comparison in
        // SuspicionAfterLamp.
        if (light) Add<MaterialController>(p);
        Activate(p);
        return p;
    }

    [Fact]
    public void A1_guard_sees_player_in_front_turns_hostile_and_another_hears_a_sound()
    {
        Ai();
        // The seer faces +z with the player 10 m ahead. The listener at (20,0,0) faces +x, so the
        // player at (0,0,10) is about 153° off its facing, beyond any 90° cone, and it can only
        // react to the sound.
        EnemyController seer = Npc(Vector3.zero, Vector3.forward), listener = Npc(V(20, 0, 0), Vector3.right);
        Player(V(0, 0, 10));
        Run(40);
        Assert.Equal(S.attacking, seer.status);

        // The bottle at (15,0,0) is 5 m from the listener, inside the 10 m range. With
        // ThreatMultiplier 0.3 the listener only goes to checkingout, while a bottle at multiplier
        // 1 and the same 5 m in A2_guard_made_hostile leaves a guard attacking.
        GameObject bottle = Obj("Bottle", V(15, 0, 0));
        AISoundSource snd = Add<AISoundSource>(bottle, s => { s.range = 10f; s.ThreatMultiplier = 0.3f; });
        Activate(bottle);
        // The Run(1) on each side of activateSound gives the new bottle a step of its own before
        // it sounds, so the status is read one step after the sound.
        Run(1);
        snd.activateSound(1);
        Run(1);
        Assert.Equal(S.checkingout, listener.status);
    }

    static float SuspicionAfterLamp(float lampZ)
    {
        Ai();
        EnemyController ec = Npc(Vector3.zero, Vector3.forward);
        Player(V(0, 0, 10), light: true);
        Lights(V(0, 3, lampZ));
        Run(10);
        return ec.suspicionLevel;
    }

    [Fact]
    public void A1_rules_wall_angle_friendly_faction_and_dark_player_seen_later()
    {
        Ai();
        // The 4 x 4 x 0.5 wall at z=5 spans x -2..2, across the line from the walled guard to the
        // player at (0,0,10). The away guard at (3,0,10) faces +x, with the player 3 m straight
        // behind it. Neither guard may gather any suspicion in 60 runs.
        EnemyController walled = Npc(Vector3.zero, Vector3.forward), away = Npc(V(3, 0, 10), Vector3.right);
        Activate(Box("Wall", V(0, 1, 5), V(4, 4, 0.5f)));
        Player(V(0, 0, 10));
        Run(60);
        Assert.True(walled.suspicionLevel == 0f && away.suspicionLevel == 0f);

        // A fresh scene with standing 1: the same player 10 m ahead now leaves the guard standing
        // instead of attacking.
        Ai(standing: 1f);
        EnemyController friend = Npc(Vector3.zero, Vector3.forward);
        Player(V(0, 0, 10));
        Run(60);
        Assert.Equal(S.standing, friend.status);

        // The player is in view in both lamp setups, so both give some suspicion, and the lit one
        // gives more.
        float lit = SuspicionAfterLamp(10f), dark = SuspicionAfterLamp(200f);
        Assert.True(dark > 0f && lit > dark);
    }

    [Fact]
    public void A2_guard_patrols_then_shot_fights_back_with_its_gun_and_a_coward_flees()
    {
        Ai();
        // The guard patrols toward the node 10 m along +x, and the player stands 10 m directly
        // behind it at z=-10.
        GameObject node = Obj("Node", V(10, 0, 0)), g = Obj("Gun", V(0, 1, 0));
        EnemyController ec = Npc(Vector3.zero, Vector3.forward);
        ec.PatrolNodes = new[] { node.transform };
        g.transform.SetParent(ec.transform);
        Shoot gun = ec.attachedGun = Add<Shoot>(g, s => { s.magCount = 10; s.fireMode = Shoot.FireState.nb; s.muzzleflash = Add<MeshRenderer>(g); s.muzzleflashlight = Add<Light>(g); });
        GameObject player = Player(V(0, 0, -10)), torso = Box("Torso", V(0, 1, -10), V(0.3f, 0.6f, 0.3f), parent: player.transform);
        player.transform.GetChild(0).gameObject.layer = player.layer;
        HealthScript playerHp = Add<HealthScript>(player, h => h.HP = 50);
        Add<HitBox>(torso);
        // The guard's Body box is 0.5 x 2 x 0.5, centred 1 m up, and carries the HitBox that the
        // player's single round (magCount 1) must hit. The player's torso box holds the HitBox the
        // guard's gun hits, with the player's HealthScript at HP 50.
        GameObject pg = Obj("PlayerGun", V(0, 1, -9), player.transform), body = Box("Body", V(0, 1, 0), V(0.5f, 2, 0.5f), parent: ec.transform);
        Shoot pgun = Add<Shoot>(pg, s => { s.magCount = 1; s.muzzleflash = Add<MeshRenderer>(pg); s.muzzleflashlight = Add<Light>(pg); });
        HitBox guardBox = Add<HitBox>(body);
        Activate(node, g, torso, pg, body);
        Run(20);
        Assert.Equal(S.patrolling, ec.status);
        // Passing x=0.5 within 20 runs shows that the guard left the origin for the node.
        Assert.True(ec.transform.position.x > 0.5f);

        // Aiming at the guard's position plus 1 m up points the player's gun at the centre of the
        // Body box.
        pg.transform.LookAt(ec.transform.position + Vector3.up);
        pgun.fire(); //the player shoots first: the guard's target is the player, not the gun
        Run(100);
        Assert.Equal(S.attacking, ec.status);
        // The guard has answered the shot: it spent rounds from its 10 and took the player's HP
        // below 50.
        Assert.True(gun.magCount < 10 && playerHp.HP < 50);

        // 200 damage is twice the guard's 100 HP. After one run to apply it, the next 50 runs must
        // leave the agent stopped, the guard where it fell and its magazine count unchanged.
        guardBox.dodmg(200, player.transform, false, false);
        Run(1);
        Vector3 at = ec.transform.position;
        int rounds = gun.magCount;
        Run(50);
        Assert.True(ec.agent.isStopped && ec.transform.position == at && gun.magCount == rounds);

        // The coward at (20,0,0) is hurt by the player standing near x=0, so fleeing must carry it
        // more than 1 m further along +x. angerConvo then switches it to talking at once, with no
        // Run in between.
        EnemyController coward = Npc(V(20, 0, 0), Vector3.forward);
        coward.coward = true;
        Run(1);
        coward.tookDamage(player.transform, coward.transform.position, 10, false);
        Run(20);
        Assert.Equal(S.fleeing, coward.status);
        Assert.True(coward.transform.position.x > 21f);
        coward.angerConvo();
        Assert.Equal(S.talking, coward.status);
    }

    [Fact]
    public void A3_trespass_zone_angers_the_squad_pissed_trigger_fires_and_quest_branches()
    {
        Ai();
        GameObject gc = Obj("GameController", Vector3.zero), alarm = Obj("Alarm", Vector3.zero), q = Obj("Branch", Vector3.zero);
        squadAIController squads = Add<squadAIController>(gc, s => s.squaddies = new[] { new squadAIController.Squad() });
        TrespassControl tress = Add<TrespassControl>(gc);
        // GameController links the squad controller, which holds one Squad at index 0, and the
        // TrespassControl, all on one object.
        Add<GameController>(gc, g => { g.squadController = squads; g.tressControl = tress; });
        Activate(gc);
        // This guard stands 10 m past the player's spot (z=20, facing +z), so the player is behind
        // it and only the zone marks the trespass.
        EnemyController ec = Npc(V(0, 0, 20), Vector3.forward);
        // Ev sets up the trigger's event to call SetActive(true) on the alarm; the watch uses
        // suspicion threshold 1.
        Add<ifenemyispissed>(q, w => { w.enemy = ec; w.suspicionthreshhold = 1f; w.Triggers = new[] { new ifenemyispissed.Trigger { assign = Ev(alarm, "SetActive", true) } }; });
        // The 4 m trigger box around (0,1,10) contains the player standing at (0,0,10) and lists
        // squad 0 in its squadsInzone.
        GameObject zone = Box("Zone", V(0, 1, 10), V(4, 4, 4), true);
        Add<NPCBadAreaDetect>(zone, z => z.squadsInzone = new[] { 0 });
        Activate(zone, q);
        Player(V(0, 0, 10));
        Run(5);
        Assert.Equal(SquadStates.AngerZone, squads.squaddies[0].State);
        // Trespass alone moves squad 0 to AngerZone and sets trespassing, but the alarm trigger
        // has not fired yet.
        Assert.True(tress.trespassing && !alarm.activeSelf);

        // becomeAngered(0) turns the guard hostile, and within two runs the pissed trigger has
        // activated the alarm.
        squads.becomeAngered(0);
        Run(2);
        Assert.True(ec.becameAngered && ec.status == S.attacking && alarm.activeSelf);

        // The branch reads the squads and a fresh HealthScript whose HP the test never sets. After
        // two runs it reports the poles dead and takes branch2, and loveplayer(0) then calms squad
        // 0.
        questifelsebranch branch = Add<questifelsebranch>(q, b => { b.sc = squads; b.polehealth = Add<HealthScript>(q); });
        Run(2);
        Assert.True(branch.deadpoles && branch.branch2);
        branch.loveplayer(0);
        Assert.Equal(SquadStates.Calm, squads.squaddies[0].State);
    }

    [Fact]
    public void A4_sleeper_wakes_forced_pose_turns_pissed_and_death_trigger_fires()
    {
        Ai();
        // The sleeper's HealthScript is seeded asleep. The sitter gets a forced sitting pose, a
        // death trigger that hides body and a HitBox on its root. The player is placed 10 m behind
        // the sitter, at (10,0,-10).
        EnemyController sleeper = Npc(Vector3.zero, Vector3.forward), sitter = Npc(V(10, 0, 0), Vector3.forward);
        HealthScript hp = sleeper.GetComponent<HealthScript>();
        hp.seeded.sleeping = true;
        GameObject model = Obj("Model", V(0, -0.2f, 0), sleeper.transform), pose = Obj("Pose", Vector3.zero, sitter.transform), body = Obj("Body", Vector3.zero);
        Add<Animator>(model);
        Add<IKControl>(model);
        // The model starts 0.2 m below the sleeper at the origin. With transformafterwaking of
        // (1,0,0), it must end at x=1 after waking.
        Add<npcsleep>(model, n => n.transformafterwaking = Vector3.right);
        Animator posed = Add<Animator>(pose);
        NPCForceAnims force = Add<NPCForceAnims>(pose, f => { f.hp = sitter.GetComponent<HealthScript>(); f.forcedanim = posed; f.controller = sitter; f.agent = sitter.GetComponent<NavMeshAgent>(); f.sitting = true; });
        Add<enemydeathtrigger>(body, d => { d.health = sitter.GetComponent<HealthScript>(); d.Triggers = new[] { new enemydeathtrigger.Trigger { assign = Ev(body, "SetActive", false) } }; });
        HitBox sitterBox = Add<HitBox>(sitter.gameObject);
        Activate(model, pose, body);
        Player(V(10, 0, -10));
        Run(2);
        // Within two runs the sleeper is woken: agent and anim events are off, sleeping is cleared
        // and doDestroy is set.
        Assert.True(!sleeper.agent.enabled && hp.doDestroy && !hp.seeded.sleeping && !sleeper.enemyAnimEvents.enabled);
        Assert.Equal(1f, model.transform.position.x, 3);
        Assert.True(posed.GetBool("sitting") && sitter.forceAnim);
        GameObject held = Obj("Held", Vector3.zero);
        // A second death trigger watches the same sitter health but is quest-locked, so its event
        // waits for unlock.
        enemydeathtrigger locked = Add<enemydeathtrigger>(held, d => { d.health = sitter.GetComponent<HealthScript>(); d.questlocked = true; d.Triggers = new[] { new enemydeathtrigger.Trigger { assign = Ev(held, "SetActive", false) } }; });
        Activate(held);

        // startpissed takes effect at once, before any Run: the sitter is attacking, the forced
        // pose is released and the agent has speed.
        force.startpissed();
        Assert.True(sitter.status == S.attacking && !sitter.forceAnim && sitter.agent.speed > 0f);
        Run(1);
        Assert.True(body.activeSelf);
        // 200 damage to the sitter's root HitBox kills it. One run later the unlocked trigger has
        // hidden body, while the locked one has left held active.
        sitterBox.dodmg(200, sitter.transform, false, false);
        Run(1);
        Assert.True(!body.activeSelf && held.activeSelf);
        locked.unlock(); //a death while quest-locked fires on the unlock
        Run(50);
        // model == null uses Unity's Object equality, which is true for a destroyed object, so the
        // sleeper's model must be destroyed by now.
        Assert.True(!held.activeSelf && model == null);
    }

    [Fact]
    public void A2_guard_made_hostile_by_a_sound_shoots_the_player_it_then_sees()
    {
        Ai();
        // The bottle is 5 m ahead, inside its 10 m range, and the player stands 10 m behind, out
        // of view.
        EnemyController ec = Npc(Vector3.zero, Vector3.forward);
        GameObject g = Obj("Gun", V(0, 1, 0), ec.transform), bottle = Obj("Bottle", V(0, 0, 5));
        Shoot gun = ec.attachedGun = Add<Shoot>(g, s => { s.magCount = 10; s.fireMode = Shoot.FireState.nb; s.muzzleflash = Add<MeshRenderer>(g); s.muzzleflashlight = Add<Light>(g); });
        AISoundSource snd = Add<AISoundSource>(bottle, s => { s.range = 10f; s.ThreatMultiplier = 1f; });
        Activate(g, bottle);
        GameObject player = Player(V(0, 0, -10));
        Run(1);
        snd.activateSound(1);
        Run(1);
        // The sound alone makes the guard attack with no currentTarget. Moving the player 10 m in
        // front then gives it someone to shoot.
        Assert.True(ec.status == S.attacking && ec.currentTarget == null);
        player.transform.position = V(0, 0, 10);
        Run(60);
        Assert.True(gun.magCount < 10);
    }

    static doorScript Door(Vector3 pos, bool locked)
    {
        GameObject d = Obj("Door", pos);
        // Doors swing 90° about the up axis at openingSpeed 2, and locked decides whether OpenDoor
        // may open them.
        doorScript door = Add<doorScript>(d, s => { s.openingSpeed = 2f; s.openAngle = 90f; s.HingeAxis = Vector3.up; s.locked = locked; });
        Activate(d);
        return door;
    }

    [Fact]
    public void A5_doors_open_for_a_near_npc_not_when_locked_and_door_trigger_unlocks()
    {
        AIController ai = Ai();
        // The two doors stand 1 m to either side of the guard at the origin. The guard also gets a
        // CapsuleCollider on top of what Npc() adds.
        doorScript door = Door(V(1, 0, 0), false), locked = Door(V(-1, 0, 0), true);
        EnemyController ec = Npc(Vector3.zero, Vector3.forward);
        Add<CapsuleCollider>(ec.gameObject);
        Run(60);
        Assert.Contains(door, ai.doors);
        // After 60 runs the unlocked door is registered with the AIController and swung the full
        // 90° about y, to one decimal place.
        Assert.Equal(90f, door.transform.localEulerAngles.y, 1);
        // Calling OpenDoor on the locked door leaves open false.
        locked.OpenDoor();
        Run(5);
        Assert.False(locked.open);

        // A 3 m trigger box around the guard has an event that calls unlockdoor on the locked
        // door. 30 runs later that door is both unlocked and open.
        GameObject t = Box("DoorTrigger", Vector3.zero, V(3, 3, 3), true);
        Add<EnemyDoorTrigger>(t, e => e.Triggers = new[] { new EnemyDoorTrigger.Trigger { assign = Ev(locked, "unlockdoor") } });
        Activate(t);
        Run(30);
        Assert.True(!locked.locked && locked.open);
    }

    [Fact]
    public void A6_arena_spawns_a_wave_and_deaths_start_the_next_round()
    {
        Ai();
        // The prefab sits 100 m below the arena and carries the HP 10, the HitBox and the
        // arenadeathtrigger that every spawned copy gets. The spawn zone is at (5,0,5).
        GameObject prefab = Obj("ArenaEnemy", V(0, -100, 0)), spawn = Obj("Spawn", V(5, 0, 5)), a = Obj("Arena", Vector3.zero);
        Add<HealthScript>(prefab, h => h.HP = 10);
        Add<HitBox>(prefab);
        Add<arenadeathtrigger>(prefab);
        ArenaModeSpawning arena = Add<ArenaModeSpawning>(a, s =>
        {
            s.spawnzones = new[] { spawn.transform };
            s.maxenemies = 5;
            // There are two rounds: the first spawns two copies 0.1 s apart, the second spawns
            // one.
            s.enemieslist.Add(new ArenaModeSpawning.EnemiesByRound { tospawn = 2, spawndelay = 0.1f, rounddelay = 1f, enemiesround1 = new[] { prefab } });
            s.enemieslist.Add(new ArenaModeSpawning.EnemiesByRound { tospawn = 1, spawndelay = 0.1f, enemiesround1 = new[] { prefab } });
        });
        Activate(prefab, spawn, a);
        arena.beginround1(0);
        Run(30);
        // The prefab itself has an arenadeathtrigger, so it is filtered out to count only spawned
        // copies.
        arenadeathtrigger[] spawned = System.Array.FindAll(Object.FindObjectsOfType<arenadeathtrigger>(), d => d.gameObject != prefab);
        Assert.Equal(2, spawned.Length);
        // 10 damage equals each copy's HP of 10. Two runs later round is 1 and the first copy is
        // destroyed. After 80 more runs, the second round's single enemy shows in currentenemies.
        foreach (arenadeathtrigger d in spawned) d.GetComponent<HitBox>().dodmg(10, d.transform, false, false);
        Run(2);
        Assert.True(arena.round == 1 && spawned[0] == null);
        Run(80);
        Assert.Equal(1f, arena.currentenemies);
    }

    [Fact]
    public void A7_hind_flies_over_its_airnodes_and_path_nodes_move()
    {
        // Only World.Reset is called here; the hind and the path nodes need no AIController.
        World.Reset();
        GameObject n0 = Obj("Node0", V(0, 10, 0)), n1 = Obj("Node1", V(20, 10, 0));
        GameObject h = Obj("Hind", V(0, 10, -10)), p = Obj("PathNode", Vector3.zero);
        Add<airnode>(n0);
        Add<airnode>(n1);
        // The hind starts at (0,10,-10), 10 m short of the first airnode at (0,10,0), and the
        // second airnode is 20 m along +x.
        Add<hind>(h, x => { x.Use_Air_Nodes = true; x.movementSpeed = 10f; });
        animatedpathnode path = Add<animatedpathnode>(p, x => { x.destinations = new[] { Vector3.zero, V(5, 0, 0) }; x.waittime = 3; });
        Activate(n0, n1, h, p);
        Run(60);
        // After 60 runs the hind has reached z near 0, and 100 more carry it past x=1 toward the
        // second node. The path node, with waittime 3, ends exactly on its second destination.
        Assert.True(h.transform.position.z > -0.5f);
        Run(100);
        Assert.True(h.transform.position.x > 1f);
        Assert.Equal(V(5, 0, 0), p.transform.position);

        // The pathed node starts 5 cm above its destination, on a floor box whose top face is at
        // y=0 (centre -0.5, height 1). After two runs pathed is cleared, and teleporttofloor(0)
        // sets it exactly on (3,0,30).
        GameObject pn = Obj("Pathed", V(3, 0.05f, 30));
        pathedtriggerablenode one = Add<pathedtriggerablenode>(pn, x => { x.destinations = new[] { V(3, 0, 30) }; x.moveto = V(3, 0, 30); x.pathed = true; });
        Activate(Box("Floor", V(3, -0.5f, 30), V(2, 1, 2)), pn);
        Run(2);
        Assert.False(one.pathed);
        one.teleporttofloor(0);
        Assert.Equal(V(3, 0, 30), pn.transform.position);
    }
}
