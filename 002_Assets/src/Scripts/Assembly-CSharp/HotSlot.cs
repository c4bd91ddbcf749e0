/// <summary>
/// one hotbar button that keeps its current and previous item, shows the item's name, and reports
/// clicks to HotSlots by its index.
/// </summary>
public class HotSlot : UnityEngine.MonoBehaviour
{
	public int SlotNumber;

	public HotSlots slots;

	public UnityEngine.UI.Text Count;

	public UnityEngine.UI.Button button;

	public ObjectHighlight highlight;

	public ItemInfo attachedItem;

	public ItemInfo previousItem;

	public bool selected;

	public UnityEngine.UI.RawImage image;

	public Inventory3D inv3D;

	public UnityEngine.UI.Image[] imagesList;

	public UnityEngine.UI.Text txt;

	public void AssigntItem(ItemInfo item)
	{
		previousItem = attachedItem;
		attachedItem = item;
		// null clears the label; the count is always wiped, so it stays blank until
		// HotSlots.UpdateBulletCounter writes it.
		txt.text = item != null ? item.itemName : "";
		Count.text = "";
	}

	public void SlotClicked()
	{
		// SlotNumber comes from HotSlots.onStart.
		slots.SlotClicked(SlotNumber);
	}

	public void CursorEnter()
	{
	}

	public void CursorExit()
	{
	}

	public void beginDrag()
	{
	}
}
