public class Interaction : UnityEngine.MonoBehaviour
{
	public string customInteractionName;

	public ItemInfo iteminfo;

	public Hackable hack;

	public doorScript door;

	public NPCConversation convo;

	public bool isItem;

	public QuestAction questAction;

	public container containerAction;

	public bool cursorLocked;

	public frob attachedFrob;

	private UnityEngine.Rigidbody rBody;

	private Keybind interactBind;

	private bool started;

	private HealthScript hpScript;

	private EnemyController ec;

	private WeaponPickup pickupScript => null;

	private shotEffectBatch effectBatch => null;

	private UnityEngine.Transform playerTransform => null;

	private void Start()
	{
	}

	public void onStart()
	{
	}

	public void Interact()
	{
	}

	public string Display()
	{
		return null;
	}

	public void SetCustomInteraction(string newinteraction)
	{
	}
}
