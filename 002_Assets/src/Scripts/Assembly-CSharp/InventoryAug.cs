/// <summary>
/// the inventory side of an augmentation: onStart caches its ItemInfo, and activate and deactivate
/// pass this object to the scene's AugSelect, which is searched for on each call.
/// </summary>
public class InventoryAug : UnityEngine.MonoBehaviour
{
	public AugSelect.Augmentation aug;

	public int baseAug;

	private bool started;

	public ItemInfo info;

	public bool debugCube;

	public bool head;

	public bool leftArm;

	public bool rightArm;

	public bool leftLeg;

	public bool rightLeg;

	public bool installedInNPC;

	private void Start()
	{
		if (!started)
			onStart();
	}

	public void onStart()
	{
		info = GetComponent<ItemInfo>();
		started = true;
	}

	public void activate()
	{
		FindObjectOfType<AugSelect>().activateAug(this);
	}

	public void deactivate()
	{
		FindObjectOfType<AugSelect>().deactivateAug(this);
	}

	public void CheckInAfterTransfer()
	{
	}
}
