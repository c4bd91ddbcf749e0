/*
 * These xUnit facts cover dialogue, the quest log and quest trigger scripts, built with the same
 * World scene helpers as PlayerTests. They are driven by key presses through World.Press, direct
 * method calls and World.Run frames. Dialogues are lists of VD.Node attached to an NPC through
 * Talker, and events from World.Ev count how often a trigger fires. Several tests touch static
 * state: VD's node data, Resources.folder, Application.persistentDataPath and registered scenes.
 * D1 clears VD's data at its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VIDE_Data;
using Xunit;

public class QuestTests
{
    /// <summary>
    /// R creates a named object under an optional parent and gives it a RectTransform. Ui adds one
    /// more component of type T to such an object.
    /// </summary>
    static RectTransform R(string name, Transform parent = null) { return World.Obj(name, parent).AddComponent<RectTransform>(); }
    static T Ui<T>(string name, Transform parent) where T : Component { return R(name, parent).gameObject.AddComponent<T>(); }

    /// <summary>
    /// Item builds a log row template with a TextMeshProUGUI text and a Button on the same object.
    /// </summary>
    static dialogLogItem Item()
    {
        var go = R("Item").gameObject;
        return World.Add<dialogLogItem>(go, d => { d.text = go.AddComponent<TextMeshProUGUI>(); d.button = go.AddComponent<Button>(); });
    }

    /// <summary>
    /// Talker gives the NPC a VIDE_Assign holding one dialogue, made of the given nodes in the
    /// order passed.
    /// </summary>
    static VIDE_Assign Talker(GameObject npc, params VD.Node[] nodes)
    {
        var d = new VD.Dialogue();
        d.nodes.AddRange(nodes);
        return World.Add<VIDE_Assign>(npc, a => a.dialogues.Add(d));
    }

    [Fact]
    public void D1_E_at_an_npc_shows_its_markov_line_takes_choice_2_logs_the_lines_and_ends_the_talk()
    {
        World.Reset();
        // Walks up from the test binary's folder until it finds 002_Assets, then points Resources
        // at its Resources folder. persistentDataPath goes to a temp folder, so the save written
        // later lands outside the project.
        var root = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "002_Assets"))) root = root.Parent;
        Resources.folder = Path.Combine(root.FullName, "002_Assets", "Resources");
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "questtest");
        GameObject player = World.ScenePlayer(Vector3.zero), markov = World.Obj("pumpman"), npc = World.Obj("NPC", new Vector3(0, 0, 2));
        PlayerTests.Highlighter(player);
        World.Add<HealthScript>(player); World.Add<Inventory3D>(player);
        World.Add<PlayerHealth>(player, h => { h.HealthAmounts = new int[5]; h.head = World.Add<HitBox>(player); });
        // Node 4 lists 5 as its next node, and no node 5 exists. The assertions still expect the
        // talk to reach node 6's two choices, which goes through node 4's VIDE_Override action
        // with argument 6. The second choice leads to node 8.
        var assign = Talker(npc, new VD.Node { nodeID = 3, comments = new[] { "hi" }, next = new[] { 4 } },
            new VD.Node { nodeID = 4, action = "VIDE_Override", actionArg = 6, next = new[] { 5 } },
            new VD.Node { nodeID = 6, isPlayer = true, comments = new[] { "who?", "bye" }, next = new[] { 7, 8 } },
            new VD.Node { nodeID = 7, comments = new[] { "pumps" } }, new VD.Node { nodeID = 8, comments = new[] { "see you" } });
        World.Add<CapsuleCollider>(npc, c => { c.height = 2.2f; c.center = new Vector3(0, 1.1f, 0); });
        World.Add<UnityEngine.AI.NavMeshAgent>(npc); World.Add<HealthScript>(npc, h => h.HP = 10);
        // The patrol node lies 30 units ahead, so once the talk ends the NPC's z must grow as it
        // walks again.
        var ec = World.Add<EnemyController>(npc, e => { e.PatrolNodes = new[] { World.Obj("Node", new Vector3(0, 0, 30)).transform };
            e.squadController = World.Add<squadAIController>(npc, s => s.squaddies = new[] { new squadAIController.Squad() }); });
        var conv = World.Add<NPCConversation>(npc, c =>
            { c.assign = assign; c.NPCName = "Pump man"; c.markovGenerator = World.Add<MarkovTest>(markov); c.EC = ec; });
        World.Add<Interaction>(npc, i => i.convo = conv);
        GameObject ui = R("UI").gameObject, save = World.Obj("SaveHandler", ui.transform);
        var log = World.Add<QuestLog>(ui, l => { l.DialogItem = Item(); l.characterContent = R("Chars", ui.transform); });
        var panel = World.Add<UIConversationPanel>(ui, p => p.text = World.Add<Text>(ui));
        Text message = World.Add<Text>(World.Child("Message", save.transform));
        var sh = World.Add<SaveHandler>(save);
        World.Activate(player, markov, npc, ui, save);
        World.Run(2);

        // The first E at the NPC opens the talk: the panel shows the opening line and the
        // EnemyController switches to talking. Saving during the talk must be refused with a
        // message.
        World.Press(KeyCode.E);
        Assert.StartsWith("The water is rising", panel.text.text);
        Assert.Equal(EnemyController.AIStatus.talking, ec.status);
        sh.SaveProcedure(false, "talk");
        Assert.Equal("Can't save right now", message.text);
        // The second E shows the player's choices, numbered and each ending in a newline. Alpha2
        // picks the second choice, node 8.
        World.Press(KeyCode.E);
        Assert.Equal("1. who?\n2. bye\n", panel.text.text);
        World.Press(KeyCode.Alpha2);
        Assert.Equal(8, VD.nodeData.nodeID);
        World.Press(KeyCode.E);
        float z = npc.transform.position.z;
        World.Run(5);
        Assert.True(panel.text.text == "" && !VD.isActive && npc.transform.position.z > z);
        Assert.Equal(EnemyController.AIStatus.patrolling, ec.status);
        Assert.Equal(new[] { new Vector2Int(3, 0), new Vector2Int(8, 0) }, log.conversations[0].convolist);
        sh.SaveProcedure(false, "talk");
        Assert.Equal("Game saved", message.text);
        // Clears VD's shared node data and default NPC so later tests do not see this dialogue.
        VD.nodeData.nodes.Location = null; VD.assignedDefaultNPC = new VD.NPCInfo();
    }

    [Fact]
    public void D2_quest_log_rows_come_and_go_talks_and_readables_are_logged()
    {
        World.Reset();
        var row = R("Row");
        // The row template has a vertical size of 200, which is the amount a row below moves when
        // the row above it is expanded.
        var entry = World.Add<QuestLogEntry>(row.gameObject, e =>
        {
            e.rect = row; e.verticalSize = 200; e.image = Ui<RawImage>("Pic", row);
            e.shortDesc = Ui<TextMeshProUGUI>("Short", row); e.longDesc = Ui<TextMeshProUGUI>("Long", row);
        });
        var ui = R("Journal");
        RectTransform rows = R("Rows", ui), chars = R("Chars", ui), lines = R("Lines", ui), reads = R("Reads", ui), page = R("Page", ui);
        var log = World.Add<QuestLog>(ui.gameObject, l =>
        {
            l.LogEntry = entry; l.content = rows; l.DialogItem = Item(); l.ReadableItem = Item();
            l.characterContent = chars; l.convocontent = lines; l.readableContent = reads; l.readContent = page;
        });
        var npc = World.Obj("NPC");
        var assign = Talker(npc, new VD.Node { nodeID = 3, comments = new[] { "hi", "pumps are off" } });
        var conv = World.Add<NPCConversation>(npc, c => { c.assign = assign; c.questLogItems = new[] {
            new QuestLog.questLogItem { name = "Find the valve" }, new QuestLog.questLogItem { name = "Turn it" } }; });
        World.Activate(ui.gameObject);

        // Two quests are shown. Expanding the first pushes the second down to y -200, and removing
        // the first moves the second back up to 0.
        conv.SetQuestLog(0); conv.SetQuestLog(1);
        QuestLogEntry first = log.displayedQuests[conv.questLogItems[0]], second = log.displayedQuests[conv.questLogItems[1]];
        first.Expand(true);
        Assert.Equal(-200f, second.rect.anchoredPosition.y, 3);
        conv.RemoveQuestLog(0);
        Assert.Equal(0f, second.rect.anchoredPosition.y, 3);

        // (3,1) logs node 3's line at index 1, so replaying the conversation must show "Pump man:
        // pumps are off".
        log.addConversationLog(conv, new Vector2Int(3, 1), "Pump man");
        log.endConvo();
        // A second, empty dialogue is added and made current before the log is replayed. The
        // replay must still show the logged line from dialogue 0's node 3.
        assign.dialogues.Add(new VD.Dialogue());
        assign.assignedIndex = 1; //as a quest action gives the NPC its next dialogue
        chars.GetChild(0).GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Pump man: pumps are off", lines.GetComponentInChildren<TextMeshProUGUI>(true).text);
        // addReadable adds a row under reads, and clicking that row shows the newspaper's text on
        // the page.
        log.addReadable(World.Add<newspaper>(npc, n => { n.title = "Daily"; n.text = "Flood!"; }), World.Add<frob>(npc));
        reads.GetChild(0).GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Flood!", page.GetComponentInChildren<TextMeshProUGUI>(true).text);

        // After ClearEverything and one frame, the displayed quests are gone and the quest and
        // character row containers have no children.
        log.ClearEverything();
        World.Run(1);
        Assert.Empty(log.displayedQuests);
        Assert.Equal(0, rows.childCount + chars.childCount);
        // After clearing, adding one quest and the same newspaper again must leave exactly one
        // saved quest log and one readable row.
        conv.SetQuestLog(1);
        log.addReadable(npc.GetComponent<newspaper>(), npc.GetComponent<frob>());
        Assert.True(log.savedQuestLogs.Count == 1 && reads.childCount == 1);
    }

    [Fact]
    public void D3_full_waterworks_uses_its_quest_action_once_only()
    {
        World.Reset();
        GameObject door = World.Obj("Door"), gate = World.Obj("Gate"), qa = World.Obj("Action"), npc = World.Obj("NPC"), water = World.Obj("Water");
        // The water object gets two children, Level0 and Level1. The first add leaves the door on
        // and the gate off.
        World.Obj("Level0", water.transform); World.Obj("Level1", water.transform);
        var conv = World.Add<NPCConversation>(npc);
        int fired = 0;
        var act = World.Add<QuestAction>(qa, a =>
        {
            a.activatedGameobjects = new[] { gate }; a.deactivatedGameobjects = new[] { door };
            a.Triggers = new[] { new QuestAction.Trigger { assign = World.Ev(() => fired++) } };
            a.dialogOverrides = new[] { new QuestAction.NPCDialogOverride { NPCconv = conv, NPCoverrideInt = 2 } };
        });
        var works = World.Add<raisewaterwaterworks>(water, w => w.el = act);
        World.Activate(door, qa, water);
        World.Run(3);
        works.add();
        World.Run(1);
        Assert.True(door.activeSelf && !gate.activeSelf);

        // The second add uses the quest action: the gate turns on, the door turns off and the
        // NPC's situation takes the override value 2. The waterworks component is destroyed, so
        // works compares equal to null under Unity's object equality.
        works.add();
        World.Run(1);
        Assert.True(works == null && gate.activeSelf && !door.activeSelf);
        Assert.Equal(2, conv.currentSituation);
        // After this direct call the trigger count must be exactly 1, and that count includes any
        // firing during the waterworks steps.
        act.useQuestObject();
        Assert.Equal(1, fired);

        var assign = World.Add<VIDE_Assign>(npc);
        // QuestDeath must apply each override's index to its VIDE_Assign, setting assignedIndex to
        // 3.
        World.Add<QuestNPCDeath>(npc, d => d.questOverrides = new[] { new QuestAction.questOverride { assign = assign, overrideInt = 3 } }).QuestDeath();
        Assert.Equal(3, assign.assignedIndex);
    }

    /// <summary>
    /// Group wraps one counting action in a trigger group. npc is the NPC the group requires, and
    /// alt is the group index to use if that NPC is dead.
    /// </summary>
    static questmanagerTUTORIAL.triggers Group(Action a, characteralivetracker npc = null, int alt = 0)
    {
        return new questmanagerTUTORIAL.triggers { trigger = new[] { new questmanagerTUTORIAL.Trigger { assign = World.Ev(a) } }, requirednpc = npc, altifdead = alt };
    }

    [Fact]
    public void D4_blocked_event_waits_dead_npc_gets_alternate_timer_reads_record()
    {
        World.Reset();
        int door = 0, talk = 0, mourn = 0;
        var barman = World.Add<characteralivetracker>(World.Obj("Barman"));
        GameObject hub = World.Obj("Hub"), valve = World.Obj("Valve");
        var qm = World.Add<questmanagerTUTORIAL>(hub, q => q.triggerlist = new List<questmanagerTUTORIAL.triggers>
            { Group(() => door++), Group(() => talk++, barman, 2), Group(() => mourn++) });
        var box = World.Add<HitBox>(World.Obj("Box"), h => h.HP = 10);
        // open is an event that calls triggerevent(0) on the quest manager.
        var open = World.Ev(qm, "triggerevent", 0);
        var pt = World.Add<particletrigger>(valve, p =>
            { p.hp = box; p.ps = valve.AddComponent<ParticleSystem>(); p.Triggers = new[] { new questmanagerTUTORIAL.Trigger { assign = open } }; });
        World.Activate(hub, valve);
        // Group 0 is blocked before the box's HP drops to zero. The particles must still play, but
        // the door action must not run until the group is unblocked and triggered again.
        qm.blockevents(0);
        box.HP = 0;
        World.Run(2);
        Assert.True(pt.ps.isPlaying);
        Assert.Equal(0, door);
        qm.unblockevents(0);
        qm.triggerevent(0);
        Assert.Equal(1, door);

        // With the barman dead, a delayed trigger of group 1 must run group 2, its altifdead,
        // instead. After 10 frames talk stays 0 and mourn is 1.
        barman.dead = true;
        qm.DelayedTriggerEvent(1);
        World.Run(10);
        Assert.Equal((0, 1), (talk, mourn));

        // The timer's Text fields are matched to these objects by their names: minutes must be the
        // Text on the SpeedMinutes object, and the timer object must end inactive.
        GameObject min = World.Obj("SpeedMinutes ChangeForRel"), sec = World.Obj("SpeedSeconds ChangeForRelay"), timer = World.Obj("Timer");
        var minText = World.Add<Text>(min); World.Add<Text>(sec);
        var t = World.Add<realtimetimer>(timer, r => { r.qm = qm; r.triggertocall = 2; });
        World.Activate(min, sec, timer);
        Assert.Same(minText, t.minutes);
        Assert.False(timer.activeSelf);
    }

    [Fact]
    public void D5_readfile_fires_only_if_the_word_is_in_the_file()
    {
        World.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "questtest");
        // The note is written under a folder named after the current user, but path ends in the
        // literal segment "username". The second read can only find its word if readafile resolves
        // that segment to the user's folder.
        Directory.CreateDirectory(Path.Combine(dir, Environment.UserName));
        File.WriteAllText(Path.Combine(dir, Environment.UserName, "note.txt"), "the password is swordfish");
        int fired = 0;
        var rf = World.Add<readfile>(World.Obj("Terminal"), r =>
        {
            r.path = Path.Combine(dir, "username"); r.filename = "note.txt"; r.wordtosearchfor = "marlin";
            r.Triggers = new[] { new readfile.Trigger { assign = World.Ev(() => fired++) } };
        });
        // "marlin" is not in the file, so nothing fires. "swordfish" is, so exactly one event
        // fires.
        rf.readafile();
        Assert.Equal(0, fired);
        rf.wordtosearchfor = "swordfish";
        rf.readafile();
        Assert.Equal(1, fired);
    }

    [Fact]
    public void D5_ending_frames_then_exit_once_events_emails_and_horror()
    {
        World.Reset();
        bool credits = false;
        // Loading the Credits scene sets the flag, so the final assert proves the E press loaded
        // that scene.
        SceneManager.RegisterScene("Credits", () => credits = true);
        GameObject player = World.Player(Vector3.zero), end = World.Obj("End"), exit = World.Obj("PressE"), mail = World.Obj("Mail"), a = World.Obj("A"), b = World.Obj("B");
        var ghost = World.Obj("Ghost", new Vector3(0, 0, 10));
        VolumeProfile[] frames = { ScriptableObject.CreateInstance<VolumeProfile>(), ScriptableObject.CreateInstance<VolumeProfile>() };
        int fired = 0;
        World.Add<endingsequence>(end, e =>
        {
            // There are two profile frames and oldwaittime is 2. After 6 frames the volume must
            // show the last frame and the PressE object must be visible.
            e.profiles = frames; e.profilecomponent = end.AddComponent<Volume>(); e.oldwaittime = 2; e.showBeforeExit = exit; e.scenetoload = "Credits";
            e.Triggers = new[] { new endingsequence.Trigger { assign = World.Ev(() => fired++) } };
        });
        // Both the ending's trigger and this run-once event increment fired. The count of 1 after
        // the first frames and 2 after the E press covers both together.
        World.Add<ExecuteOnStartOnlyOnce>(mail, o => o.events = new List<UnityEvent> { World.Ev(() => fired++) });
        var es = World.Add<emailsystem>(mail, m =>
        {
            // The email system starts by showing only the first newspaper. Setting the dropdown
            // value to 1 must switch to the second.
            m.news = new List<newspaper> { World.Add<newspaper>(a), World.Add<newspaper>(b) }; m.dd = mail.AddComponent<Dropdown>();
        });
        var look = ghost.AddComponent<MeshRenderer>();
        World.Add<horrorsetpiece>(ghost, h => { h.playerdistance = 5; h.turnoffafter = 0.5f; });
        World.Add<PlayerController>(player);
        World.Activate(player, end, mail, ghost, a, b);
        World.Run(6);
        Assert.Same(frames[1], end.GetComponent<Volume>().profile);
        Assert.True(exit.activeSelf && a.activeSelf && !b.activeSelf && look.enabled);
        Assert.Equal(1, fired);
        es.dd.value = 1;
        // At z 7 the player is 3 units from the ghost, within playerdistance 5. The renderer must
        // still be on 20 frames later and off after 10 more, with turnoffafter set to 0.5.
        player.transform.position = new Vector3(0, 0, 7);
        World.Run(20);
        Assert.True(b.activeSelf && !a.activeSelf && look.enabled);
        World.Run(10);
        Assert.False(look.enabled);

        // Once the PressE object is shown, pressing E must load Credits and bring the fired count
        // to 2.
        World.Press(KeyCode.E);
        World.Run(1);
        Assert.True(credits);
        Assert.Equal(2, fired);
    }
}
