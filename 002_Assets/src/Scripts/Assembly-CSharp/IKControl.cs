/// <summary>
/// steers the Animator's IK on each IK pass. The hands go to their target transforms or to a
/// surface grab point, the head looks at lookObj, and every weight is IKWeight while ikActive is
/// set and zero otherwise. setLeftIKVector and cancelLeftGrab move the left hand between a surface
/// point and the weapon targets. DestroyJoints removes the weapon and hand FixedJoints but keeps
/// their object and connected body so that RecreateJoints can rebuild them, and a call for death
/// also switches IK off.
/// </summary>
[UnityEngine.RequireComponent(typeof(UnityEngine.Animator))]
public class IKControl : UnityEngine.MonoBehaviour
{
	protected UnityEngine.Animator animator;

	protected UnityEngine.Animator lowerAnimator;

	public float vectorDistance;

	public float BackRotation;

	public float BackTwist;

	public float LeanTwist;

	public float IKStrength;

	public bool ikActive;

	public UnityEngine.Vector3 lookForward;

	private UnityEngine.Transform cam;

	public UnityEngine.Transform rightHandObj;

	public UnityEngine.Transform leftHandObj;

	public UnityEngine.Transform lookObj;

	public UnityEngine.Transform weaponGrabPoint;

	private bool leftGrab;

	public bool dragging;

	public UnityEngine.GameObject possessedPrefab;

	private float lerpValue;

	private UnityEngine.Vector3 grabPosition;

	private UnityEngine.Vector3 prevGrabPosition;

	private UnityEngine.Vector3[] leftRightPrevPos;

	private UnityEngine.Vector3 LerpedgrabPosition;

	private UnityEngine.Quaternion grabRotation;

	private UnityEngine.Vector3 rightFootPosition;

	private UnityEngine.Quaternion rightFootRotation;

	public float rightfootweight;

	private UnityEngine.Vector3 leftFootPosition;

	private UnityEngine.Quaternion leftFootRotation;

	public float leftfootweight;

	public UnityEngine.Joint weaponJoint;

	public UnityEngine.FixedJoint fixedHandJoint;

	private UnityEngine.GameObject weaponJointGO;

	private UnityEngine.GameObject fixedHandJointGO;

	private UnityEngine.Rigidbody weaponJointConnected;

	private UnityEngine.Rigidbody fixedHandJointConnected;

	public bool shaking;

	public bool flinching;

	public float flinchMultiplier;

	public UnityEngine.Quaternion flinchRotation;

	public UnityEngine.Vector3 flincheuler;

	private UnityEngine.Quaternion currentFlinch;

	public bool isPlayer;

	private bool isNPC;

	public UnityEngine.Vector3 handRotationMod;

	public bool positionReached;

	public float IKWeight;

	public float IKWeightLimit;

	public bool Shimmy;

	public bool oneHanded;

	private float reachTimer;

	public float flinchTimer;

	private PlayerMovement Pmovement;

	private float animTimer;

	public float animTime;

	public float PlayerDistance;

	private UnityEngine.Quaternion thirdBackRot;

	private UnityEngine.Quaternion quartBackRot;

	private UnityEngine.Quaternion quatTwist;

	private float layerWt;

	private UnityEngine.Quaternion zeroRot;

	private UnityEngine.Renderer randomRenderer;

	private int LeftFootIKHash;

	private int RightFootIKHash;

	private float LeftFootIKVal;

	private float RightFootIKVal;

	private bool noHands;

	public weaponforceanim reloadWeight;

	public EnemyController ec;

	private HitBoxes hbxs;

	private bool hasAnimator;

	private int countup;

	private void Start()
	{
		// Start only caches components; isPlayer is decided by whether a PlayerMovement sits in a
		// parent.
		animator = GetComponent<UnityEngine.Animator>();
		Pmovement = GetComponentInParent<PlayerMovement>();
		isPlayer = Pmovement != null;
	}

	public void setactive(bool bul)
	{
		// only the flag changes, and OnAnimatorIK reads it on the next IK pass.
		ikActive = bul;
	}

	public void animationUpdate()
	{
	}

	//hands on the weapon/grab points, head on the look target
	public void OnAnimatorIK()
	{
		// with ikActive off the targets are still set, but every weight below becomes zero, so
		// they have no effect.
		float weight = ikActive ? IKWeight : 0f;
		//a hand without a target lets go; the hands with one are set below
		foreach (UnityEngine.AvatarIKGoal hand in new[] { UnityEngine.AvatarIKGoal.RightHand, UnityEngine.AvatarIKGoal.LeftHand })
		{
			animator.SetIKPositionWeight(hand, 0f);
			animator.SetIKRotationWeight(hand, 0f);
		}
		// without a look target the weight is zero, so an old look position is ignored.
		animator.SetLookAtWeight(lookObj != null ? weight : 0f);
		if (lookObj != null)
			animator.SetLookAtPosition(lookObj.position);
		if (rightHandObj != null)
			setHand(UnityEngine.AvatarIKGoal.RightHand, rightHandObj.position, rightHandObj.rotation, weight);
		// a surface grab from setLeftIKVector takes priority over both left hand targets.
		if (leftGrab)
			setHand(UnityEngine.AvatarIKGoal.LeftHand, grabPosition, grabRotation, weight);
		else if (leftHandObj != null || weaponGrabPoint != null)
		{
			// leftHandObj wins over weaponGrabPoint; oneHanded keeps the target but gives it zero
			// weight.
			UnityEngine.Transform left = leftHandObj != null ? leftHandObj : weaponGrabPoint;
			setHand(UnityEngine.AvatarIKGoal.LeftHand, left.position, left.rotation, oneHanded ? 0f : weight);
		}
	}

	void setHand(UnityEngine.AvatarIKGoal goal, UnityEngine.Vector3 position, UnityEngine.Quaternion rotation, float weight)
	{
		// position and rotation share one weight and are always set together.
		animator.SetIKPositionWeight(goal, weight);
		animator.SetIKRotationWeight(goal, weight);
		animator.SetIKPosition(goal, position);
		animator.SetIKRotation(goal, rotation);
	}

	public void setLeftIKVector(UnityEngine.Vector3 position, UnityEngine.Vector3 normal)
	{
		leftGrab = true;
		grabPosition = position;
		// the hand faces into the surface, so a wall normal of (0,0,1) gives a forward of
		// (0,0,-1).
		grabRotation = UnityEngine.Quaternion.LookRotation(-normal);
	}

	public void cancelLeftGrab()
	{
		// grabPosition and grabRotation stay stored, and only the flag stops them being used.
		leftGrab = false;
	}

	public void DestroyJoints(bool die)
	{
		if (weaponJoint)
		{
			// the object and connected body are saved before Destroy so that RecreateJoints can
			// rebuild the joint later.
			weaponJointGO = weaponJoint.gameObject;
			weaponJointConnected = weaponJoint.connectedBody;
			Destroy(weaponJoint);
		}
		if (fixedHandJoint)
		{
			fixedHandJointGO = fixedHandJoint.gameObject;
			fixedHandJointConnected = fixedHandJoint.connectedBody;
			Destroy(fixedHandJoint);
		}
		// only a call for death switches IK off; a plain removal keeps the hands posed.
		if (die)
			ikActive = false;
	}

	public void RecreateJoints()
	{
		// nothing is added while a joint still exists or when DestroyJoints never ran; weaponJoint
		// is always rebuilt as a FixedJoint, whatever Joint type it was before.
		if (weaponJointGO && !weaponJoint)
		{
			weaponJoint = weaponJointGO.AddComponent<UnityEngine.FixedJoint>();
			weaponJoint.connectedBody = weaponJointConnected;
		}
		if (fixedHandJointGO && !fixedHandJoint)
		{
			fixedHandJoint = fixedHandJointGO.AddComponent<UnityEngine.FixedJoint>();
			fixedHandJoint.connectedBody = fixedHandJointConnected;
		}
	}
}
