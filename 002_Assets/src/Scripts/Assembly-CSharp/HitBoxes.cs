/// <summary>
/// gathers every HitBox under one body, links each one back here, hands each the shared EffectPool,
/// and switches the whole body between animated and ragdoll. onStart collects the parts, calls
/// forceLink and then SetPool on each, so both HBoverScript and the blood managers are set before
/// HitBox.dodmg needs them. Ragroll and unRagroll switch isRagdoll and the parent Animator together
/// with every part's Rigidbody. revive refills each part and its health before unRagroll.
/// </summary>
public class HitBoxes : UnityEngine.MonoBehaviour
{
	public bool bodyHidden;

	/// <summary>
	/// null until addHitBox creates it on first use.
	/// </summary>
	private System.Collections.Generic.List<HitBox> hitboxes;

	private System.Collections.Generic.List<UnityEngine.GameObject> hitboxeGOs;

	private UnityEngine.Collider[] colliders;

	private UnityEngine.AudioSource audio;

	private AISoundSource AIaudio;

	private LightController LC;

	public UnityEngine.Transform centerOfMass;

	public UnityEngine.Transform head;

	public bool isRagdoll;

	private float timer;

	private float timerIncrements;

	public UnityEngine.Transform lowerMesh;

	public UnityEngine.AudioClip thud;

	private UnityEngine.LayerMask goreLayer;

	private UnityEngine.LayerMask defaultLayer;

	private UnityEngine.Animator anim;

	public bool started;

	public bool isMechanical;

	private UnityEngine.LayerMask startingLayer;

	[UnityEngine.HideInInspector]
	public shotEffectBatch effBatch;

	[UnityEngine.HideInInspector]
	public AIController aic;

	[UnityEngine.HideInInspector]
	public EnemyController ec;

	[UnityEngine.HideInInspector]
	public EffectPool pool;

	private bool trackVectors;

	private bool collisionsEnabled;

	private float ragdolltimer;

	public bool thrownLayer;

	private void Start()
	{
		if (!started) onStart();
	}

	public void onStart()
	{
		started = true;
		foreach (HitBox hitBox in GetComponentsInChildren<HitBox>()) addHitBox(hitBox);
		// forceLink walks hitboxes, so it must follow the collection loop; a part added later
		// through addHitBox needs another forceLink call.
		forceLink();
		audio = GetComponent<UnityEngine.AudioSource>();
		AIaudio = GetComponent<AISoundSource>();
		anim = GetComponentInParent<UnityEngine.Animator>();
		ec = GetComponentInParent<EnemyController>();
		pool = EffectPool.Instance;
		// with no EffectPool instance, SetPool is never called and no part plays blood.
		if (pool) foreach (HitBox hitBox in hitboxes) hitBox.SetPool(pool);
	}

	public void OnDisable()
	{
	}

	public void OnEnable()
	{
	}

	private void FixedUpdate()
	{
	}

	public void playThud()
	{
		// reached from HitBox.OnCollisionEnter, so an AudioSource must sit on this object; the AI
		// sound source, when present, is raised with its own faction.
		audio.PlayOneShot(thud);
		if (AIaudio) AIaudio.activateSound(AIaudio.faction);
	}

	public void setLayer(UnityEngine.LayerMask layer)
	{
	}

	private void LateUpdate()
	{
	}

	public void enableCollisions()
	{
	}

	public void disableCollisions()
	{
	}

	public void Ragroll(bool dead)
	{
		isRagdoll = true;
		// the animator is switched off first so it stops posing bones that physics now moves.
		if (anim) anim.enabled = false;
		foreach (HitBox hitBox in hitboxes) hitBox.ragDoll();
	}

	public void dragged()
	{
	}

	public void unRagroll()
	{
		isRagdoll = false;
		if (anim) anim.enabled = true;
		foreach (HitBox hitBox in hitboxes) hitBox.defaultRagdoll();
	}

	public void checkLight()
	{
	}

	public void TrackVectors(bool track)
	{
	}

	public void ripOffAug(InventoryAug aug)
	{
	}

	public void revive(bool tank = false)
	{
		foreach (HitBox hitBox in hitboxes)
		{
			hitBox.HP = hitBox.MaxHP;
			// parts that share one HealthScript just set the same full value again.
			hitBox.HPScript.HP = hitBox.HPScript.MaxHP;
		}
		unRagroll();
	}

	public System.Collections.Generic.List<HitBox> GetHitBoxes()
	{
		// returns the live list rather than a copy, so a caller's changes alter what Ragroll and
		// revive walk.
		return hitboxes;
	}

	public void setDraggingLayer(bool dragging)
	{
	}

	public void addHitBox(HitBox hitBox)
	{
		// creating the list on first use lets parts be added before onStart runs.
		if (hitboxes == null) hitboxes = new System.Collections.Generic.List<HitBox>();
		hitboxes.Add(hitBox);
	}

	public void forceLink()
	{
		foreach (HitBox hitBox in hitboxes) hitBox.HBoverScript = this;
	}
}
