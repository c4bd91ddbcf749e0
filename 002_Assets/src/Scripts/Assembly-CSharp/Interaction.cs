/// <summary>
/// one thing the player can interact with. Interact runs a single action chosen in priority order:
/// item pickup, then door, then loot container, then conversation. It also fires any quest action.
/// Display builds the prompt in the same order, prefixed with the key bound to Interact.
/// </summary>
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
		if (!started)
			onStart();
	}

	public void onStart()
	{
		// onStart must run before Display, which reads interactBind.
		interactBind = KeybindManager.instance.loadNamedBind("Interact");
		started = true;
	}

	public void Interact()
	{
		if (isItem)
			FindObjectOfType<Inventory3D>().pickupItem(iteminfo);
		else if (door)
			door.OpenDoor();
		else if (containerAction)
			FindObjectOfType<LootUI>().BeginLoot(containerAction, containerAction.transform, true);
		else if (convo)
			convo.StartConversation();
		// the quest action runs in addition to whichever action above fired, not instead of it.
		if (questAction)
			questAction.useQuestObject();
	}

	public string Display()
	{
		// a non-empty custom name overrides every other text; the quest description is the
		// fallback when no other target is set.
		string action = customInteractionName != "" ? customInteractionName
			: isItem ? "Pick up " + iteminfo.itemName
			: door ? (door.locked ? "Locked" : "Open door")
			: containerAction ? "Open " + containerAction.containername
			: convo ? "Talk" : questAction.questActionDescribtion;
		// for example, with E bound and a door: "[E] Open door".
		return "[" + interactBind.Key + "] " + action;
	}

	public void SetCustomInteraction(string newinteraction)
	{
		customInteractionName = newinteraction;
	}
}
