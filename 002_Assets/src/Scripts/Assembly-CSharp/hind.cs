/// <summary>
/// moves an object in a loop through a list of points at a fixed speed. onStart fills node either
/// from every airnode in the scene with a matching hind_squad or from destinations, and aims at
/// node[currentFloor]. FixedUpdate steps towards that point and, once within half a unit, picks the
/// next point in order or at random. ExecuteInEditMode means Start also runs in the editor.
/// </summary>
[UnityEngine.ExecuteInEditMode]
public class hind : UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform playerTransform => null;

	private UnityEngine.Transform playerParent => null;

	public bool Use_Air_Nodes;

	public UnityEngine.Vector3[] destinations;

	public int hind_squad;

	private airnode[] des;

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

	private bool onLoadOverride;

	private void Start()
	{
		if (!started)
			onStart();
	}

	public void onStart()
	{
		// clearing first keeps a second onStart from adding the points twice.
		node.Clear();
		if (Use_Air_Nodes)
		{
			// the order of the points follows whatever order FindObjectsOfType returns.
			des = FindObjectsOfType<airnode>();
			foreach (airnode a in des)
				if (a.hind_squad == hind_squad)
					node.Add(a.transform.position);
		}
		else
			node.AddRange(destinations);
		// currentFloor must be a valid index, so at least one point is needed.
		moveto = node[currentFloor];
		started = true;
	}

	private void Update()
	{
	}

	public void selectFloor(int floorNo)
	{
		currentFloor = floorNo;
		// this only changes the target; the movement itself happens in FixedUpdate.
		moveto = node[floorNo];
	}

	public void teleporttofloor(int floorNo)
	{
		selectFloor(floorNo);
		// after a teleport the object is already within 0.5 of the target, so the next FixedUpdate
		// moves straight on to another point.
		transform.position = moveto;
	}

	private void FixedUpdate()
	{
		// MoveTowards never overshoots; at a speed of 10 with 0.02 second steps it moves 0.2 per
		// physics step.
		transform.position = UnityEngine.Vector3.MoveTowards(transform.position, moveto, movementSpeed * UnityEngine.Time.fixedDeltaTime);
		if (UnityEngine.Vector3.Distance(transform.position, moveto) < 0.5f)
		{
			if (random)
				switchr();
			else
				switchnr();
		}
	}

	private void OnDrawGizmos()
	{
	}

	public void searchlight()
	{
	}

	public void missilelaunch()
	{
	}

	public void seekplayer()
	{
	}

	public void Path()
	{
	}

	private void switchnr()
	{
		// wraps around, so with 4 points index 3 goes back to 0.
		selectFloor((currentFloor + 1) % node.Count);
	}

	private void switchr()
	{
		// the integer Range leaves out its maximum, so any index from 0 to Count-1 can come up,
		// including the current one.
		selectFloor(UnityEngine.Random.Range(0, node.Count));
	}
}
