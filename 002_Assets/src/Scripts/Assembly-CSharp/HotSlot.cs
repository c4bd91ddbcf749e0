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
	}

	public void SlotClicked()
	{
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
