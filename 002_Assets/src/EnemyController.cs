/*
 * Runs one NPC's state machine on a NavMeshAgent. Each frame Update skips NPCs that are dead,
 * possessed or under forced animation, lets suspicion decay and then acts on status: it stands at
 * goToPosition, loops through patrol nodes, turns toward LKP, walks to LKP and then searches,
 * attacks or flees. Sounds, sightings, damage and conversations come in through public methods
 * that update LKP, currentTarget and suspicionLevel and switch status through statusChange.
 * onStart wires up the components, joins the squad and registers with the AIController, and
 * OnEnable and OnDisable keep that registration in step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class EnemyController : MonoBehaviour
{
	private struct eyeballColors
	{
		public Renderer renderer;

		public MaterialPropertyBlock materialPropertyBlock;

		public Color baseColor;

		public int index;
	}

	/// <summary>
	/// Update has cases for standing, patrolling, startled, lookingat, checkingout, checkingBody,
	/// searching, attacking and fleeing. In any other status it only decays suspicion and records
	/// the agent's speed.
	/// </summary>
	public enum AIStatus
	{
		standing,
		patrolling,
		startled,
		lookingat,
		checkingout,
		wandering,
		searching,
		following,
		attacking,
		talking,
		checkingBody,
		lookingaround,
		flinching,
		shaking,
		fleeing,
		possessed,
		sniping,
		panic,
		focus
	}

	private bool onNavmesh;

	public string CharacterName;

	public GameObject weapon;

	public bool friendly;

	public bool squadHatesPlayer;

	public bool hatesThieves;

	private bool isangy;

	[SerializeField]
	[Range(0f, 30f)]
	public float AimSpread;

	[HideInInspector]
	public int FactionNo;

	[HideInInspector]
	public string Faction;

	public VoicePack voice;

	public Shoot attachedGun;

	private Transform attachedGunTransform;

	[HideInInspector]
	public ItemInfo carriedItem;

	public LayerMask ignorelayers;

	private float YRotation;

	public Transform currentTarget;

	private List<Transform> rigidbodies;

	private List<Transform> bodies;

	[Range(10f, 500f)]
	[SerializeField]
	public float sightRange;

	[Range(50f, 120f)]
	[SerializeField]
	public float sightAngle;

	/// <summary>
	/// Set in onStart to the cosine of half of sightAngle; 90 degrees gives cos 45°, about 0.707.
	/// </summary>
	[HideInInspector]
	public float angleCosine;

	[Range(0f, 30f)]
	[SerializeField]
	public float SuppressionTime;

	public float runSpeed;

	public int squad;

	public squadAIController squadController;

	private LayerMask playerMask;

	private LightController lightController;

	/// <summary>
	/// The point the NPC walks to or faces while checking, looking and attacking. Sounds, damage,
	/// seen bodies and raised suspicion all overwrite it.
	/// </summary>
	public Vector3 LKP;

	[HideInInspector]
	public Vector3 logicalLKP;

	[HideInInspector]
	public bool bodyVisible;

	public NavMeshAgent agent;

	private Quaternion lookTo;

	private Quaternion lookToLerped;

	private Vector3 enemyDirection;

	private Vector3 prevPos;

	[HideInInspector]
	public bool LogicalSearch;

	[HideInInspector]
	private float AttackTimer;

	[HideInInspector]
	private float SearchTimer;

	[HideInInspector]
	private float wanderTimer;

	[HideInInspector]
	public Senses AIsenses;

	[HideInInspector]
	public Animator anim;

	public Transform[] PatrolNodes;

	[HideInInspector]
	public int NodeNumber;

	private NavMeshHit hitNM;

	private Ray SearchRay;

	[HideInInspector]
	public IKControl Ik;

	public Vector3 SearchCenter;

	public Vector3 standingLookPosition;

	public HashSet<HealthScript> bodiesSeen;

	[HideInInspector]
	public HitBoxes hitBoxes;

	private LayerMask ignoreLayer;

	private LayerMask enemyLayer;

	public List<NPCBadAreaDetect> hostileZones;

	public SniperZone SniperOverwatchZone;

	public float sniperReactionTime;

	private float sniperReact;

	private Vector3 agentDestination;

	private float HurtTimer;

	private float HurtTime;

	private float ShakeTimer;

	[HideInInspector]
	public bool isRotating;

	public float BackTwistValue;

	private AIController AIC;

	private Vector3 fleeTarget;

	public bool coward;

	public bool blind;

	[HideInInspector]
	public float lastEyeColorSuspicion;

	[HideInInspector]
	public EnemyInventory inv;

	private List<eyeballColors> eyeballRenderers;

	public GameObject[] heads;

	private Vector3 agentVel;

	public float AgentVelocityMagnitude;

	private CameraPivot controllerCamera;

	private PlayerShootScript shootScript;

	public Transform[] GunPoints;

	public Transform backPoint;

	private AudioClip playedClip;

	private shotEffectBatch effectBatch;

	[HideInInspector]
	public string[] AIStatusFullName;

	/// <summary>
	/// The status before the latest change; endConv returns to it.
	/// </summary>
	[HideInInspector]
	public AIStatus earlierStatus;

	public Vector3 earlierLKP;

	public AIStatus status;

	public Transform[] ForceGoToTransforms;

	/// <summary>
	/// Kept between 0 and 1. Reaching 1 makes the NPC hostile, and outside an attack it falls by
	/// 0.1 a second on any frame it was not raised.
	/// </summary>
	public float suspicionLevel;

	public float suspicionIncrease;

	[HideInInspector]
	public AudioSource sound;

	/// <summary>
	/// Set by raiseSuspicion and cleared each frame in calculateSuspicionLevel, so it only says
	/// whether suspicion was raised since the last check.
	/// </summary>
	public bool suspicionRising;

	[HideInInspector]
	public Dictionary<Transform, float> Targets;

	public List<Transform> targetList;

	private bool playedReaction;

	public Transform EnemyWeaponSlot;

	[HideInInspector]
	public Transform EnemyWeaponPivot;

	[HideInInspector]
	public Transform EnemyWeaponChestPivot;

	[HideInInspector]
	public Vector3 lookVector;

	private Quaternion lookrot;

	private Quaternion zeroEuler;

	[HideInInspector]
	public float lookEuler;

	private NavMeshPath AIPath;

	public float distanceToTarget;

	public float distanceToPlayer;

	private Vector3 LogicalDirection;

	public float raiseTimer;

	private Vector3 LoweredGunRotation;

	private Vector3 RaisedGunRotation;

	private bool canshoot;

	private float lookAroundTimer;

	/// <summary>
	/// Seconds spent attacking without canshoot; once it passes SuppressionTime the NPC gives up
	/// and searches.
	/// </summary>
	public float suppressionTimer;

	private Vector3 startLookingAroundVector;

	public Vector3 lookAtTarger;

	[HideInInspector]
	public bool nextWaypoint;

	public bool targetingFriendly;

	private Vector3 weaponholdEuler;

	private float informtimer;

	[HideInInspector]
	public HealthScript health;

	private bool started;

	public float soundLoudness;

	private Vector3 previousdiff;

	private Vector3 hurtPoint;

	private float hurtTime;

	private float setspeed;

	private Vector2 prevsetspeed;

	private bool onLoadOverride;

	private float processTimer;

	private Vector3 goToPosition;

	private Vector3 sampledPosition;

	private Vector3 NavSampledPosition;

	public float standingTimer;

	private bool TunnelVision;

	public float distanceToDestination;

	private float reactionTimer;

	private Vector3 agentDirection;

	private int speedMode;

	private Vector3 D2LookVector;

	public Shoot bestGun;

	[HideInInspector]
	public Vector3 currentPos;

	private bool usedUpGuns;

	private bool eyesset;

	private bool previousLowPriority;

	private int vertHash;

	private int horHash;

	private int movHash;

	[HideInInspector]
	public int crouchHash;

	private bool emptyLKP;

	private float convTimer;

	private Vector2 setspeedVec;

	private float agentSpeed;

	private float maxAnimatorSpeed;

	private float speedVectorLimit;

	private Vector3 sniperLazorTarget;

	private Vector3 sniperLazorPoint;

	private float snipperAttention;

	[HideInInspector]
	public float snipperRange;

	private bool seePlayer;

	private bool barkedAlready;

	[HideInInspector]
	public int hipslotNumber;

	private bool ignoreEnemies;

	private Vector3 diff;

	private Vector3 pivotPos;

	private Tank tankComponent;

	public bool reloadin;

	private float reloadTop;

	public bool distanceSpeedOverride;

	private PlayerMovement controllerMovement => null;

	private Transform playerTransform => GameplaySystem.playerTransform;

	private bool hasGun => attachedGun != null;

	private void Awake()
	{
	}

	private void Start()
	{
		if (!started)
			onStart();
	}

	/// <summary>
	/// Start only calls this while started is false, so a caller that runs it earlier makes Start
	/// skip it.
	/// </summary>
	public void onStart()
	{
		if (agent == null)
			agent = GetComponent<NavMeshAgent>();
		health = GetComponent<HealthScript>();
		anim = GetComponentInChildren<Animator>();
		Ik = GetComponentInChildren<IKControl>();
		enemyAnimEvents = Ik;
		hitBoxes = GetComponent<HitBoxes>();
		AIsenses = GetComponent<Senses>();
		sound = GetComponent<AudioSource>();
		AIC = FindObjectOfType<AIController>();
		// With sightAngle 90, half is 45° and angleCosine is about 0.707.
		angleCosine = Mathf.Cos(sightAngle * 0.5f * Mathf.Deg2Rad);
		Targets = new Dictionary<Transform, float>();
		bodiesSeen = new HashSet<HealthScript>();
		// Falls back to the GameController's squad controller when none was assigned in the
		// inspector.
		if (squadController == null && GameController.instance != null)
			squadController = GameController.instance.squadController;
		if (squadController != null)
			readdToSquad();
		goToPosition = transform.position;
		// An NPC with patrol nodes starts patrolling; one without them stands at the spawn point
		// stored just above in goToPosition.
		status = PatrolNodes.Length > 0 ? AIStatus.patrolling : AIStatus.standing;
		started = true;
		// Registration happens only after started is true, which matches OnEnable and OnDisable:
		// both skip AIC until then.
		if (AIC != null)
			AIC.AddNPC(this);
	}

	private void GunPointsCheck()
	{
	}

	public void onLoad()
	{
	}

	public void startConv(Transform lookat, bool bark = false)
	{
		// The status before the talk is saved only when not already talking, so a second startConv
		// cannot overwrite it with talking and endConv still has a status to return to.
		if (status != AIStatus.talking)
			earlierStatus = status;
		status = AIStatus.talking;
		agent.isStopped = true;
		// Turns to face the conversation partner at once instead of over several frames.
		rotateToTarget(lookat.position, true);
	}

	public void endConv()
	{
		// Restores the saved status directly rather than through statusChange, so no voice line
		// plays and the search timer keeps its value.
		status = earlierStatus;
		agent.isStopped = false;
	}

	private void Update()
	{
		// A dead NPC stops its agent on every frame and does nothing else.
		if (health.HP <= 0)
		{
			agent.isStopped = true;
			return;
		}
		// Under forced animation or possession the NPC is left to outside control, with no
		// suspicion decay and no movement.
		if (forceAnim || status == AIStatus.possessed)
			return;
		// Suspicion is settled before the switch, so a lookingat NPC whose suspicion has reached 0
		// changes back in this same frame.
		calculateSuspicionLevel();
		currentPos = transform.position;
		switch (status)
		{
			case AIStatus.standing:
				agent.SetDestination(goToPosition);
				break;
			case AIStatus.patrolling:
				// Within half a metre of a node the next one is chosen, so with 3 nodes the order
				// is 0, 1, 2, 0. In the shown code patrolling is chosen only when PatrolNodes has
				// entries, which the modulo here needs.
				if (Vector3.Distance(transform.position, PatrolNodes[NodeNumber].position) < 0.5f)
					NodeNumber = (NodeNumber + 1) % PatrolNodes.Length;
				agent.SetDestination(PatrolNodes[NodeNumber].position);
				break;
			case AIStatus.startled:
			case AIStatus.lookingat:
				// The NPC stops in place and turns toward LKP; the next statusChange releases the
				// agent again.
				agent.isStopped = true;
				rotateToTarget(LKP);
				break;
			case AIStatus.checkingout:
			case AIStatus.checkingBody:
				agent.SetDestination(LKP);
				// Within 1.5 m counts as arrived, and searching then begins with statusChange
				// placing SearchCenter at LKP.
				if (Vector3.Distance(transform.position, LKP) < 1.5f)
					statusChange(AIStatus.searching);
				break;
			case AIStatus.searching:
				// statusChange resets SearchTimer, so a search lasts 10 seconds from its start
				// unless another change interrupts it.
				SearchTimer += Time.deltaTime;
				if (SearchTimer > 10f)
					statusChange(PatrolNodes.Length > 0 ? AIStatus.patrolling : AIStatus.standing);
				break;
			case AIStatus.attacking:
				gunBehaviour();
				break;
			case AIStatus.fleeing:
				// Fleeing sets the agent to runSpeed before heading for the flee point.
				agent.speed = runSpeed;
				agent.SetDestination(fleeTarget);
				break;
		}
		// The agent's current speed is stored in a public field after the state step.
		AgentVelocityMagnitude = agent.velocity.magnitude;
	}

	public Color getEyeColor(Color baseColor)
	{
		return default(Color);
	}

	public void SetEyeColor()
	{
	}

	public void SetEyeColor(Color color)
	{
	}

	private void PlayVoice(AIStatus from, AIStatus to, bool lowPrioritySound = false)
	{
	}

	private void PlayVoice(string clipName, bool lowPrioritySound = false)
	{
	}

	private void playClip(AudioClip clip, bool ignoreVoiceReset = false)
	{
	}

	private void resetVoice()
	{
	}

	private void setVoice(float min = 0f, float max = 20f)
	{
	}

	private void statusChange(AIStatus setStatus)
	{
		// Every status switch passes through here: the old status is saved, the search timer
		// reset, SearchCenter moved to the current LKP, the agent released and a voice line
		// requested for the from-to pair. Callers set LKP before calling so that SearchCenter
		// picks it up.
		earlierStatus = status;
		status = setStatus;
		SearchTimer = 0f;
		SearchCenter = LKP;
		agent.isStopped = false;
		PlayVoice(earlierStatus, setStatus);
	}

	public void rotateToTarget(bool instant = false)
	{
		// Faces the current target when one is set, otherwise LKP.
		rotateToTarget(currentTarget != null ? currentTarget.position : LKP, instant);
	}

	private void rotateToTarget(Vector3 Target, bool instant = false)
	{
		Vector3 flat = Target - transform.position;
		// The height difference is dropped so the NPC only turns about its vertical axis. A target
		// straight above or below leaves a zero vector and no turn, since LookRotation needs a
		// non-zero direction.
		flat.y = 0f;
		if (flat == Vector3.zero)
			return;
		lookTo = Quaternion.LookRotation(flat);
		// A slerp factor of 10 times deltaTime turns the NPC by about a sixth of the remaining
		// angle per frame at 60 fps.
		transform.rotation = instant ? lookTo : Quaternion.Slerp(transform.rotation, lookTo, 10f * Time.deltaTime);
	}

	public void wasZapped()
	{
	}

	public void tookDamage(Transform dealer, Vector3 DmgPoint, int DMGamount, bool nonLethal)
	{
		attacked = true;
		LKP = dealer.position;
		currentTarget = dealer;
		// Cowards flee, and so does any NPC under a quarter of MaxHP. With MaxHP 100, HP 24 flees
		// and HP 25 fights.
		if (coward || health.HP < health.MaxHP / 4)
		{
			// The flee point lies 20 m away from the dealer along the dealer-to-NPC line. If the
			// dealer stands exactly on the NPC, the normalized vector is zero and the point is the
			// NPC's own position.
			fleeTarget = transform.position + (transform.position - dealer.position).normalized * 20f;
			statusChange(AIStatus.fleeing);
		}
		else
			becomeHostile();
		// The squad is told only when the dealer is the player.
		informOfDamage();
	}

	public void becomeHostileToPlayer()
	{
		// Target and LKP are pointed at the player before turning hostile, so the attack heads for
		// the player.
		currentTarget = playerTransform;
		LKP = playerTransform.position;
		becameAngered = true;
		becomeHostile();
	}

	private void informOfDamage()
	{
		// squadController.becomeAngered is called with this NPC's squad number.
		if (squadController != null && currentTarget == playerTransform)
			squadController.becomeAngered(squad);
	}

	public void sawBody(HealthScript hpscript, bool firstSighting)
	{
		// Only the first sighting of a body counts, and never while attacking.
		if (!firstSighting || status == AIStatus.attacking)
			return;
		bodiesSeen.Add(hpscript);
		LKP = hpscript.transform.position;
		statusChange(AIStatus.checkingBody);
	}

	private void clearSeenUnconcious()
	{
	}

	public void trespassing(Transform soundSource)
	{
	}

	public void removeFromSquad()
	{
		// squadController.squaddies[squad] must exist for both removal and re-adding.
		squadController.squaddies[squad].members.Remove(this);
	}

	public void readdToSquad()
	{
		// The Contains check keeps repeated calls from adding the NPC twice.
		if (!squadController.squaddies[squad].members.Contains(this))
			squadController.squaddies[squad].members.Add(this);
	}

	public void heardSound(Transform soundSource, float threatValue, bool isFriendly)
	{
		// Friendly sounds are ignored, and so are sounds heard while attacking, fleeing or
		// talking.
		if (isFriendly || status == AIStatus.attacking || status == AIStatus.fleeing || status == AIStatus.talking)
			return;
		LKP = soundSource.position;
		// Threat adds up: two sounds of 0.6 reach 1 and make the NPC hostile, while a single one
		// only sends it to check out LKP.
		suspicionLevel = Mathf.Min(1f, suspicionLevel + threatValue);
		if (suspicionLevel >= 1f)
			becomeHostile();
		else if (status != AIStatus.checkingout)
			statusChange(AIStatus.checkingout);
	}

	private Vector3 samplePosition(Vector3 position)
	{
		return default(Vector3);
	}

	public void becomeHostile()
	{
		// Suspicion is pinned at 1 and the attack and suppression timers restart. statusChange
		// runs only when not already attacking, so a repeated call keeps earlierStatus.
		suspicionLevel = 1f;
		AttackTimer = 0f;
		suppressionTimer = 0f;
		if (status != AIStatus.attacking)
			statusChange(AIStatus.attacking);
	}

	public void ForceGoToTransform(int indexOfTarger)
	{
	}

	public void ForceGoToTransform(Transform target)
	{
	}

	public void setFaction(int faction)
	{
		// The NPC is removed and re-added so that AIC files it under the new faction. Unlike in
		// onStart, AIC must exist here.
		AIC.RemoveNPC(this);
		FactionNo = faction;
		Faction = AIC.factions[faction].name;
		AIC.AddNPC(this);
	}

	public void raiseSuspicion(float Threat, Transform target)
	{
		// Target, LKP and the flag are set even in busy statuses, so an attacking NPC keeps
		// tracking and canshoot stays true.
		suspicionRising = true;
		suspicionIncrease = Threat;
		LKP = target.position;
		currentTarget = target;
		if (status == AIStatus.attacking || status == AIStatus.fleeing || status == AIStatus.talking)
			return;
		// For example, 0.3 plus a threat of 0.3 gives 0.6, which is over 0.5, so the NPC goes to
		// check out LKP. From 0, a threat of 0.2 only makes a standing, patrolling or searching
		// NPC turn to look.
		suspicionLevel = Mathf.Min(1f, suspicionLevel + Threat);
		if (suspicionLevel >= 1f)
			becomeHostile();
		else if (suspicionLevel > 0.5f && status != AIStatus.checkingout)
			statusChange(AIStatus.checkingout);
		else if (status == AIStatus.standing || status == AIStatus.patrolling || status == AIStatus.searching)
			statusChange(AIStatus.lookingat);
	}

	public void attachGun(GameObject gunToAttach)
	{
	}

	public void ReattachGun()
	{
	}

	public void putCurrentGunInContainer()
	{
	}

	public void deleteAttachedGun()
	{
	}

	private Shoot findBestWeapon()
	{
		return null;
	}

	public void switchFaction(int faction)
	{
	}

	public void Possessed()
	{
	}

	public void unpossess()
	{
	}

	public void gunUpdate()
	{
	}

	public void calculateSuspicion()
	{
	}

	public void calculateSuspicionLevel()
	{
		// Decays at 0.1 a second only on frames without a raise and outside an attack, so full
		// suspicion takes 10 seconds to fade.
		if (!suspicionRising && status != AIStatus.attacking)
			suspicionLevel = Mathf.Max(0f, suspicionLevel - 0.1f * Time.deltaTime);
		if (suspicionLevel == 0f && status == AIStatus.lookingat)
			statusChange(PatrolNodes.Length > 0 ? AIStatus.patrolling : AIStatus.standing);
		// canshoot records whether raiseSuspicion ran since the last check, and the flag is then
		// cleared for the next frame.
		canshoot = suspicionRising;
		suspicionRising = false;
	}

	public void HandleNoSaveData()
	{
	}

	private void gunBehaviour()
	{
		distanceToTarget = Vector3.Distance(transform.position, LKP);
		rotateToTarget(LKP);
		// While raiseSuspicion keeps coming the agent stops 5 m short; without it the agent walks
		// all the way to LKP.
		agent.stoppingDistance = canshoot ? 5f : 0f;
		agent.SetDestination(LKP);
		if (!canshoot)
		{
			suppressionTimer += Time.deltaTime;
			// After more than SuppressionTime seconds without a raise, the NPC gives up the attack
			// and searches around LKP.
			if (suppressionTimer > SuppressionTime)
				statusChange(AIStatus.searching);
			return;
		}
		suppressionTimer = 0f;
		AttackTimer += Time.deltaTime;
		// One action every 0.5 s, with the gun aimed one metre above the target's origin;
		// currentTarget must be set at this point.
		if (hasGun && AttackTimer > 0.5f)
		{
			AttackTimer = 0f;
			attachedGun.transform.LookAt(currentTarget.position + Vector3.up);
			// An empty magazine is reloaded instead of firing on that turn.
			if (attachedGun.magCount <= 0)
				attachedGun.reload();
			else
				attachedGun.fire();
		}
	}

	public void forceMoveTo(Vector3 position, bool ignore)
	{
		// The standing case walks to goToPosition every frame, so setting it and switching to
		// standing sends the NPC there.
		goToPosition = position;
		ignoreEnemies = ignore;
		statusChange(AIStatus.standing);
	}

	private void OnDisable()
	{
		// Before onStart has run, enabling and disabling leave the AIC registration untouched.
		if (started && AIC != null)
			AIC.RemoveNPC(this);
	}

	private void OnEnable()
	{
		if (started && AIC != null)
			AIC.AddNPC(this);
	}

	public void removeBestGun()
	{
	}

	[HideInInspector]
	public bool attacked;

	[HideInInspector]
	public bool notDefault;

	[HideInInspector]
	public MonoBehaviour enemyAnimEvents;

	[HideInInspector]
	public bool forceAnim;

	public bool becameAngered { get => isangy; set => isangy = value; }

	public int squadNumber => squad;

	public HealthScript hp => health;

	public bool getRunning()
	{
		// Attacking, fleeing and panic count as running.
		return status == AIStatus.fleeing || status == AIStatus.attacking || status == AIStatus.panic;
	}

	public void RotateToPlayerStart()
	{
		rotateToTarget(playerTransform.position, true);
	}

	public void normalConvo()
	{
		startConv(playerTransform);
	}

	public void angerConvo()
	{
		startConv(playerTransform);
	}

	public void insultConvo()
	{
		// Only the insult conversation passes bark as true.
		startConv(playerTransform, true);
	}

	public void stayConvo()
	{
		startConv(playerTransform);
	}

	public void newConversationStart()
	{
		notDefault = false;
	}

	public void setStaticPos(Vector3 position)
	{
		// The new position also becomes the standing destination, so the agent does not walk back
		// to its old one.
		transform.position = position;
		goToPosition = position;
	}

	public void setForceAnim(bool force)
	{
		forceAnim = force;
	}
}
