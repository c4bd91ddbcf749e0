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
	}

	public void onStart()
	{
	}

	public void activate()
	{
	}

	public void deactivate()
	{
	}

	public void CheckInAfterTransfer()
	{
	}
}
