/// <summary>
/// applies hits to one body part and to the body's shared HealthScript, and switches its own
/// Rigidbody between kinematic and physics-driven when the owning HitBoxes ragdolls or recovers.
/// onStart copies the inspector HP into MaxHP, finds a parent HealthScript if none is set, and
/// caches the EnemyController and Rigidbody. HitBoxes links itself in through HBoverScript and
/// supplies the blood managers through SetPool. dodmg scales the damage and plays blood. It then
/// either forwards the hit by index to the player's health, or subtracts it from both this part and
/// the whole body, ragdolling the body once the shared HP reaches zero.
/// </summary>
public class HitBox : UnityEngine.MonoBehaviour
{
	public bool head;

	public bool extremity;

	public bool helicopter;

	public HealthScript HPScript;

	/// <summary>
	/// per-part health that counts down separately from HPScript.HP; HitBoxes.revive refills it
	/// from MaxHP.
	/// </summary>
	public int HP;

	public int MaxHP;

	public bool sticky;

	public HealthScript Owner => HPScript;

	public UnityEngine.GameObject[] renderers;

	[UnityEngine.HideInInspector]
	public EffectPool pool;

	public HitBoxes HBoverScript;

	public UnityEngine.Transform CenterofMass;

	private UnityEngine.GameObject gush;

	private UnityEngine.CharacterJoint charjoint;

	private System.Collections.Generic.List<UnityEngine.Rigidbody> collisions;

	[UnityEngine.HideInInspector]
	public UnityEngine.Rigidbody attachedRB;

	private UnityEngine.Transform owner;

	private bool isplayer;

	[UnityEngine.HideInInspector]
	public EnemyController eController;

	[UnityEngine.HideInInspector]
	public AIController AIC;

	public HitBox attachedLimbPart;

	/// <summary>
	/// both playerHP and playerTransform search by tag on every read, with no caching, so each
	/// player hit does a tag search and then GetComponent.
	/// </summary>
	private PlayerHealth playerHP => playerTransform.GetComponent<PlayerHealth>();

	private bool started;

	[UnityEngine.HideInInspector]
	public shotEffectBatch effBatch;

	private UnityEngine.Vector3[] prevRBPos;

	private UnityEngine.Vector3 rbposDiff;

	private bool trackVectors;

	public bool burning;

	private bool playerHitbox;

	private int playerScriptHitboxRef;

	private int selectedLimb;

	public bool leftArm;

	public bool rightArm;

	public bool leftLeg;

	public bool rightLeg;

	public damageScript attachedArmor;

	public UnityEngine.GameObject[] customBleed;

	private EffectPoolManager[] BloodManagers;

	private UnityEngine.Transform playerTransform => UnityEngine.GameObject.FindWithTag("Player").transform;

	private void Start()
	{
		// the started flag lets another script run onStart first without it running a second time
		// when Unity calls Start.
		if (!started) onStart();
	}

	public void onStart()
	{
		started = true;
		// MaxHP is taken from whatever HP holds at this moment, so onStart has to run before the
		// first hit or the reduced value would become the maximum.
		MaxHP = HP;
		if (!HPScript) HPScript = GetComponentInParent<HealthScript>();
		eController = HPScript.GetComponent<EnemyController>();
		attachedRB = GetComponent<UnityEngine.Rigidbody>();
	}

	public void dodmg(int DMG, UnityEngine.Transform dealer, bool extraDmg, bool NonLethal, bool fire = false, bool ignoreHeadshot = false)
	{
		// with no hit point given, this part's own position is used, which also sets the direction
		// the blood faces.
		dodmg(DMG, dealer, extraDmg, NonLethal, transform.position, fire, ignoreHeadshot);
	}

	public void dodmg(int DMG, UnityEngine.Transform dealer, bool extraDmg, bool NonLethal, UnityEngine.Vector3 point, bool fire = false, bool ignoreHeadshot = false)
	{
		// the multipliers stack: a head hit with extraDmg turns 10 into 30 and then 60;
		// ignoreHeadshot skips only the tripling.
		if (head && !ignoreHeadshot) DMG *= 3;
		if (extraDmg) DMG *= 2;
		// each fire hit restarts the five second timer, so burning stays true until five seconds
		// after the last fire hit.
		if (fire) { burning = true; CancelInvoke("resetBurnInvoked"); Invoke("resetBurnInvoked", 5f); }
		// BloodManagers is filled only by SetPool, so before that no blood plays; each effect is
		// turned to face along the line from the dealer to the hit point.
		if (BloodManagers != null)
			foreach (EffectPoolManager blood in BloodManagers) blood.next(point, UnityEngine.Quaternion.LookRotation(point - dealer.position));
		// a player part hands the already scaled damage and its index from assignPlayerHitbox to
		// PlayerHealth, and skips the local HP and ragdoll handling.
		if (playerHitbox)
		{
			playerHP.TakeDMG(DMG, playerScriptHitboxRef, fire);
			return;
		}
		HP -= DMG;
		HPScript.HP -= DMG;
		if (eController) eController.tookDamage(dealer, point, DMG, NonLethal);
		// the isRagdoll check keeps further hits on a body that is already down from calling
		// Ragroll again.
		if (HPScript.HP <= 0 && HBoverScript && !HBoverScript.isRagdoll) HBoverScript.Ragroll(true);
	}

	public void damageToThreshold(int setThreshold)
	{
	}

	public void SetPool(EffectPool _pool)
	{
		pool = _pool;
		// builds one manager per customBleed prefab, in the same order, looked up in the given
		// pool.
		BloodManagers = System.Array.ConvertAll(customBleed, pool.getEffectPoolManager);
	}

	public void SetZeroHitBoxScale()
	{
	}

	public void setOneHitboxScale(bool tank = false)
	{
	}

	private void OnCollisionEnter(UnityEngine.Collision collision)
	{
		// only a body that is already ragdolled makes a thud, and only for impacts with a relative
		// speed above 2.
		if (HBoverScript && HBoverScript.isRagdoll && collision.relativeVelocity.magnitude > 2f) HBoverScript.playThud();
	}

	private void clearColliders()
	{
	}

	public void destroyRB()
	{
	}

	public void vectorTrackUpdate()
	{
	}

	public void ragDoll()
	{
		// hands this part to physics; defaultRagdoll sets it kinematic again so the animation
		// drives it.
		if (attachedRB) attachedRB.isKinematic = false;
	}

	public void disableCollisions()
	{
	}

	public void enableCollisions()
	{
	}

	public void draggingDetection()
	{
	}

	public void dragged()
	{
	}

	public void defaultRagdoll()
	{
		if (attachedRB) attachedRB.isKinematic = true;
	}

	public void UnragdollCollsions()
	{
	}

	public void TrackVectors(bool track)
	{
	}

	public void resetBurn()
	{
	}

	private void resetBurnInvoked()
	{
		burning = false;
	}

	public void assignPlayerHitbox(int assignednumber)
	{
		playerHitbox = true;
		playerScriptHitboxRef = assignednumber;
	}

	public void findJoint()
	{
	}
}
