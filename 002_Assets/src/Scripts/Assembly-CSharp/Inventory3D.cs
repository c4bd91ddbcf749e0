public class Inventory3D : UnityEngine.MonoBehaviour
{
	public struct InventoryTileData
	{
		public Inventory3DTile tile;

		public ItemInfo item;

		public UnityEngine.Vector2Int startGrid;

		public UnityEngine.GameObject container;

		public UnityEngine.TextMesh textMesh;
	}

	public bool sellItemsOnTransition;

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

	public System.Collections.Generic.Dictionary<string, object[]> Inventory = new System.Collections.Generic.Dictionary<string, object[]>();

	public WeaponPickup pickup => null;

	private UnityEngine.Transform player => null;

	private void Start()
	{
	}

	public void onStart()
	{
	}

	public void pickUpToCursor(ItemInfo item)
	{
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
		return default(UnityEngine.Vector2Int);
	}

	public void PlaceItemAgain(ItemInfo item, UnityEngine.Vector2Int grid, UnityEngine.Vector2Int size)
	{
	}

	public bool checkGrid(UnityEngine.Vector2Int grid, ItemInfo item)
	{
		return false;
	}

	public void removeItem(ItemInfo it)
	{
	}

	public void removeItem(UnityEngine.Vector2Int grid)
	{
	}

	public void PickupItem(UnityEngine.Vector2Int grid)
	{
	}

	public void clickedGrid(UnityEngine.Vector2Int grid, bool drag)
	{
	}

	public void clickedGrid(UnityEngine.Vector2Int grid)
	{
	}

	public void manipulateGun(Shoot manipulatedGun, ItemInfo itemHovered = null)
	{
	}

	public void rightClickGrid(UnityEngine.Vector3 position, UnityEngine.Vector2Int grid)
	{
	}

	public void dropdown(UnityEngine.Vector3 position, ItemInfo dropdownitem)
	{
	}

	private void showDropdown(UnityEngine.Vector3 position)
	{
	}

	public void buyRightClick()
	{
	}

	public void hideDropdown()
	{
	}

	public void placeOnGrid(UnityEngine.Vector2Int grid, ItemInfo item, bool playsound)
	{
	}

	public void returnItemToInventory(ItemInfo item, bool inventoryClose = false)
	{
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
	}

	public void clear()
	{
	}

	private void LateUpdate()
	{
	}

	public void InventoryOff()
	{
	}

	public void turnOnInventory()
	{
	}

	public void dropItemToGround()
	{
	}

	public void dropItemToGround(ItemInfo item, bool clearSlotNum = true)
	{
	}

	public ammobox findMagazine(ammobox currentMag, bool emptyMag, ammobox[] ammoboxes)
	{
		return null;
	}

	public bool checkMagFits(ammobox[] ammoboxes, ammobox magazine)
	{
		return false;
	}

	public ammobox findAmmoPool(ammobox magType)
	{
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
		return null;
	}

	public int countMags(Shoot gun)
	{
		return 0;
	}

	public bool moneyOperation(int price)
	{
		return false;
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
	}

	public void RemoveItemFromItemList(ItemInfo it)
	{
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
	}

	public int[] ItemWeight()
	{
		return null;
	}

	public void CleanStaleGridTiles()
	{
	}

	public void AddItem(string name, string description, float weight, string keywords, float value)
	{
		Inventory[name] = new object[] { name, description, weight, keywords, value };
	}

	public int NumHeld(string name)
	{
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
