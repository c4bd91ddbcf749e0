using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SaveTests
{
    // A level as the game's scenes hold it: SaveHandler + message text, player with limbs, inventory, death screen.
    static SaveHandler Level(Vector3 spawn)
    {
        GameObject handler = World.Obj("SaveHandler"), message = World.Obj("SaveMessage", handler.transform);
        World.Add<Text>(message);
        SaveHandler sh = World.Add<SaveHandler>(handler);
        GameObject player = World.Player(spawn);
        World.Add<PlayerController>(player);
        World.Add<HealthScript>(player);
        HitBox head = World.Add<HitBox>(World.Obj("Head", spawn, player.transform), h => h.HP = 6);
        World.Add<PlayerShootScript>(player).enabled = false;
        World.Add<PlayerHealth>(player, p => { p.head = head; p.HealthAmounts = new[] { 8, 8, 8, 8, 8 }; p.maxHealthAmounts = new[] { 8, 8, 8, 8, 8 }; p.migraineVolume = World.Add<UnityEngine.Rendering.Volume>(player); });
        GameObject inv = World.Obj("Inventory"), tile = World.Obj("Tile");
        World.Add<MeshRenderer>(tile);
        World.Add<Inventory3DTile>(tile);
        World.Add<Inventory3D>(inv, i => { i.Money = 120; i.InventorySize = new Vector2Int(2, 2); i.singleTile = tile; i.hotSlots = World.Add<HotSlots>(inv); });
        World.Add<DEAD>(World.Obj("DEAD"));
        GameObject floor = World.Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(50, 1, 50));
        World.Activate(handler, player, head.gameObject, message, inv, floor);
        return sh;
    }

    static SaveHandler Fresh()
    {
        World.Reset();
        SaveSystem.UnblockSave(SceneManager.GetActiveScene()); // a scene block (endingsequence) outlives Host.Reset, as statics do
        // Each test gets its own random save folder, so files from other tests never appear in
        // listings or file checks.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "savetests-" + Path.GetRandomFileName());
        SaveHandler sh = Level(new Vector3(1, 0, 2));
        World.Run(1);
        return sh;
    }

    static string SaveFile(string name) { return Path.Combine(Application.persistentDataPath, name + ".sav"); }
    static string Message(SaveHandler sh) { return sh.GetComponentInChildren<Text>().text; }

    static SaveSelectionMenu Menu(SaveHandler sh)
    {
        GameObject menu = World.Obj("SaveMenu"), content = World.Obj("Content", menu.transform), template = World.Obj("Template", content.transform);
        GameObject naming = World.Obj("Naming", menu.transform), del = World.Obj("Delete", menu.transform);
        World.Add<Button>(template);
        World.Add<Text>(World.Child("Label", template.transform));
        World.Add<InputField>(naming);
        SaveSelectionMenu m = World.Add<SaveSelectionMenu>(menu, s =>
        {
            s.content = content; s.buttonForCloning = template; s.saveHandler = sh; s.confirmLoad = true;
            s.toggleDeleteButton = del; World.Add<Image>(del); s.toggleDeleteText = World.Add<TMPro.TextMeshProUGUI>(del);
            s.confirmationWindow = World.Obj("Confirm", menu.transform); s.saveNamingWindow = naming;
            s.confirmationWindowText = World.Add<Text>(s.confirmationWindow); s.saveNamingWindowText = World.Add<Text>(naming);
        });
        World.Activate(menu, content, del);
        return m;
    }

    static List<Button> Buttons(SaveSelectionMenu m)
    {
        return m.content.GetComponentsInChildren<Button>().ToList();
    }

    [Fact]
    public void S1_save_in_a_level_then_load_it_from_the_menu_restores_player_and_defers_starts()
    {
        Fresh();
        randommag mag = null;
        SceneManager.RegisterScene("Level2", () =>
        {
            Level(new Vector3(1, 0, 2));
            GameObject magObj = World.Obj("Mag"), rend = World.Obj("blue", magObj.transform);
            rend.layer = 9;
            // randommag must not set a material until loading ends. The material is null when
            // postSaveLoadEvent runs and set afterward.
            mag = World.Add<randommag>(magObj, r => { r.objrend = World.Add<MeshRenderer>(rend); r.materials = new[] { new Material((Shader)null), new Material((Shader)null) }; });
            World.Activate(magObj, rend);
            ItemInfo key = World.Add<ItemInfo>(World.Obj("Key"), i => i.itemName = "key");
            World.Add<MasterItems>(magObj, m => m.items = new[] { key });
        });
        SceneManager.RegisterScene("Menu", () =>
        {
            GameObject menu = World.Obj("SaveHandler");
            World.Add<Text>(World.Child("Msg", menu.transform));
            World.Add<SaveHandler>(menu, h => h.onMainMenuScene = true);
            World.Activate(menu);
        });
        SceneManager.LoadScene("Level2");
        World.Run(1);
        Object.FindObjectOfType<PlayerHealth>().HealthAmounts[1] = 2;
        GameplaySystem.playerTransform.position = new Vector3(3, 0, 4);
        Object.FindObjectOfType<Inventory3D>().Money = 77;
        Object.FindObjectOfType<Inventory3D>().pickupItem(Object.FindObjectOfType<MasterItems>().items[0]);
        Object.FindObjectOfType<Inventory3D>().pickupItem(World.Add<ItemInfo>(World.Obj("Note"), i => i.itemName = "note")); // not in MasterItems
        Object.FindObjectOfType<SaveHandler>().SaveProcedure(false, "slot1");

        SceneManager.LoadScene("Menu");
        World.Run(1);
        // Loading from the menu scene moves to Level2. currentlyLoadingGame is already true right
        // after the call.
        Object.FindObjectOfType<SaveHandler>().LoadProcedure(false, "slot1");
        SaveHandler sh = Object.FindObjectOfType<SaveHandler>();
        Assert.True(sh.currentlyLoadingGame);
        Material atLoadEnd = null;
        bool loadEnded = false;
        // This is registered before any frame runs, so it sees the state at the end of the load.
        sh.postSaveLoadEvent.Add(() => { loadEnded = true; atLoadEnd = mag.objrend.material; });
        World.Run(3);

        Transform player = GameplaySystem.playerTransform;
        Assert.Equal(new Vector3(3, 0, 4), player.position);
        Assert.Equal(2, player.GetComponent<PlayerHealth>().HealthAmounts[1]);
        Assert.Equal(77, Object.FindObjectOfType<Inventory3D>().Money);
        Assert.True(Object.FindObjectOfType<Inventory3D>().HasItem("key"));
        // Only items found in MasterItems come back from a save.
        Assert.False(Object.FindObjectOfType<Inventory3D>().HasItem("note"));
        Assert.True(loadEnded);
        Assert.Null(atLoadEnd);
        Assert.NotNull(mag.objrend.material);
        Assert.False(sh.currentlyLoadingGame);
    }

    [Fact]
    public void Rule_a_changed_value_comes_back_on_load_and_an_untoggled_field_is_not_saved()
    {
        SaveHandler sh = Fresh();
        GameObject box = World.Obj("Crate", new Vector3(5, 0, 5));
        HealthScript crate = World.Add<HealthScript>(box, h => { h.HP = 30; h.MaxHP = 50; h.bodyType = HealthScript.BodyTypes.Honey; }), twin = World.Add<HealthScript>(box, h => h.HP = 20);
        // InstanceID 42 matches saved values to this object on load.
        SaveSystemComponent sc = World.Add<SaveSystemComponent>(box, s => s.InstanceID = 42);
        // Only HP, bodyType and position are saved. MaxHP is not, so it keeps the 7 set later. The
        // twin HealthScript's HP is saved too and returns to 20.
        sc.ToggleByTypeAndName(typeof(HealthScript), new List<string> { "HP", "bodyType" });
        sc.ToggleByTypeAndName(typeof(Transform), "position");
        World.Activate(box);
        sh.SaveProcedure(false, "slot");

        crate.HP = 1; crate.MaxHP = 7; crate.bodyType = HealthScript.BodyTypes.Human; box.transform.position = Vector3.one; twin.HP = 2;
        sh.LoadProcedure(false, "slot");
        Assert.Equal((30, HealthScript.BodyTypes.Honey, 7, 20), (crate.HP, crate.bodyType, crate.MaxHP, twin.HP));
        Assert.Equal(new Vector3(5, 0, 5), box.transform.position);

        // Vector parts are written joined by ¬.
        File.WriteAllText(SaveFile("slot"), File.ReadAllText(SaveFile("slot")).Replace("Honey", "Gone").Replace("5¬0¬5", "5")); //an enum name or vector parts gone
        crate.HP = 1;
        sh.LoadProcedure(false, "slot");
        // An unreadable field is skipped while the rest still load: HP returns to 30 and bodyType
        // keeps Honey.
        Assert.Equal((30, HealthScript.BodyTypes.Honey), (crate.HP, crate.bodyType));
    }

    [Fact]
    public void Rule_a_missing_or_corrupt_file_loads_nothing_and_says_so()
    {
        SaveHandler sh = Fresh();
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SaveFile("broken"), "not a save");
        sh.LoadProcedure(false, "broken");
        World.Run(2);
        Assert.Equal("Save file missing or corrupt", Message(sh));
        // A failed load leaves the player at the spawn point and clears the loading flag.
        Assert.Equal(new Vector3(1, 0, 2), GameplaySystem.playerTransform.position);
        Assert.False(sh.currentlyLoadingGame);
    }

    [Fact]
    public void S2_save_rooms_allow_saving_inside_only_and_the_icon_and_message_fade()
    {
        SaveHandler sh = Fresh();
        Image icon = World.Add<Image>(World.Obj("Icon"));
        Sprite open = Sprite.Create(null, default, default);
        World.Add<SaveRoomUI>(icon.gameObject, u => { u.logImage = icon; u.sprites = new[] { Sprite.Create(null, default, default), open }; });
        World.Activate(icon.gameObject);
        // With save rooms on, saving outside a room is refused and writes no file.
        sh.useSaveRooms = true;
        sh.SaveProcedure(false, "room");
        Assert.False(File.Exists(SaveFile("room")));
        Assert.Equal("Can't save right now", Message(sh));

        // A 6-unit box centred on the spawn point (1, 0, 2) puts the player inside it.
        GameObject room = World.Box("SaveRoom", new Vector3(1, 0, 2), new Vector3(6, 6, 6), true);
        World.Add<SaveRoom>(room);
        World.Activate(room);
        World.Run(3);
        Assert.Same(open, icon.sprite);
        Assert.Equal(1f, icon.color.a);
        sh.SaveProcedure(false, "room");
        Assert.True(File.Exists(SaveFile("room")));
        Assert.Equal("Game saved", Message(sh));

        // After 250 frames the message text and the icon have both faded to alpha 0.
        World.Run(250);
        Assert.Equal((0f, 0f), (sh.GetComponentInChildren<Text>().color.a, icon.color.a));
    }

    [Fact]
    public void Rule_no_save_while_dead_hacking_or_in_a_blocked_scene()
    {
        SaveHandler sh = Fresh();
        foreach (System.Type blocker in new[] { typeof(DEAD), typeof(MiniGame) })
        {
            GameObject go = World.Obj(blocker.Name);
            go.AddComponent(blocker);
            go.SetActive(true);
            sh.SaveProcedure(false, "blocked");
            Assert.False(File.Exists(SaveFile("blocked")));
            // Each blocker is deactivated before the next one, so each is tested alone.
            go.SetActive(false);
        }
        // A block on the active scene refuses saving until UnblockSave is called for the same
        // scene.
        SaveSystem.BlockSave(SceneManager.GetActiveScene());
        sh.SaveProcedure(false, "blocked");
        Assert.False(File.Exists(SaveFile("blocked")));
        SaveSystem.UnblockSave(SceneManager.GetActiveScene());
        sh.SaveProcedure(false, "blocked");
        Assert.True(File.Exists(SaveFile("blocked")));
    }

    [Fact]
    public void S3_save_menu_names_refusing_bad_characters_lists_confirms_loads_deletes_and_closes()
    {
        SaveHandler sh = Fresh();
        SaveSelectionMenu m = Menu(sh);
        m.displayAllFiles(true);
        // After displayAllFiles(true), the first button opens the naming window.
        Buttons(m)[0].onClick.Invoke();
        InputField field = m.saveNamingWindow.GetComponent<InputField>();
        field.text = "bad:name";
        // A colon is refused and no file is written.
        m.confirmNewSaveButtonPressed();
        Assert.Equal("That name is not allowed", m.saveNamingWindowText.text);
        Assert.Empty(Directory.GetFiles(Application.persistentDataPath, "*.sav"));
        field.text = "first";
        m.confirmNewSaveButtonPressed();
        GameplaySystem.playerTransform.position = new Vector3(7, 0, 7);
        sh.SaveProcedure(false, "second");
        World.Run(1);

        // With false, only the two saves are listed.
        m.displayAllFiles(false);
        World.Run(1);
        Assert.Equal(2, Buttons(m).Count);
        Buttons(m).Find(b => b.GetComponentInChildren<Text>().text == "first").onClick.Invoke();
        Assert.True(m.confirmationWindow.activeSelf);
        m.confirmLoadButtonPressed();
        World.Run(2);
        // "first" was saved at the spawn point (1, 0, 2), before the move to (7, 0, 7).
        Assert.Equal(new Vector3(1, 0, 2), GameplaySystem.playerTransform.position);

        m.toggleDeletionMode();
        // In deletion mode, a click removes both the file and its button.
        Buttons(m).Find(b => b.GetComponentInChildren<Text>().text == "second").onClick.Invoke();
        World.Run(1);
        Assert.False(File.Exists(SaveFile("second")));
        Assert.Single(Buttons(m));
        Assert.True(m.escapePressed());
        Assert.False(m.gameObject.activeSelf);
    }

    [Fact]
    public void S4_levels_beaten_are_kept_and_death_reloads_the_last_save()
    {
        SaveHandler sh = Fresh();
        SaveSystem.SetLevelsBeaten(3);
        Assert.Equal(3, SaveSystem.GetLevelsBeaten());
        SaveSystem.ResetLevelsBeaten();
        Assert.Equal(0, SaveSystem.GetLevelsBeaten());

        sh.SaveProcedure(false, "checkpoint");
        GameObject dead = Object.FindObjectOfType<DEAD>(true).gameObject;
        GameplaySystem.playerTransform.position = new Vector3(9, 0, 9);
        dead.SetActive(true);
        World.Run(1);
        // The reload returns to the checkpoint saved at the spawn point and hides the death
        // screen. After it, no save block remains.
        sh.LoadProcedureFromDeath();
        World.Run(2);
        Assert.Equal(new Vector3(1, 0, 2), GameplaySystem.playerTransform.position);
        Assert.False(dead.activeSelf);
        Assert.True(SaveSystem.FreeFromSaveBlocks());
    }
}
