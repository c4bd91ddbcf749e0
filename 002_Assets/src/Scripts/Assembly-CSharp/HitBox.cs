public class HitBox : UnityEngine.MonoBehaviour
{
	public bool head;

	public bool extremity;

	public bool helicopter;

	public HealthScript HPScript;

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

	private PlayerHealth playerHP => null;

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

	private UnityEngine.Transform playerTransform => null;

	private void Start()
	{
	}

	public void onStart()
	{
	}

	public void dodmg(int DMG, UnityEngine.Transform dealer, bool extraDmg, bool NonLethal, bool fire = false, bool ignoreHeadshot = false)
	{
	}

	public void dodmg(int DMG, UnityEngine.Transform dealer, bool extraDmg, bool NonLethal, UnityEngine.Vector3 point, bool fire = false, bool ignoreHeadshot = false)
	{
	}

	public void damageToThreshold(int setThreshold)
	{
	}

	public void SetPool(EffectPool _pool)
	{
	}

	public void SetZeroHitBoxScale()
	{
	}

	public void setOneHitboxScale(bool tank = false)
	{
	}

	private void OnCollisionEnter(UnityEngine.Collision collision)
	{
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
	}

	public void assignPlayerHitbox(int assignednumber)
	{
	}

	public void findJoint()
	{
	}
}
