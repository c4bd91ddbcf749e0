/// <summary>
/// holds the player's grid inventory, the item on the cursor, the money and a store of records
/// keyed by name. onStart builds one Inventory3DTile per cell; tiles report hover and clicks
/// through onHighlightGrid and clickedGrid, which test room with checkGrid and write items in with
/// placeOnGrid. itemsInInventory decides what is held: AddItemToItemList and RemoveItemFromItemList
/// keep it in step with magazines and ammoBoxes, and CleanStaleGridTiles frees cells whose item is
/// no longer listed or is on the cursor. Items in the grid are inactive, and dropping one moves it
/// into the world and activates it.
/// </summary>
public class Inventory3D : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// one grid cell: tile is its scene object, item is what occupies it, and startGrid is that
	/// item's top-left cell, so every cell of a 2 by 2 item placed at (3,1) stores (3,1).
	/// </summary>
	public struct InventoryTileData
	{
		public Inventory3DTile tile;

		public ItemInfo item;

		public UnityEngine.Vector2Int startGrid;

		public UnityEngine.GameObject container;

		public UnityEngine.TextMesh textMesh;
	}

	public bool sellItemsOnTransition;

	/// <summary>
	/// moneyOperation subtracts from this only when the whole price is covered.
	/// </summary>
	public int Money;

	public float InvFOV;

	public float InvHPosition;

	public TMPro.TextMeshPro TMText;

	public bool useMoney;

	public UnityEngine.AudioClip RotateSound;

	public UnityEngine.AudioClip PickupSound;

	public UnityEngine.AudioClip PlaceSound;

	public UnityEngine.AudioClip ErrorSound;

	public UnityEngine.AudioClip glugSound;

	private float showTimer;

	public bool invOn;

	public UnityEngine.Transform invPivot;

	public UnityEngine.Transform panelPivot;

	private UnityEngine.AudioSource InvAudio;

	public UnityEngine.Vector2Int InventorySize;

	[UnityEngine.HideInInspector]
	public InventoryTileData[,] tiles;

	private System.Collections.Generic.List<UnityEngine.GameObject> containers;

	public UnityEngine.GameObject singleTile;

	[UnityEngine.HideInInspector]
	public UnityEngine.Transform tileContainer;

	/// <summary>
	/// an item on the cursor keeps its place in itemsInInventory, but its grid cells are freed by
	/// pickUpToCursor.
	/// </summary>
	public ItemInfo currentlyHeldItem;

	public ItemInfo currentlyDraggedItem;

	private UnityEngine.GameObject cursorContainer;

	private UnityEngine.GameObject cursorSubContainer;

	public UnityEngine.Camera cam;

	private float distanceFromTile;

	private UnityEngine.Plane tilePlane;

	public UnityEngine.Vector2Int currentTile;

	private UnityEngine.Vector3 HeldItemPosition;

	private UnityEngine.Quaternion HeldItemRotation;

	private UnityEngine.Quaternion FlipItemRotation;

	[UnityEngine.HideInInspector]
	public bool switchable;

	[UnityEngine.HideInInspector]
	public bool available;

	private bool canreload;

	private int itemsUnder;

	private UnityEngine.Vector2Int itemUnder;

	private UnityEngine.Quaternion containerRotation;

	private UnityEngine.Vector3 subContainerPosition;

	private UnityEngine.Quaternion subContainerRotation;

	private bool invSwitch;

	private CameraPivot camPivot;

	private PlayerShootScript shootScript;

	public HotSlots hotSlots;

	public int currentHotSlot;

	private ObjectHighlight highlightScript;

	public System.Collections.Generic.List<ammobox> magazines;

	public System.Collections.Generic.List<ammobox> ammoBoxes;

	public System.Collections.Generic.List<grenadeexplosion> grenades;

	private UnityEngine.UI.Image dropDown;

	private UnityEngine.RectTransform dropDownRect;

	public UnityEngine.Canvas rectCanvas;

	private float dropdownFill;

	private InventoryDropdown dropdownMenu;

	private ItemInfo dropdownItem;

	public UnityEngine.UI.Text ItemDescription;

	private UnityEngine.UI.Text ItemExtraDesc;

	[UnityEngine.HideInInspector]
	public bool pickedUp;

	public MiniGame minigame;

	private UnityEngine.Vector3 ContainerPos;

	private LootUI loot;

	private UnityEngine.Vector3 containerPosMod;

	[UnityEngine.HideInInspector]
	public int uncachingHotSlot;

	public Shoot uncachingShoot;

	private UnityEngine.UI.RawImage CursorRawImage;

	private bool started;

	public bool dragging;

	private bool clickSuppressed;

	private UnityEngine.LayerMask cursorMask;

	/// <summary>
	/// whether an item counts as held depends on this set; a cell pointing at an item that is not
	/// in it gets cleared by CleanStaleGridTiles.
	/// </summary>
	public System.Collections.Generic.HashSet<ItemInfo> itemsInInventory;

	private UnityEngine.RenderTexture cursorTexture;

	private SaveHandler saveHandler;

	private Keybind rotateCW;

	private Keybind rotateCCW;

	private Keybind flip;

	private Keybind cancelBind;

	private Keybind inventoryToggleBind;

	private Keybind rmbBind;

	private Keybind nextSlot;

	private Keybind prevSlot;

	private Keybind holsterBind;

	private Keybind[] weaponSlotBinds;

	private DivideItemsUI divideUI;

	private RightPanel inspectPanel;

	private float anglemod;

	public UnityEngine.AudioClip OpenSound;

	public UnityEngine.AudioClip CloseSound;

	private UnityEngine.Vector2Int screenRez;

	private bool showInv;

	public UnityEngine.UI.RawImage CursorImage;

	private UnityEngine.RectTransform CursorImageRect;

	private bool dragprotecc;

	private MainMenu menu;

	private bool animate;

	private System.Collections.Generic.List<ItemInfo> collidedQueue;

	private int holsteredSlot;

	public UnityEngine.Transform holsteredItem;

	public System.Collections.Generic.List<ItemInfo> debugReadoutOfItemsInInventory;

	public enum ClassInShape { Janitor, Cultist }

	public static int level;

	public static ClassInShape classOf;

	/// <summary>
	/// a store keyed by name and kept apart from the grid; AddItem overwrites an entry with the
	/// same name, and NumHeld counts an entry as one.
	/// </summary>
	public System.Collections.Generic.Dictionary<string, object[]> Inventory = new System.Collections.Generic.Dictionary<string, object[]>();

	public WeaponPickup pickup => null;

	private UnityEngine.Transform player => PlayerController.instance.transform;

	private void Start()
	{
		if (!started)
			onStart();
	}

	public void onStart()
	{
		camPivot = FindObjectOfType<CameraPivot>();
		shootScript = FindObjectOfType<PlayerShootScript>();
		loot = FindObjectOfType<LootUI>();
		highlightScript = FindObjectOfType<ObjectHighlight>();
		itemsInInventory = new System.Collections.Generic.HashSet<ItemInfo>();
		inventoryToggleBind = KeybindManager.instance.loadNamedBind("Inventory");
		rmbBind = KeybindManager.instance.loadNamedBind("Fire2");
		dropdownMenu = FindObjectOfType<InventoryDropdown>(true);
		divideUI = FindObjectOfType<DivideItemsUI>(true);
		rotateCW = KeybindManager.instance.loadNamedBind("Rotate Right");
		rotateCCW = KeybindManager.instance.loadNamedBind("Rotate Left");
		// one bind per hotbar slot, named "Slot 1", "Slot 2" and so on, so hotSlots must be
		// assigned before onStart.
		weaponSlotBinds = new Keybind[hotSlots.hotSlots.Length];
		for (int i = 0; i < weaponSlotBinds.Length; i++)
			weaponSlotBinds[i] = KeybindManager.instance.loadNamedBind("Slot " + (i + 1));
		tileContainer = new UnityEngine.GameObject("tileContainer").transform;
		tileContainer.SetParent(transform, false);
		tiles = new InventoryTileData[InventorySize.x, InventorySize.y];
		for (int x = 0; x < InventorySize.x; x++)
			for (int y = 0; y < InventorySize.y; y++)
			{
				Inventory3DTile tile = Instantiate(singleTile, tileContainer).GetComponent<Inventory3DTile>();
				tile.tilePosition = new UnityEngine.Vector2Int(x, y);
				tile.inventory = this;
				// x runs right and y runs down, one tile width apart, so cell (2,3) with a tile
				// scale of 0.1 sits at (0.2,-0.3,0).
				tile.transform.localPosition = new UnityEngine.Vector3(x, -y, 0) * singleTile.transform.localScale.x;
				tile.gameObject.SetActive(true);
				tiles[x, y].tile = tile;
				// called only after inventory and tilePosition are set, because the tile reads its
				// own cell to choose its starting colour.
				tile.onStart();
			}
		started = true;
	}

	public void pickUpToCursor(ItemInfo item)
	{
		currentlyHeldItem = item;
		pickedUp = true;
		// CleanStaleGridTiles treats the cursor item as stale, so its old cells are freed while it
		// stays listed as held.
		CleanStaleGridTiles();
	}

	public void clearDescriptionText()
	{
	}

	public void setDescriptionText(UnityEngine.Vector2Int grid)
	{
	}

	public void setDescriptionText(string name, string description)
	{
	}

	public void setDescriptionText(ItemInfo item, bool showPrice = true)
	{
	}

	public UnityEngine.Vector2Int pickupItem(ItemInfo item)
	{
		// rows are scanned top to bottom and left to right, so an item takes the first free
		// top-left spot in reading order.
		for (int y = 0; y < InventorySize.y; y++)
			for (int x = 0; x < InventorySize.x; x++)
				if (checkGrid(new UnityEngine.Vector2Int(x, y), item))
				{
					placeOnGrid(new UnityEngine.Vector2Int(x, y), item, true);
					return new UnityEngine.Vector2Int(x, y);
				}
		// with no room anywhere the item goes to the ground, and (-1,-1) reports that.
		dropItemToGround(item);
		return new UnityEngine.Vector2Int(-1, -1);
	}

	public void PlaceItemAgain(ItemInfo item, UnityEngine.Vector2Int grid, UnityEngine.Vector2Int size)
	{
	}

	public bool checkGrid(UnityEngine.Vector2Int grid, ItemInfo item)
	{
		// cells holding the same item count as free; the origin must not be negative. A 2 wide
		// item at x=4 in a 5 wide grid fails because x=5 is out of range.
		for (int x = grid.x; x < grid.x + item.size.x; x++)
			for (int y = grid.y; y < grid.y + item.size.y; y++)
				if (x >= InventorySize.x || y >= InventorySize.y || (tiles[x, y].item != null && tiles[x, y].item != item))
					return false;
		return true;
	}

	public void removeItem(ItemInfo it)
	{
		// the list is updated first so that CleanStaleGridTiles sees the item as gone and frees
		// its cells; any hotbar slots that held it are cleared after that.
		RemoveItemFromItemList(it);
		CleanStaleGridTiles();
		hotSlots.clearSlots(it);
	}

	public void removeItem(UnityEngine.Vector2Int grid)
	{
		removeItem(tiles[grid.x, grid.y].item);
	}

	public void PickupItem(UnityEngine.Vector2Int grid)
	{
		pickUpToCursor(tiles[grid.x, grid.y].item);
	}

	public void clickedGrid(UnityEngine.Vector2Int grid, bool drag)
	{
		// with nothing held a click picks up the item under it; with an item held, a plain click
		// places it only if it fits, and a drag never places.
		if (currentlyHeldItem == null && tiles[grid.x, grid.y].item != null)
			PickupItem(grid);
		else if (currentlyHeldItem != null && !drag && checkGrid(grid, currentlyHeldItem))
			placeOnGrid(grid, currentlyHeldItem, true);
	}

	public void clickedGrid(UnityEngine.Vector2Int grid)
	{
		// holding the secondary button turns the click into the context menu.
		if (rmbBind.held)
			rightClickGrid(UnityEngine.Input.mousePosition, grid);
		else
			clickedGrid(grid, false);
	}

	public void manipulateGun(Shoot manipulatedGun, ItemInfo itemHovered = null)
	{
	}

	public void rightClickGrid(UnityEngine.Vector3 position, UnityEngine.Vector2Int grid)
	{
		if (tiles[grid.x, grid.y].item != null)
			dropdown(position, tiles[grid.x, grid.y].item);
	}

	public void dropdown(UnityEngine.Vector3 position, ItemInfo item)
	{
		dropdownItem = item;
		// buy shows only in a shop and only for items not held, sell only while looting and only
		// for held items, and split only for held ammo boxes that are not magazines.
		bool held = itemsInInventory.Contains(item);
		ammobox box = item.GetComponent<ammobox>();
		dropdownMenu.buy.gameObject.SetActive(loot.isShop && !held);
		dropdownMenu.sell.gameObject.SetActive(loot.lootOn && held);
		dropdownMenu.split.gameObject.SetActive(held && box && !box.isMagazine);
		showDropdown(position);
	}

	private void showDropdown(UnityEngine.Vector3 position)
	{
		dropdownMenu.transform.position = position;
		dropdownMenu.gameObject.SetActive(true);
	}

	public void buyRightClick()
	{
		// the dropdown's item becomes the loot's buy target before buyItem runs.
		loot.currentBuyItem = dropdownItem;
		loot.buyItem();
		hideDropdown();
	}

	public void sellRightClick()
	{
		loot.sellItem(dropdownItem);
		hideDropdown();
	}

	public void splitRightClick()
	{
		// the split option is shown only for ammo boxes, so dropdownItem carries an ammobox here.
		divideUI.setDividedItem(dropdownItem.GetComponent<ammobox>());
		hideDropdown();
	}

	public void hideDropdown()
	{
		dropdownItem = null;
		dropdownMenu.gameObject.SetActive(false);
	}

	public void placeOnGrid(UnityEngine.Vector2Int grid, ItemInfo item, bool playsound)
	{
		// each covered cell gets the item and the same origin; callers test the space with
		// checkGrid first.
		for (int x = grid.x; x < grid.x + item.size.x; x++)
			for (int y = grid.y; y < grid.y + item.size.y; y++)
			{
				tiles[x, y].item = item;
				tiles[x, y].startGrid = grid;
				tiles[x, y].tile.onPlace();
			}
		// placing the cursor item empties the cursor.
		if (item == currentlyHeldItem)
		{
			currentlyHeldItem = null;
			pickedUp = false;
		}
		AddItemToItemList(item);
		// items kept in the grid are inactive in the scene until they are dropped.
		item.gameObject.SetActive(false);
	}

	public void returnItemToInventory(ItemInfo item, bool inventoryClose = false)
	{
		// the cursor is emptied first, then the item takes the first free spot, or goes to the
		// ground if there is none.
		currentlyHeldItem = null;
		pickupItem(item);
	}

	public void placeInContainer(ItemInfo item, UnityEngine.GameObject container)
	{
	}

	public bool checkReloadAvailability(ItemInfo item)
	{
		return false;
	}

	public void onHighlightGrid(UnityEngine.Vector2Int tile, bool JustHighlight)
	{
		// every tile returns to its base colour before the new highlight is drawn.
		clear();
		currentTile = tile;
		// with nothing held, or when only highlighting, just the hovered cell lights up.
		if (currentlyHeldItem == null || JustHighlight)
		{
			tiles[tile.x, tile.y].tile.onHover();
			return;
		}
		bool fits = checkGrid(tile, currentlyHeldItem);
		// the loop is clipped to the grid, so an item that overhangs still marks the cells inside
		// it; a 3 wide item at x=4 in a 5 wide grid marks only x=4, shown as taken.
		for (int x = tile.x; x < UnityEngine.Mathf.Min(tile.x + currentlyHeldItem.size.x, InventorySize.x); x++)
			for (int y = tile.y; y < UnityEngine.Mathf.Min(tile.y + currentlyHeldItem.size.y, InventorySize.y); y++)
			{
				if (fits) tiles[x, y].tile.onAvailable();
				else tiles[x, y].tile.onTaken();
			}
	}

	public void clear()
	{
		foreach (InventoryTileData t in tiles)
			t.tile.onStopHover();
	}

	private void LateUpdate()
	{
		if (UnityEngine.Input.GetKeyDown(inventoryToggleBind.Key))
		{
			if (invOn) InventoryOff();
			else turnOnInventory();
		}
		if (currentlyHeldItem != null && (UnityEngine.Input.GetKeyDown(rotateCW.Key) || UnityEngine.Input.GetKeyDown(rotateCCW.Key)))
			currentlyHeldItem.size = new UnityEngine.Vector2Int(currentlyHeldItem.size.y, currentlyHeldItem.size.x);
		for (int i = 0; i < weaponSlotBinds.Length; i++)
			if (UnityEngine.Input.GetKeyDown(weaponSlotBinds[i].Key))
				SelectHotSlot(i);
		// every tile moves its colour fade on by one frame.
		foreach (InventoryTileData t in tiles)
			t.tile.changeColor(true);
		// releasing the left button closes an open dropdown.
		if (dropdownItem != null && UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Mouse0))
			hideDropdown();
	}

	public void InventoryOff()
	{
		// a held item goes back into the grid before closing, so nothing is left on the cursor.
		if (currentlyHeldItem != null)
			returnItemToInventory(currentlyHeldItem, true);
		invOn = false;
		camPivot.CursorLocked = true;
		// shooting is blocked while the inventory is open and allowed again when it closes, with
		// this object passed each time.
		shootScript.allowShoot(gameObject);
	}

	public void turnOnInventory()
	{
		invOn = true;
		camPivot.CursorLocked = false;
		shootScript.cantShoot(gameObject);
	}

	public void dropItemToGround()
	{
		dropItemToGround(currentlyHeldItem);
	}

	public void dropItemToGround(ItemInfo item, bool clearSlotNum = true)
	{
		if (item == currentlyHeldItem)
			currentlyHeldItem = null;
		// the order matters: the item is unlisted first so that CleanStaleGridTiles frees its
		// cells, and only then do hotbar slots and the world placement follow.
		RemoveItemFromItemList(item);
		CleanStaleGridTiles();
		if (clearSlotNum)
			hotSlots.clearSlots(item);
		item.transform.SetParent(null);
		// the drop point is primed first so that itemDropPoint is current.
		highlightScript.PrimeTheItemDropPoint();
		item.transform.position = highlightScript.itemDropPoint;
		item.gameObject.SetActive(true);
	}

	public ammobox findMagazine(ammobox currentMag, bool emptyMag, ammobox[] ammoboxes)
	{
		// returns the first magazine in list order that is not currentMag, fits one of the given
		// ammo types, and is empty or not as emptyMag asks; returns null when none matches.
		foreach (ammobox mag in magazines)
			if (mag != currentMag && checkMagFits(ammoboxes, mag) && (mag.ammoAmount == 0) == emptyMag)
				return mag;
		return null;
	}

	public bool checkMagFits(ammobox[] ammoboxes, ammobox magazine)
	{
		// a magazine fits when its ammoNumber matches any of the given boxes.
		foreach (ammobox box in ammoboxes)
			if (box.ammoNumber == magazine.ammoNumber)
				return true;
		return false;
	}

	public ammobox findAmmoPool(ammobox magType)
	{
		// returns the first loose ammo box with the same ammoNumber, or null.
		foreach (ammobox box in ammoBoxes)
			if (box.ammoNumber == magType.ammoNumber)
				return box;
		return null;
	}

	public grenadeexplosion findGrenade(grenadeexplosion possibleNade)
	{
		return null;
	}

	private bool checkNadeFits(grenadeexplosion[] possibleNades, grenadeexplosion checkedNade)
	{
		return false;
	}

	public ItemInfo findItem(ItemInfo item, bool searchForDifferentItem = false)
	{
		// matches by itemName, and with searchForDifferentItem the same instance is skipped so
		// that another copy is found; HashSet order is not defined, so which match comes back is
		// not fixed.
		foreach (ItemInfo it in itemsInInventory)
			if (it.itemName == item.itemName && !(searchForDifferentItem && it == item))
				return it;
		return null;
	}

	public int countMags(Shoot gun)
	{
		int count = 0;
		// counts every fitting magazine, whatever ammo it still holds.
		foreach (ammobox mag in magazines)
			if (checkMagFits(gun.ammoboxes, mag))
				count++;
		return count;
	}

	public bool moneyOperation(int price)
	{
		// when short, nothing changes and false is returned; with Money 50 a price of 80 fails,
		// while a price of 30 leaves 20.
		if (Money < price)
			return false;
		Money -= price;
		return true;
	}

	public void uncacheHotslots()
	{
	}

	public void AddToCollidedQueue(ItemInfo item)
	{
	}

	public void ProcessCollidedQueue()
	{
	}

	public void suppressClick(float timeUntilUnsuppress)
	{
	}

	private void unsuppressClick()
	{
	}

	public void AddItemToItemList(ItemInfo it)
	{
		ammobox box = it.GetComponent<ammobox>();
		// Add returns false for an item already listed, so a duplicate never reaches magazines or
		// ammoBoxes.
		if (itemsInInventory.Add(it) && box)
			(box.isMagazine ? magazines : ammoBoxes).Add(box);
	}

	public void RemoveItemFromItemList(ItemInfo it)
	{
		itemsInInventory.Remove(it);
		// removing an augmentation item also removes it from AugSelect.
		if (it.GetComponent<InventoryAug>())
			FindObjectOfType<AugSelect>().removeAug(it.GetComponent<InventoryAug>());
		ammobox box = it.GetComponent<ammobox>();
		if (box)
			(box.isMagazine ? magazines : ammoBoxes).Remove(box);
	}

	private void playInventoryAudio(UnityEngine.AudioClip clip, bool pitched = true)
	{
	}

	public void onSlotDrag(ItemInfo itemToDrag, bool protect = false)
	{
	}

	public tape[] getTapes()
	{
		return null;
	}

	public void setAnimations(bool set)
	{
	}

	public void MoveItemsForLevelTransition()
	{
	}

	public void RetrieveItemsFromLevelTransition()
	{
	}

	public void CleanseAllUnknownItems()
	{
	}

	private void SelectHotSlot(int i, bool fromKey = true)
	{
		// a slot key changes only the selection and the slot colours.
		currentHotSlot = i;
		hotSlots.RecolorSlots(i);
	}

	public int[] ItemWeight()
	{
		return null;
	}

	public void CleanStaleGridTiles()
	{
		// a cell is freed when its item is on the cursor or no longer listed; the item object
		// itself is left alone.
		for (int x = 0; x < InventorySize.x; x++)
			for (int y = 0; y < InventorySize.y; y++)
				if (tiles[x, y].item != null && (tiles[x, y].item == currentlyHeldItem || !itemsInInventory.Contains(tiles[x, y].item)))
				{
					tiles[x, y].item = null;
					tiles[x, y].tile.onStopHover();
				}
	}

	public void AddItem(string name, string description, float weight, string keywords, float value)
	{
		// stored as name, description, weight, keywords and value.
		Inventory[name] = new object[] { name, description, weight, keywords, value };
	}

	public int NumHeld(string name)
	{
		// a stored record counts once, plus one for each listed grid item with that name.
		int held = Inventory.ContainsKey(name) ? 1 : 0;
		if (itemsInInventory != null)
		{
			foreach (ItemInfo it in itemsInInventory)
			{
				if (it.itemName == name) held++;
			}
		}
		return held;
	}

	public bool HasItem(string name)
	{
		return NumHeld(name) > 0;
	}

	public void DelItem(string name)
	{
		// if a record exists it is removed and the call ends; only otherwise is the first listed
		// item with that name removed from the grid.
		if (Inventory.Remove(name) || itemsInInventory == null) return;
		foreach (ItemInfo it in itemsInInventory)
		{
			if (it.itemName == name)
			{
				removeItem(it);
				return;
			}
		}
	}
}
