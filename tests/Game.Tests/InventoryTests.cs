/*
 * Exercises the inventory grid, loot window, shop, hotbar, stack splitting, interaction prompts,
 * computer terminal and augmentations by building a scene with the World helper, simulating input
 * and frames, then asserting on component state. Scene() rebuilds everything and reassigns the
 * shared static fields player, ui, inv, loot, drop and div, so each test calls it first, directly
 * or through Shop. Grid tiles are driven by invoking their onClick and onCursorEnter delegates,
 * and their state is read back as the emissive colour through Tint. Right clicks are faked by
 * holding Mouse1 around a click.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests
{
    /// <summary>
    /// Static so the helpers below can reach them without parameters; every Scene call overwrites
    /// them, so nothing here carries over between tests.
    /// </summary>
    static GameObject player, ui;
    static Inventory3D inv;
    static LootUI loot;
    static InventoryDropdown drop;
    static DivideItemsUI div;

    static Text Label(Transform parent) { return World.Add<Text>(World.Child("Text", parent)); }
    /// <summary>
    /// Reads the emissive colour a grid tile shows; the assertions compare it with the four colours
    /// set on the tile template in Scene.
    /// </summary>
    static Color Tint(int x, int y) { return inv.tiles[x, y].tile.properties.GetColor("_EmissiveColor"); }
    /// <summary>
    /// Activates the objects and advances one frame before a test inspects them.
    /// </summary>
    static void Start(params GameObject[] gos) { World.Activate(gos); World.Run(1); }

    /// <summary>
    /// Item builds a pickup at (0,0,2) whose size is w by h grid tiles; with the defaults it is a
    /// 1x1 item worth 1.
    /// </summary>
    static ItemInfo Item(string name, int value = 1, int w = 1, int h = 1)
    {
        GameObject g = World.Obj(name, new Vector3(0, 0, 2));
        World.Add<item>(g, i => i.capturePosition = g.transform);
        return World.Add<ItemInfo>(g, i => { i.itemName = name; i.value = value; i.size = new Vector2Int(w, h); });
    }

    static container Box(string name, params ItemInfo[] items)
    {
        // The container is placed at (0,1,2), filled with the given items and started at once, so
        // tests can open it right away.
        container c = World.Add<container>(World.Obj(name, new Vector3(0, 1, 2)), b => { b.containername = name; b.containedItems.AddRange(items); });
        Start(c.gameObject);
        return c;
    }

    // The player with a 4x3 inventory grid and a 3-slot hotbar, a loot window, the icon camera.
    static void Scene()
    {
        World.Reset();
        player = World.ScenePlayer(Vector3.zero);
        ui = World.Obj("UI", Vector3.zero);
        GameObject tile = World.Obj("Tile", Vector3.zero);
        World.Add<MeshRenderer>(tile);
        // These four colours are what Tint returns in the tests: red for a taken tile, green where
        // a held item fits, black where it does not.
        World.Add<Inventory3DTile>(tile, t => { t.EmptyColor = Color.grey; t.takenColor = Color.red; t.availableColor = Color.green; t.unavailableColor = Color.black; });
        // The icon tests expect textures 16 pixels wide, which is the 2-cell grid times a
        // resolution of 8.
        World.Add<IconGenerator>(World.Add<Camera>(World.Child("Icons", ui.transform)).gameObject, g => { g.gridSize = new Vector2Int(2, 2); g.gridResolution = 8; });
        HotSlots hs = World.Add<HotSlots>(World.Child("HotSlots", ui.transform), h => h.hotSlots = new HotSlot[3]);
        for (int i = 0; i < 3; i++)
        {
            GameObject s = World.Child("Slot", hs.transform);
            // Each hot slot gets two labels and an image; I4 reads Count for the bullet counter
            // and image for the item icon.
            hs.hotSlots[i] = World.Add<HotSlot>(s, h => { h.Count = Label(s.transform); h.txt = Label(s.transform); h.image = World.Add<RawImage>(s); });
        }
        // A 4x3 grid gives 12 tiles, so a 4x3 item fills the whole inventory in the fit test.
        inv = World.Add<Inventory3D>(World.Child("Inventory", player.transform), v => { v.InventorySize = new Vector2Int(4, 3); v.singleTile = tile; v.hotSlots = hs; });
        // The hot slots hold a reference back to the inventory; it can only be set here, after the
        // inventory exists.
        hs.inv3D = inv;
        GameObject lg = World.Child("Loot", ui.transform), icon = World.Obj("Icon", Vector3.zero);
        World.Add<RectTransform>(icon);
        World.Add<RawImage>(icon);
        World.Add<Button>(icon);
        Label(icon.transform);
        // Btn reads the static inv, so the dropdown has to be built after the inventory is
        // assigned above.
        drop = World.Add<InventoryDropdown>(World.Obj("Dropdown", ui.transform), m => { m.buy = Btn(m, "buyRightClick"); m.sell = Btn(m, "sellRightClick"); m.split = Btn(m, "splitRightClick"); });
        GameObject d = World.Child("Divide", ui.transform);
        Slider slider = World.Add<Slider>(World.Child("Slider", d.transform));
        div = World.Add<DivideItemsUI>(d, u => u.amountDisplay = Label(d.transform));
        // Moving the slider calls onChangeAmount on the divide window; I5 relies on this when it
        // sets the slider value.
        slider.onValueChanged.AddPersistent(div, "onChangeAmount");
        // The Icon object built above is handed to the loot window as IconDisplay; I2 expects one
        // RawImage per item in the container.
        loot = World.Add<LootUI>(lg, l =>
        {
            l.IconDisplay = icon; l.mainBG = World.Add<RectTransform>(World.Child("BG", lg.transform)); l.containername = Label(lg.transform);
            l.takeAll = World.Child("TakeAll", lg.transform); Label(l.takeAll.transform); l.close = World.Child("Close", lg.transform); Label(l.close.transform);
        });
        PlayerTests.Highlighter(player);
        World.Add<MasterItems>(ui);
        Start(player, ui);
    }

    /// <summary>
    /// Wires a dropdown button so that clicking it calls the inventory method named by call, and
    /// names the button after that method.
    /// </summary>
    static Button Btn(InventoryDropdown m, string call)
    {
        Button b = World.Add<Button>(World.Child(call, m.transform));
        b.onClick.AddPersistent(inv, call);
        return b;
    }

    // A right click (Fire2 held) on a grid tile or a loot icon opens the dropdown.
    static void RightClick(System.Action click) { Input.SetKey(KeyCode.Mouse1, true); click(); Input.SetKey(KeyCode.Mouse1, false); }
    /// <summary>
    /// Right-clicks the first loot icon to open the dropdown, then presses its Buy button.
    /// </summary>
    static void Buy() { RightClick(() => loot.GetComponentInChildren<Button>().OnPointerClick(null)); drop.buy.OnPointerClick(null); }
    /// <summary>
    /// Sell right-clicks the item in column x of the top row, then presses Sell.
    /// </summary>
    static void Sell(int x) { RightClick(inv.tiles[x, 0].tile.onClick); drop.sell.OnPointerClick(null); }

    [Fact]
    public void I1_grid_places_rotates_removes_drops_and_counts_items()
    {
        Scene();
        // The rifle is two tiles wide; the mag is a 1x1 item carrying an ammo box.
        ItemInfo rifle = Item("rifle", 1, 2, 1), mag = Item("mag");
        ammobox box = World.Add<ammobox>(mag.gameObject, a => { a.ammoNumber = 3; a.ammoAmount = 30; });
        inv.pickupItem(rifle);
        inv.pickupItem(mag);
        // Tile (1,0) reads red, so the 2-wide rifle picked up first covers it.
        Assert.Equal(Color.red, Tint(1, 0));
        // Clicking a taken tile lifts the rifle; X then rotates it, turning its 2x1 size into 1x2.
        inv.tiles[1, 0].tile.onClick();
        World.Press(KeyCode.X);
        Assert.Equal(new Vector2Int(1, 2), rifle.size);
        // With the upright rifle held over (3,1), its lower tile (3,2) lights green, and clicking
        // places it there.
        inv.tiles[3, 1].tile.onCursorEnter();
        Assert.Equal(Color.green, Tint(3, 2));
        inv.tiles[3, 1].tile.onClick();
        Assert.Same(rifle, inv.tiles[3, 2].item);

        Shoot gun = World.Add<Shoot>(World.Obj("gun", Vector3.zero), g => g.ammoboxes = new[] { box });
        Assert.Equal(1, inv.countMags(gun));
        Assert.Same(box, inv.findMagazine(null, false, gun.ammoboxes));
        inv.Money = 50;
        // The first call takes 30 from 50 and leaves 20, so the second 30 is refused and returns
        // false.
        Assert.True(inv.moneyOperation(30) && !inv.moneyOperation(30));
        World.Press(KeyCode.Tab);
        Assert.True(inv.invOn);

        inv.tiles[3, 1].tile.onClick();
        // Clicking the rifle again holds it; dropping reactivates it half a unit above and in
        // front of the player and removes it from the inventory.
        inv.dropItemToGround();
        Assert.True(rifle.gameObject.activeSelf);
        Assert.Equal(player.transform.position + new Vector3(0, 0.5f, 0.5f), rifle.transform.position);
        Assert.False(inv.HasItem("rifle"));
    }

    [Fact]
    public void An_item_does_not_fit_on_taken_tiles()
    {
        Scene();
        ItemInfo crate = Item("crate", 1, 4, 3), can = Item("can");
        inv.pickupItem(crate);
        // The 4x3 crate fills every tile, so the can does not fit and pickupItem returns (-1,-1).
        Assert.Equal(new Vector2Int(-1, -1), inv.pickupItem(can));
        // Lifting the crate frees the grid, so the can now lands at (0,0).
        inv.tiles[2, 2].tile.onClick();
        inv.pickupItem(can);
        // The held crate would overlap the can, so (0,0) shows black and clicking there leaves the
        // crate in hand.
        inv.tiles[0, 0].tile.onCursorEnter();
        Assert.Equal(Color.black, Tint(0, 0));
        inv.tiles[0, 0].tile.onClick();
        Assert.Same(crate, inv.currentlyHeldItem);
        Assert.Same(can, inv.tiles[0, 0].item);
    }

    [Fact]
    public void I2_loot_window_lays_out_a_container_and_moves_its_items_to_the_inventory()
    {
        Scene();
        ItemInfo a = Item("a"), b = Item("b");
        container locker = Box("Locker", a, b);
        World.Add<Interaction>(locker.gameObject, i => i.containerAction = locker).Interact();
        // Three frames let the loot window lay out one icon per item before it is inspected.
        World.Run(3);
        Assert.Equal("Locker", loot.containername.text);
        Assert.Equal(2, loot.GetComponentsInChildren<RawImage>().Length);
        Texture icon = loot.GetComponentInChildren<RawImage>().texture;
        Assert.Equal(16, icon.width);
        loot.GetComponentInChildren<Button>().OnPointerClick(null); //a left click takes that item
        World.Run(1);
        // The comparison uses Unity's equality operator, which treats a destroyed texture as null;
        // taking the item destroys its icon.
        Assert.True(icon == null);
        Assert.True(inv.HasItem("a"));
        // Taking everything empties the container and closes the window.
        loot.Takeall();
        Assert.Empty(locker.containedItems);
        Assert.False(loot.lootOn);
    }

    [Fact]
    public void Loot_window_closes_when_the_player_turns_away_or_walks_off()
    {
        Scene();
        container box = Box("Box", Item("a"));
        // With the window open, turning the camera rig around or moving the player 8 units away
        // closes it within 30 frames.
        loot.BeginLoot(box, box.transform, true);
        World.Run(30);
        Assert.True(loot.lootOn);
        Camera.main.transform.parent.eulerAngles = new Vector3(0, 180, 0);
        World.Run(30);
        Assert.False(loot.lootOn);

        Camera.main.transform.parent.eulerAngles = Vector3.zero;
        loot.BeginLoot(box, box.transform, true);
        player.transform.position = new Vector3(0, 0, -8);
        World.Run(30);
        Assert.False(loot.lootOn);
    }

    /// <summary>
    /// Opens a shop with one gun worth 40; isShop is set before BeginLoot.
    /// </summary>
    static (container, ItemInfo) Shop()
    {
        Scene();
        ItemInfo gun = Item("gun", 40);
        container shop = Box("Shop", gun);
        loot.isShop = true;
        loot.BeginLoot(shop, shop.transform, false);
        World.Run(2);
        return (shop, gun);
    }

    [Fact]
    public void I3_shop_buys_with_the_players_money_and_sells_back()
    {
        var (shop, gun) = Shop();
        inv.Money = 100;
        // Buying costs the item's value: 100 - 40 = 60. Selling it back returns 40 and puts the
        // gun back in the shop.
        Buy();
        Assert.Equal(60, inv.Money);
        Assert.True(inv.HasItem("gun"));
        Assert.False(drop.gameObject.activeSelf);
        Sell(0);
        Assert.Equal(100, inv.Money);
        Assert.False(inv.HasItem("gun"));
        Assert.Contains(gun, shop.containedItems);
        // The dropdown is reopened so that walking away has both windows to close.
        RightClick(() => loot.GetComponentInChildren<Button>().OnPointerClick(null));
        player.transform.position = new Vector3(0, 0, -8); //walking off closes the shop and its dropdown
        World.Run(30);
        Assert.False(loot.lootOn || drop.gameObject.activeSelf);
    }

    [Fact]
    public void Buying_without_the_money_and_selling_past_the_buyback_are_refused()
    {
        var (shop, gun) = Shop();
        inv.Money = 10;
        // In a shop a left click neither opens the dropdown nor buys anything.
        loot.GetComponentInChildren<Button>().OnPointerClick(null); // a left click
        Assert.False(drop.gameObject.activeSelf);
        // 10 is less than the gun's 40, so the purchase is refused and the gun stays in the shop.
        Buy();
        Assert.Equal(10, inv.Money);
        Assert.Contains(gun, shop.containedItems);
        inv.Money = 100;
        // The bought gun takes tile (0,0), so the 50-value watch picked up next sits at (1,0);
        // selling the watch is refused and money stays at 60.
        Buy();
        ItemInfo watch = Item("watch", 50);
        inv.pickupItem(watch);
        Sell(1);
        Assert.Equal(60, inv.Money);
        Assert.True(inv.HasItem("watch"));
        // For an inventory item in a shop, only the Sell button is shown, and a left mouse press
        // then closes the dropdown.
        RightClick(inv.tiles[1, 0].tile.onClick);
        Assert.True(drop.sell.gameObject.activeSelf && !drop.buy.gameObject.activeSelf && !drop.split.gameObject.activeSelf);
        World.Press(KeyCode.Mouse0);
        World.Run(1);
        Assert.False(drop.gameObject.activeSelf);
    }

    [Fact]
    public void I4_hotbar_slots_take_select_count_and_clear_items()
    {
        Scene();
        ItemInfo pistol = Item("pistol");
        Shoot gun = World.Add<Shoot>(pistol.gameObject);
        HotSlot slot = inv.hotSlots.hotSlots[1];
        inv.pickupItem(pistol);
        // Clicking the tile holds the pistol, and clicking the second hot slot attaches it.
        inv.tiles[0, 0].tile.onClick();
        slot.SlotClicked();
        Assert.Same(pistol, slot.attachedItem);
        Assert.Equal(16, slot.image.texture.width);
        // Alpha2 selects the slot at index 1, the second of the three.
        World.Press(KeyCode.Alpha2);
        Assert.True(slot.selected);
        inv.hotSlots.UpdateBulletCounter(gun, 7);
        Assert.Equal("7", slot.Count.text);
        // Removing the item from the inventory also clears the slot it was attached to.
        inv.removeItem(pistol);
        Assert.Null(slot.attachedItem);
    }

    [Fact]
    public void I5_a_stack_of_rounds_splits_in_two()
    {
        Scene();
        ItemInfo rounds = Item("rounds");
        // A loose stack of 30 rounds rather than a magazine, which is what makes the split option
        // available.
        ammobox box = World.Add<ammobox>(rounds.gameObject, a => { a.isMagazine = false; a.ammoAmount = 30; });
        inv.pickupItem(rounds);
        RightClick(inv.tiles[0, 0].tile.onClick);
        drop.split.OnPointerClick(null);
        // The split window opens at half the stack, 15. Confirming 10 leaves 30 - 10 = 20 in the
        // original and creates a second box of 10.
        Assert.Equal("15", div.amountDisplay.text);
        div.GetComponentInChildren<Slider>().value = 10;
        div.confirm();
        Assert.Equal(20, box.ammoAmount);
        Assert.Equal(10, inv.ammoBoxes[1].ammoAmount);
        Assert.False(div.gameObject.activeSelf);
    }

    [Fact]
    public void I6_interaction_picks_up_items_and_opens_containers()
    {
        Scene();
        ItemInfo key = Item("key");
        Interaction take = World.Add<Interaction>(key.gameObject, i => { i.isItem = true; i.iteminfo = key; });
        container crate = Box("Crate", Item("a"));
        Interaction open = World.Add<Interaction>(crate.gameObject, i => i.containerAction = crate);
        Start(key.gameObject);
        // Prompt texts for an item and for a container, as the interaction shows them.
        Assert.Equal("[E] Pick up key", take.Display());
        Assert.Equal("[E] Open Crate", open.Display());
        take.Interact();
        Assert.True(inv.HasItem("key"));
        open.Interact();
        Assert.Same(crate, loot.currentContainer);
    }

    [Fact]
    public void I7_computer_unlocks_entries_by_inventory_items_and_loots_them()
    {
        Scene();
        ItemInfo intro = Item("intro");
        ui.GetComponent<MasterItems>().items = new[] { intro };
        PlayerShootScript shoot = player.GetComponent<PlayerShootScript>();
        // The gun is given a muzzle flash and a light so the shoot script can run.
        shoot.AttachedGun = World.Add<Shoot>(player, s => { s.muzzleflash = World.Add<MeshRenderer>(player); s.muzzleflashlight = World.Add<Light>(player); });
        GameObject g = World.Obj("Computer", Vector3.zero);
        pc comp = World.Add<pc>(g, c =>
        {
            c.transition = World.Add<Transitioner>(g); c.fade = World.Add<fadeinorout>(g); c.bg = World.Add<Image>(g);
            c.PC = World.Obj("Screen", Vector3.zero, g.transform); c.dialog = World.Child("Dialog", g.transform); c.mainWindow = World.Child("Main", g.transform);
            c.islocked = true; c.Loot = loot;
            // Three entries whose level names are intro, docks and tower.
            foreach (string s in new[] { "intro", "docks", "tower" }) c.triggerlist.Add(new pc.triggers { levelflavor = s, filepath = s });
        });
        World.Add<Image>(World.Child("Picture", comp.mainWindow.transform));
        Transform link = World.Child("Link", comp.mainWindow.transform).transform;
        World.Child("Button", link);
        Text url = Label(link);
        Start(g);
        comp.OpenComputer();
        World.Run(2);
        // Opening the computer disables the player's shooting until CloseComputer.
        Assert.False(shoot.canShoot);
        container locker = Box("Locker", Item("x"));
        loot.BeginLoot(locker, locker.transform, true);
        // startLoot shows intro, the item listed in MasterItems, in the loot window without adding
        // it to the locker's contents.
        comp.startLoot();
        Assert.Contains(intro, loot.DisplayedItems);
        Assert.DoesNotContain(intro, locker.containedItems);
        comp.StartLevel();
        World.Run(3);
        // After StartLevel and three frames the inventory holds docks and unlocked is 1; stepping
        // next hides the dialog.
        Assert.True(inv.HasItem("docks"));
        Assert.Equal(1, comp.unlocked);
        comp.nextinlist();
        Assert.False(comp.dialog.activeSelf);
        comp.previnlist();
        Assert.Equal("http://EsorSim.sys/intro", url.text);
        comp.CloseComputer();
        Assert.True(shoot.canShoot);
    }

    [Fact]
    public void I8_augs_assign_to_slots_activate_drain_energy_and_switch_effects()
    {
        Scene();
        GameObject g = World.Obj("Augs", Vector3.zero), cloak = World.Obj("Cloak", Vector3.zero);
        AugEffectSwitch fx = World.Add<AugEffectSwitch>(g, f => f.gameObjects = new[] { cloak });
        System.Func<AugAssignment> Slot = () => World.Add<AugAssignment>(World.Child("Slot", g.transform), a => a.Fslot = World.Add<TextMeshPro>(a.gameObject));
        AugAssignment slot = Slot(), slot2 = Slot();
        AugSelect augs = World.Add<AugSelect>(g, a =>
        {
            // One augmentation draining 50 from an energy pool of 100, whose event calls augSwitch
            // on the effect switch.
            a.Augs = new[] { new AugSelect.Augmentation { augName = "Cloak", energyDrain = 50, eventTriggerred = World.Ev(fx, "augSwitch") } };
            a.EnergyAmount = a.MaxEnergyAmount = 100; a.AugSelected = Label(g.transform); a.energyDisplay = World.Add<Image>(g);
            a.augImage = World.Child("Wheel", g.transform); a.augAssigns = new[] { slot, slot2 };
        });
        ItemInfo chip = Item("cloak chip");
        InventoryAug aug = World.Add<InventoryAug>(chip.gameObject);
        Start(g, cloak);
        // Slots are labelled by their position, F1 and F2, before anything is assigned.
        Assert.Equal("F2", slot2.Fslot.text);
        inv.pickupItem(chip);
        inv.tiles[0, 0].tile.onClick();
        // The held chip is assigned to the first slot, so F1 now triggers the cloak.
        slot.augClick();
        Assert.Equal("F1", slot.Fslot.text);
        World.Press(KeyCode.F1);
        Assert.True(cloak.activeSelf);
        World.Run(50);
        // After 50 frames the bar is about half full, and by 110 frames the energy is gone and the
        // cloak has switched off.
        Assert.InRange(augs.energyDisplay.fillAmount, 0.45f, 0.55f);
        World.Run(60);
        Assert.False(cloak.activeSelf);

        augs.ChangeEnergyAmount(100);
        // Holding Q opens the wheel with Cloak selected; releasing it activates the cloak once the
        // energy is refilled.
        Input.SetKey(KeyCode.Q, true);
        World.Run(1);
        Assert.Equal("Cloak", augs.AugSelected.text);
        Input.SetKey(KeyCode.Q, false);
        World.Run(1);
        Assert.True(cloak.activeSelf);

        inv.tiles[0, 0].tile.onClick();
        // Dropping the chip turns the cloak off, and F1 no longer turns it back on.
        inv.dropItemToGround();
        Assert.False(cloak.activeSelf);
        World.Press(KeyCode.F1);
        Assert.False(cloak.activeSelf);
    }
}
