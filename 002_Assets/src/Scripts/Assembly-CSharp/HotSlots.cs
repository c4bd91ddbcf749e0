/// <summary>
/// runs the hotbar. onStart numbers each HotSlot by its array index and links it back here and to
/// the inventory, and clicks come back through SlotClicked. Clicking while the inventory cursor
/// holds an item puts that item back into the grid and binds it to the slot, after first removing
/// it from any other slot. Clicking with nothing held selects the slot and recolours the row. Icons
/// are rendered through IconGenerator.
/// </summary>
public class HotSlots : UnityEngine.MonoBehaviour
{
	public HotSlot[] hotSlots;

	private UnityEngine.GameObject hotSlotPrefab;

	public Inventory3D inv3D;

	private ObjectHighlight highlight;

	public float intendedOpacity;

	public bool AutoHide;

	private float toHideTimer;

	private UnityEngine.Color textColor;

	private CameraPivot camPiv;

	public int dragSlot;

	public UnityEngine.Color selectColor;

	private void Start()
	{
		onStart();
	}

	public void onStart()
	{
		for (int i = 0; i < hotSlots.Length; i++)
		{
			// SlotNumber must equal the array index, because SlotClicked, setImage and
			// RecolorSlots all find slots by it.
			hotSlots[i].SlotNumber = i;
			hotSlots[i].slots = this;
			hotSlots[i].inv3D = inv3D;
		}
	}

	private void LateUpdate()
	{
	}

	public void setImages()
	{
		for (int i = 0; i < hotSlots.Length; i++)
			setImage(i);
	}

	public void setImage(int slotnum)
	{
		ItemInfo item = hotSlots[slotnum].attachedItem;
		// each call searches the scene for an IconGenerator and renders a fresh texture; an empty
		// slot gets no texture.
		hotSlots[slotnum].image.texture = item != null ? FindObjectOfType<IconGenerator>().generateSlotIcon(item.transform) : null;
	}

	public void SlotClicked(int slot)
	{
		ItemInfo held = inv3D.currentlyHeldItem;
		if (held != null)
		{
			// returnItemToInventory empties the cursor and puts the item in the first free grid
			// spot before the slot is bound to it.
			inv3D.returnItemToInventory(held);
			PlaceItemInSlot(slot, held);
		}
		else
		{
			inv3D.currentHotSlot = slot;
			RecolorSlots(slot);
		}
	}

	public void PlaceItemInSlot(int slot, ItemInfo item)
	{
		// an item sits in at most one slot, because any slot already holding it is cleared first.
		clearSlots(item);
		hotSlots[slot].AssigntItem(item);
		setImage(slot);
	}

	public void RecolorSlots(int currentSelected)
	{
		foreach (HotSlot slot in hotSlots)
		{
			slot.selected = slot.SlotNumber == currentSelected;
			// only the slot whose number matches gets selectColor, and every other slot is set to
			// white.
			slot.image.color = slot.selected ? selectColor : UnityEngine.Color.white;
		}
	}

	public void clearSlots()
	{
		foreach (HotSlot slot in hotSlots)
			slot.AssigntItem(null);
	}

	public void clearSlots(ItemInfo item)
	{
		foreach (HotSlot slot in hotSlots)
			if (slot.attachedItem == item)
			{
				// clearing resets both the label and the icon of each slot that held the item.
				slot.AssigntItem(null);
				setImage(slot.SlotNumber);
			}
	}

	public void setIntendedOpacity(float intended)
	{
	}

	public void setOpacity(float toSet)
	{
	}

	public void checkForPreviousItem(ItemInfo item)
	{
	}

	public void UpdateBulletCounter(Shoot gun, int count)
	{
		foreach (HotSlot slot in hotSlots)
		{
			// every slot whose item carries this exact Shoot gets the count, which costs one
			// GetComponent per filled slot per call.
			if (slot.attachedItem != null && slot.attachedItem.GetComponent<Shoot>() == gun)
			{
				slot.Count.text = count.ToString();
			}
		}
	}
}
