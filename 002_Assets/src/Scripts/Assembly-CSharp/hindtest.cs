/// <summary>
/// moves an object across a graph of airnodes. It starts at the assigned currentnode, or else at
/// the first airnode found with a matching hind_squad, and heads there. When it is within half a
/// unit, it picks a random neighbour from that node's reachablenodes and heads on. Movement is
/// MoveTowards in FixedUpdate at movementSpeed units per second.
/// </summary>
public class hindtest : UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform playerTransform => null;

	private UnityEngine.Transform playerParent => null;

	public bool Use_Air_Nodes;

	public UnityEngine.Vector3[] destinations;

	public int hind_squad;

	private airnode[] nodelist;

	public System.Collections.Generic.List<airnode> desnodes;

	public airnode currentnode;

	public System.Collections.Generic.List<UnityEngine.Vector3> node;

	public UnityEngine.GameObject[] spinnythings;

	public System.Collections.Generic.List<float> dists;

	public UnityEngine.Vector3 moveto;

	private UnityEngine.AudioSource audio;

	public UnityEngine.AudioSource secondaryaudio;

	public float movementSpeed;

	public int currentFloor;

	private UnityEngine.LayerMask playerMask;

	private System.Collections.Generic.List<HitBox> hitboxes;

	public float timetoattack;

	public float attackingtime;

	public float timetostay;

	public HealthScript damage;

	public Shoot gun;

	public Shoot shooter;

	public UnityEngine.Animator animation;

	private UnityEngine.Rigidbody rb;

	public UnityEngine.AudioClip stopsound;

	public UnityEngine.Transform hitreg;

	private UnityEngine.Vector3 playerlastknown;

	private UnityEngine.LayerMask FXmask;

	private bool started;

	public UnityEngine.GameObject explosion;

	public UnityEngine.GameObject[] missilescript;

	public UnityEngine.GameObject missilestospawn;

	public float timetillmissile;

	public float missilecountdown;

	public UnityEngine.Transform missilerotation;

	public UnityEngine.GameObject fire;

	private UnityEngine.BoxCollider attachedCollider;

	public bool isDoor;

	public bool random;

	public bool pathed;

	public bool seenplayer;

	public float oldwaittime;

	public int ffs;

	public UnityEngine.LayerMask ignorelayers;

	private bool notyetshot;

	public questmanagerTUTORIAL activateondeath;

	public int questmanagertrigger;

	private bool onLoadOverride;

	private void Start()
	{
		if (!started)
			onStart();
	}

	public void onStart()
	{
		nodelist = FindObjectsOfType<airnode>();
		if (currentnode == null)
			currentnode = System.Array.Find(nodelist, a => a.hind_squad == hind_squad);
		// desnodes is the node's own list rather than a copy.
		desnodes = currentnode.reachablenodes;
		moveto = currentnode.transform.position;
		started = true;
	}

	private void FixedUpdate()
	{
		transform.position = UnityEngine.Vector3.MoveTowards(transform.position, moveto, movementSpeed * UnityEngine.Time.fixedDeltaTime);
		// arriving triggers the next pick within the same physics step.
		if (UnityEngine.Vector3.Distance(transform.position, moveto) < 0.5f)
			switchr();
	}

	public void searchlight()
	{
	}

	public void seekplayer()
	{
	}

	private void switchr()
	{
		// every node reached this way needs at least one neighbour in reachablenodes to pick from.
		currentnode = desnodes[UnityEngine.Random.Range(0, desnodes.Count)];
		desnodes = currentnode.reachablenodes;
		moveto = currentnode.transform.position;
	}

	public void missilelaunch()
	{
	}
}
