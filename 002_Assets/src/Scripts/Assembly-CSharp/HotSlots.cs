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
	}

	public void onStart()
	{
	}

	private void LateUpdate()
	{
	}

	public void setImages()
	{
	}

	public void setImage(int slotnum)
	{
	}

	public void SlotClicked(int slot)
	{
	}

	public void PlaceItemInSlot(int slot, ItemInfo item)
	{
	}

	public void RecolorSlots(int currentSelected)
	{
	}

	public void clearSlots()
	{
	}

	public void clearSlots(ItemInfo item)
	{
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
			if (slot.attachedItem != null && slot.attachedItem.GetComponent<Shoot>() == gun)
			{
				slot.Count.text = count.ToString();
			}
		}
	}
}
