/*
 * Moves the player through its CharacterController. Update reads the keybinds each frame, works
 * out ground and ceiling contact, sprint and crouch, adds gravity and jumps into vSpeed, and turns
 * the axis input into a camera-relative direction stored in movementValues. FixedUpdate scales
 * that direction by the speed modifiers and calls Move. A landing runs through playerCollision,
 * which turns extra fall speed into damage on the leg hitboxes of PlayerHealth unless a
 * NoFallDamage blocker or a teleport has switched it off. Movement stops while canMove is false or
 * while any GameObject sits in movementBlockers.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;


public class PlayerMovement : MonoBehaviour
{
    public float attachedCCvelocity;
    /// <summary>
    /// GetComponent runs on every access, and rb2d reads through this same property.
    /// </summary>
    public CharacterController attachedCC => gameObject.GetComponent<CharacterController>();

    //Jump n stuff
    public float jumpstrength = 15;
    public float superjumpstrength = 15.75f; // rj benchmark, in m/s
    public AudioClip startAug;
    public AudioClip endAug;
    public AudioClip ledgeGrabSound;

    public float characterSpeed;

    private bool MaximumSpeed = false;

    private Transform cameraTransform;
    private Quaternion camRot;

    public Vector3 movementValues;
    private Vector3 MoveDirection = Vector3.zero;
    private Quaternion lookRotation;

    public bool IsJumping = false;
    public bool IsInAir = false;
    public bool IsOnGround = false;
    RaycastHit ledgeHit;
    RaycastHit cornerHit;
    RaycastHit wallHit;

    public Transform mariesHead;
    public LayerMask ignoreLayer;
    public LayerMask jumpLayers;
    public LayerMask footIKLayers;
    public AudioClip jumpsfx;
    public AudioClip hurtSfx;
    public AudioSource jumpSource;
    private AISoundSource jumpAISource;
    private bool FPSLow;
    public AudioSource augSource;
    AugSelect augs;
    private NavMeshObstacle obstacle;
    public bool IsSprinting;
    public float vSpeedVal;
    private Vector3 vSpeed; //vertical speed on jumps and falls
    public float jumpTime;
    private float currentSpeed; //current horizontal speed
    private Vector3 posLastFrame;

    public bool canJump;
    private bool canCrouch;
    public bool isCrouched;
    public bool changingCrouchPosition;
    public float crouchingTime;

    [HideInInspector]
    public float crouchTimer;

    //passed component references
    CameraPivot camPivot;
    float crouchHeight;
    Transform debugMesh;

    //get from children
    Animator[] attachedAnimator;

    /// <summary>
    /// Holds the controller's horizontal world velocity as (x, z), written after each FixedUpdate
    /// move. The YawSpeed animator value eases toward its y component, which is the world z speed.
    /// </summary>
    public Vector2 CCvelocity;
    /// <summary>
    /// Filled by UpdateAnimator: the controller velocity turned into camera-yaw space and smoothed,
    /// with x as strafe and y as forward.
    /// </summary>
    public Vector2 AnimatorDirectionNormalized;
    public Vector2 AnimatorDirection;
    public float sprintSpeed;
    public float animatorMagnitude;
    private float prevAnimatorMagnitude;
    private float currAnimatorMagnitude;

    private Camera maincam;
    IKControl IK;
    public Transform upperBody;
    Transform lowerBody;
    private Vector3 normalizedDirection;

    //for lean and lean st  uff
    private Transform upperPivot;

    public bool LedgeGrab;
    private float ledgeGrabTimer;
    private Vector3 ledgeMod;

    public Transform WeaponSlotPivot;
    public Transform WeaponLocation;
    public Transform SkellyCameraAttachPoint;
    public Transform CameraAttachPoint;
    private Vector3 slotPos;
    private Vector3 FPSDiff;
    public Vector3 movenentDirection;

    public float leanAmount;
    private bool dropping;
    [HideInInspector]
    public float droptimer;
    PlayerShootScript playerShoot;
    private Vector3 ledgePoint;
    private Vector3 rightFootPos;
    private Vector3 leftFootPos;
    private Vector3 edgeNormal;

    public bool canMove; //boolean you flip to stop player from moving
    /// <summary>
    /// FixedUpdate does not move the player while this list holds anything. AllowMovement and
    /// UnallowMovement keep each blocker in it at most once.
    /// </summary>
    public List<GameObject> movementBlockers;

    bool fluidLean;

    [HideInInspector]
    public bool fluidCrouch;
    Keybind fluidLeanBind;
    Keybind jumpBind;
    Keybind sprintBind;
    Keybind crouchBind;
    Keybind fire1Bind;
    Keybind fire2Bind;
    Axisbind verticalBind;
    Axisbind horizontalBind;
    Axisbind leanBind;

    private float swaytimer;
    public float swaytimerRad;
    public bool nearTank = false;

    public bool usePlayerStart;
    public MarieVoice marieVoice;

    Vector3 previousPos;
    Vector3 currentPos;

    public bool touchingCeiling;
    private float airTime;
    public Collider standingOn;

    FootStep footst;
    FootstepController stepController;
    Ray downRay;
    Vector3 moveCC;
    public float airControl;
    private Vector3 serializedPlayerPosition;
    private bool skipAttachedCCUpdate;
    private int skipBecauseOfSave;
    private bool skipBecauseOfLoad;
    public float possibleDamage;
    private bool ignoreLandingDamage; //the teleport asked that its fall does not hurt
    private Vector3 SlideDirection;
    public Collider holdingTo;
    private float savedVerticalVelocity;
    private int useSavedVerticalVelocity;
    private float backRot;
    public Transform leftFoot;
    public Transform rightFoot;
    private float backTwistAngle;
    private float verticalDistanceTraveled;
    private float startfallYPosition;
    private ObjectHighlight hilite;
    public Transform hipSlot;
    [HideInInspector]
    public bool canSprint;
    public float dmgJumpModifier = 1;
    [HideInInspector]
    public bool WasOnOnADeadPlayer;
    private Quaternion rot;
    private bool inConvertation;
    private Transform lookPosition;
    [HideInInspector]
    public bool started;
    [HideInInspector]
    public bool onMainMenu;
    private bool delay;
    public float ledgeFallProtect;
    public float HeadBobStrength;
    public bool SinusBob;
    private float height;
    private bool noMovement;
    private int flipcount;
    public bool sprintToggle;
    public bool crouchToggle;
    public Avatar[] PlayerAvatars;
    /// <summary>
    /// A set, so registering the same NoFallDamage twice counts once. Fall damage applies only
    /// while the set is empty.
    /// </summary>
    private HashSet<NoFallDamage> fallDamageBlockers = new HashSet<NoFallDamage>();
    public bool useDebugMovement;
    private bool debugMoveforward;

    /// <summary>
    /// Searches the scene for a HealthScript on every access.
    /// </summary>
    HealthScript playerHP => FindObjectOfType<HealthScript>();

    /// <summary>
    /// Resolved through PlayerController.instance on every access, not cached.
    /// </summary>
    public static PlayerMovement INSTANCE => PlayerController.instance.move;
    public CharacterController rb2d => attachedCC;
    public Transform PlayerMesh;
    public Transform chest;
    public bool flying, rideMode;
    public float ridingHeight;
    public float chargeMeter;
    [HideInInspector]
    public bool unPossessed = true;
    public PlayerGhost GhostThing;
    public System.Action onFinish;

    /// <summary>
    /// The change adds to characterSpeed and lasts until an opposite call. Nothing here clamps the
    /// result.
    /// </summary>
    public void modifySpeed(float amount)
    {
        characterSpeed += amount;
    }

    public void spawnGhost(string prefabName, bool isgirl)
    {
        // The ghost is a new empty GameObject carrying only a PlayerGhost, named after prefabName
        // and placed at the player's current position.
        GhostThing = new GameObject(prefabName).AddComponent<PlayerGhost>();
        GhostThing.transform.position = transform.position;
    }

    //the ghost flies to the new body, then the player jumps into it
    public void prepForTransform(IKControl ik)
    {
        // The player is frozen before the ghost starts moving. Each call adds one more handler to
        // the ghost's onReachedFinish, so two calls on the same ghost run the teleport twice.
        PlayerController.instance.Freeze(true);
        GhostThing.target = ik.transform;
        // The teleport runs before onFinish, so onFinish listeners already see the player at the
        // new body.
        GhostThing.onReachedFinish += () => { jumpToNext(ik.transform); onFinish?.Invoke(); };
    }

    public void jumpToNext(Transform target)
    {
        // ignoreFallDamage keeps its default of false here, so a landing after this jump can still
        // hurt.
        TeleportPlayer(target.position);
    }

    public void AllowMovement(GameObject blocker)
    {
        // Removing a blocker that is not in the list does nothing, and a null list is allowed.
        if (movementBlockers != null && movementBlockers.Contains(blocker))
            movementBlockers.Remove(blocker);
    }
    public void UnallowMovement(GameObject blocker)
    {
        if (movementBlockers != null && !movementBlockers.Contains(blocker))
            movementBlockers.Add(blocker);
    }

    public void ActivateMovementAug()
    {
        
    }

    // Use this for initialization
    void Start()
    {
        // The Animators are collected once. animatorFX writes to each of them every physics step,
        // so Animators added later as children are not driven.
        attachedAnimator = GetComponentsInChildren<Animator>();
        playerShoot = GetComponent<PlayerShootScript>();
        jumpBind = KeybindManager.instance.loadNamedBind("Jump");
        sprintBind = KeybindManager.instance.loadNamedBind("Sprint");
        crouchBind = KeybindManager.instance.loadNamedBind("Crouch");
        verticalBind = KeybindManager.instance.loadNamedAxis("Vertical");
        horizontalBind = KeybindManager.instance.loadNamedAxis("Horizontal");
        // The yaw of this camera defines forward both for input in Update and for the animator
        // direction.
        cameraTransform = Camera.main.transform;
        onStart();
    }

    public void onStart()
    {
        // With usePlayerStart the teleport is deferred 0.02 s by Invoke, so the PlayerStart is
        // looked up after this call returns. Otherwise a saved position, if there is one, is
        // applied at once.
        if (!usePlayerStart)
        {
            delayedsetpos();
        }
        else
        {
            Invoke("delayedPlayerStart", 0.02f);
        }

        started = true;
        
        // The offset between the upper body and the weapon slot pivot is measured once, at start.
        FPSDiff = upperBody.transform.localPosition - WeaponSlotPivot.localPosition;

    }

    public void TeleportPlayer(Vector3 position, bool ignoreFallDamage = false)
    {
        // ccOn restores the controller's earlier enabled state afterwards, so a controller that
        // was off stays off.
        bool ccOn = attachedCC.enabled;
        attachedCC.enabled = false; //an enabled controller would move back from where it last was
        transform.position = position;
        attachedCC.enabled = ccOn;
        // Clears vSpeed, so a fall already under way before the teleport does not carry over to
        // the new spot.
        ResetMomentum();
        // The flag stays set until the next grounded frame in Update clears it. So it covers
        // exactly one landing, the first after the teleport.
        ignoreLandingDamage = ignoreFallDamage;
        startfallYPosition = position.y;
        verticalDistanceTraveled = 0;
    }

    IEnumerator movementBackRealtime()
    {
        // Realtime wait, so the delay passes even while Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0.2f);
        skipBecauseOfLoad = false;
    }

    void delayedPlayerStart()
    {
        // With no PlayerStart in the scene the target is the world origin, and the log then
        // reports it as null.
        var start = FindObjectOfType<PlayerStart>() ? FindObjectOfType<PlayerStart>().transform.position : new Vector3();
        Debug.Log("Start is; " + (start == new Vector3() ? "Null." : "Somewhere.") + "for I am; " + transform.root.name);

        TeleportPlayer(start);
    }

    public void startConversation(Transform lookat)
    {
        // While set, Update turns the player toward lookat every frame and reads lookat.position,
        // so lookat must not be null until endConversation.
        inConvertation = true;
        lookPosition = lookat;
    }

    public void endConversation()
    {
        inConvertation = false;
        lookPosition = null;
    }

    // Update is called once per frame
    void Update()
    {
        // Grounding is tested first because canJump, the landing and the gravity step below all
        // depend on it in this frame.
        IsOnGround = CheckGround();
        // The ceiling is only tested while rising, since vSpeed.y must be above 0.
        touchingCeiling = vSpeed.y > 0 && TouchingCeiling();
        // In toggle mode the value XORs with pressed, so it flips only on the press frame. For
        // example, false with pressed true becomes true and stays true on later frames while
        // pressed is false. In hold mode it follows held.
        IsSprinting = sprintToggle ? IsSprinting != sprintBind.pressed : sprintBind.held;
        bool crouch = crouchToggle ? isCrouched != crouchBind.pressed : crouchBind.held;
        // Height is saved only when entering a crouch, and crouchHeight is half of it. Leaving the
        // crouch restores the saved height. The center is set to half the height, so the capsule's
        // bottom stays at the transform. For example, 4.8 becomes 2.4 with a center y of 1.2.
        if (crouch != isCrouched)
        {
            if (crouch)
            {
                height = attachedCC.height;
                crouchHeight = height / 2;
            }
            attachedCC.height = crouch ? crouchHeight : height;
            attachedCC.center = Vector3.up * attachedCC.height / 2;
            isCrouched = crouch;
        }
        // No jumping while crouched.
        canJump = IsOnGround && !isCrouched;

        if (IsOnGround && vSpeed.y <= 0)
        {
            // The landing speed is kept before vSpeed.y is clamped to -1. The small downward speed
            // keeps the controller pressed onto the ground on later frames.
            savedVerticalVelocity = vSpeed.y;
            vSpeed.y = -1f;
            IsJumping = false;
            airTime = 0;
            // IsInAir is only true if the last frame was airborne, so landing damage is checked
            // once per landing.
            if (IsInAir)
            {
                IsInAir = false;
                playerCollision(savedVerticalVelocity, Vector3.up, transform.position, standingOn);
            }
            ignoreLandingDamage = false;
        }
        else
        {
            // Gravity also keeps adding up while movement is blocked, so an airborne player
            // resumes with the speed gathered so far.
            vSpeed.y += Physics.gravity.y * Time.deltaTime;
            IsInAir = true;
            airTime += Time.deltaTime;
        }
        if (canJump && jumpBind.pressed)
        {
            // Leg damage lowers the jump through dmgJumpModifier. For example, jumpstrength 15
            // with a modifier of 0.5 gives a take-off of 7.5 m/s.
            vSpeed.y = jumpstrength * dmgJumpModifier;
            IsJumping = true;
        }
        vSpeedVal = vSpeed.y;

        //FixedUpdate moves along (y, 0, -x) of movementValues
        Vector3 wish = Quaternion.Euler(0, cameraTransform.eulerAngles.y, 0) * new Vector3(horizontalBind.value, 0, verticalBind.value);
        // Example: forward input (0,0,1) with a camera yaw of 90° gives wish (1,0,0), then
        // movementValues (0,1,0), and FixedUpdate maps that back to the world direction (1,0,0).
        movementValues = new Vector3(-wish.z, wish.x, 0);

        if (inConvertation)
        {
            // y is zeroed so the player only yaws. The Slerp covers 20% of the remaining turn per
            // frame.
            Vector3 look = lookPosition.position - transform.position;
            look.y = 0;
            rot = Quaternion.LookRotation(look);
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, 0.2f);
        }

        UpdateAnimator(Time.deltaTime);
    }

    private void FixedUpdate()
    {
        //player speed
        float shootingSpeedModifier = playerShoot.reloading ? 0.8f : 1f;
        // Each modifier is 0.8 or 1. For example, characterSpeed 10 while reloading gives 8, and 8
        // × 0.545454 × 0.02 s moves about 0.087 m per physics step.
        float healthModifier = FPSLow ? 0.8f : 1f;

        float EffectiveSpeed = ((!IsSprinting) ? characterSpeed : sprintSpeed) * shootingSpeedModifier * healthModifier;

        if (canMove && movementBlockers.Count == 0)
        {
            // While the head touches the ceiling, both the input and the upward speed drop to 20%
            // on every step.
            if (touchingCeiling)
            {
                Debug.Log("ceiling hit!");
                movementValues *= 0.2f;
                vSpeed.y *= 0.2f;
            }
            movenentDirection = new Vector3(movementValues.y, 0, -movementValues.x);
            // The displacement for one step: the horizontal part from direction × speed × factor ×
            // dt, plus the vertical speed that Update integrated, times the same dt.
            normalizedDirection = (movenentDirection * EffectiveSpeed * 0.545454f * Time.fixedDeltaTime) + new Vector3(0, vSpeed.y*Time.fixedDeltaTime, 0) ;
            
            
            
                attachedCC.Move(normalizedDirection);
        }
        else
        {
            // Moving by zero still lets the controller refresh its collision state while the
            // player stands blocked.
            attachedCC.Move(new Vector3());
        }

        animatorFX(movementValues);

        // Read after Move, so it holds the velocity that actually resulted from this step.
        CCvelocity = new Vector2(attachedCC.velocity.x, attachedCC.velocity.z);
    }

    private Vector3 detectLedge()
    {
        return new Vector3();
    }

    private bool TouchingCeiling()
    {
        // Cast from the capsule center, reaching 0.1 past the top of the capsule. Layers in
        // ignoreLayer and trigger colliders are skipped.
        return Physics.Raycast(transform.position + attachedCC.center, Vector3.up, attachedCC.height / 2 + 0.1f, ~ignoreLayer, QueryTriggerInteraction.Ignore);
    }

    bool CheckGround()
    {
        // This point is the capsule's bottom. With center.y at height/2, as the crouch code sets
        // it, it equals the transform position.
        var Ccenter = transform.position + Vector3.up * (attachedCC.center.y -(attachedCC.height/2));
        // The sphere is narrower than the capsule, for example 0.85 × 0.6 = 0.51, so walls beside
        // the player don't count as ground.
        var Rad = attachedCC.radius * 0.6f;

        if (Physics.CheckSphere(Ccenter, Rad, ~ignoreLayer, QueryTriggerInteraction.Ignore))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void deserializePos(Vector3 pp, float verticalVelocity)
    {
        serializedPlayerPosition = pp;

        // A zero vector means no saved position, so a save taken exactly at the origin is never
        // restored.
        if (serializedPlayerPosition != new Vector3(0, 0, 0))
        {
            Invoke("delayedsetpos", 0.02f);
        }
    }

    //delayed set for controller position
    void delayedsetpos()
    {
        if (serializedPlayerPosition != new Vector3(0, 0, 0))
        {
            TeleportPlayer(serializedPlayerPosition);
        }
    }

    public void UpdateAnimator(float delta)
    {
        // Removes the camera yaw from the velocity. Lerp weight min(1, delta × 10) is about 0.17
        // per frame at 60 fps.
        Vector3 local = Quaternion.Inverse(Quaternion.Euler(0, cameraTransform.eulerAngles.y, 0)) * attachedCC.velocity;
        AnimatorDirection = Vector2.Lerp(AnimatorDirection, new Vector2(local.x, local.z), Mathf.Min(1, delta * 10));
        AnimatorDirectionNormalized = AnimatorDirection.normalized;
        animatorMagnitude = AnimatorDirection.magnitude;
    }

    //This function updates values on the Animators
    void animatorFX(Vector3 mvts)
    {
        for (int i = 0; i < attachedAnimator.Length; i++)
        {
            // This gives 1 when standing, 0.5 at magnitude 4, and 0 at magnitude 8 or more.
            attachedAnimator[i].SetFloat("CharacterSpeed", 1-(Mathf.Min(8, Mathf.Abs(animatorMagnitude)) / 8));
            attachedAnimator[i].SetFloat("YawSpeed", Mathf.Lerp(attachedAnimator[i].GetFloat("YawSpeed"),CCvelocity.y,0.1f));
            attachedAnimator[i].SetBool("isCrouched", isCrouched);
            attachedAnimator[i].SetFloat("StrafeSpeed", AnimatorDirection.x);
            attachedAnimator[i].SetBool("isGrounded", IsOnGround);
            // Follows whether the object at that exact hierarchy path is active, looked up by path
            // on every step for each animator.
            attachedAnimator[i].SetBool("isAddicted", GameObject.Find("playerObjs/Marie_Default/Assorted/pastel/adapter").activeInHierarchy);
            // The animator's isSwinging parameter is driven by LedgeGrab.
            attachedAnimator[i].SetBool("isSwinging", LedgeGrab);
            attachedAnimator[i].SetFloat("surfaceSpeed", 20f);
            attachedAnimator[i].SetFloat("airSpeed", vSpeed.y);
        }
    }

    private void VerticalCollision(RaycastHit hit)
    {
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Only surfaces with normal.y above 0.5, slopes under about 60°, count as standing ground.
        // Steeper walls leave standingOn unchanged.
        if (hit.normal.y > 0.5f)
            standingOn = hit.collider;
    }

    //landing: falls faster than a jump's take-off hurt the legs
    void playerCollision(float velocity, Vector3 normal, Vector3 point, Collider collider)
    {
        // The damage is the fall speed beyond jumpstrength. For example, landing at -22 m/s with
        // jumpstrength 15 gives 7 per leg, and a landing at -15 or slower gives 0.
        possibleDamage = CanTakeFallDamage() && !ignoreLandingDamage ? Mathf.Max(0, -velocity - jumpstrength) : 0;
        // The damage is cast to int, so anything below 1 is skipped rather than dealt as 0.
        if (possibleDamage >= 1)
        {
            PlayerHealth ph = GetComponent<PlayerHealth>(); //hitboxes are numbered arms, legs, torso: the first left and right leg boxes
            // With three hitboxes per limb this hits indices 6 and 9.
            ph.TakeDMG((int)possibleDamage, ph.leftArm.Length + ph.rightArm.Length, false);
            ph.TakeDMG((int)possibleDamage, ph.leftArm.Length + ph.rightArm.Length + ph.leftLeg.Length, false);
        }
    }

    public void ResetMomentum()
    {
        vSpeed = new Vector3();
        CCvelocity = new Vector2();
        // standingOn is cleared too, so a teleported player does not keep the collider it left.
        standingOn = null;
    }


    public void SkipOnSave()
    {
        skipBecauseOfSave = 1;
    }


    public void avatarSwitch(bool Thirdperson)
    {
    }

    public void EnableFallDamage(NoFallDamage nfd)
    {
        // Adding a blocker makes CanTakeFallDamage false until every blocker is removed again.
        fallDamageBlockers.Add(nfd);
    }

    public void DisableFallDamage(NoFallDamage nfd)
    {
        fallDamageBlockers.Remove(nfd);
    }

    public bool CanTakeFallDamage()
    {
        return fallDamageBlockers == null || fallDamageBlockers.Count <= 0;
    }
}
