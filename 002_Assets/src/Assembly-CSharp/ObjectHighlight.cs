/*
 * Handles what the player looks at and physically grabs. Each frame Update casts a 3-unit ray from
 * the main camera, frames the hit collider with a screen-space selection box and shows its
 * interaction text. The Interact bind either calls that object's Interaction or starts dragging
 * its rigidbody. While dragging, the body's velocity pulls it toward a point in front of the
 * camera, scaled down by calculateForceNeeded, and Fire1 throws it if its mass is within
 * WeightLimit. Possess and LoadInNewPlayer move the player into a selected NPC's body, and
 * PrimeTheItemDropPoint picks where dropped items land.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VIDE_Data;


public class ObjectHighlight : MonoBehaviour
{
    //Surface highlight sphere
    public GameObject SurfSphere;

    //necessary elements to get player look rays
    public Ray pointAtRay;
    public Ray fromPlayerRay;

    //Item drop location (for menus)
    public Vector3 itemDropPoint;

    //PlayerCameraTransform
    Transform cam;
    Camera camera;

    string cachedPickupText;

    //to keep the raycast highlight from grabbing the UI box
    public LayerMask highlightLayers;
    public LayerMask droneHighlightLayers;
    LayerMask layersused;

    RaycastHit hit;

    public RaycastHit fromPlayerHit;

    public Quaternion playerHitRotation;

    public Transform objectSelected;
    public Collider objectDragged;

    LayerMask playermask;

    //Collections for EXTENSION CUBE
    public List<Collider> colliders;       // -colliders detected by extension cube raycasts
    Bounds boundingBox;                         //-determine bounding box in which to convert into screenspace

    //--rect transform for UI on-screen bounds
    public RectTransform selectionBox;
    Vector3 BoundsMinimum;
    Vector3 BoundsMaximum;
    /// <summary>
    /// drawSelectionBox overwrites all six entries on each call, so only the array's length of six
    /// matters.
    /// </summary>
    Vector3[] BoundsTemplate = new Vector3[]
                     {
                             new Vector3(1f, 0f, 0f),
                             new Vector3(0f, 1f, 0f),
                             new Vector3(0f, 0f, 1f),
                             //-
                             new Vector3(0f, 0f, 1f),
                             new Vector3(0f, 1f, 0f),
                             new Vector3(1f, 0f, 0f),
                     };

    Rect onScreenRect;
    //--text element for object name (debug)
    public Text selectionDescription;

    //Physics-based interaction joint
    public Joint physicsInteraction;
    private GameObject InteractionPrefab;
    public GameObject strongInteractionPrefab;
    public GameObject physicsInteractionPrefab;

    shotEffectBatch effectBatch;

    List<GameObject> physics;
    List<GameObject> physicsToDestroy;
    IKControl IK;

    public AudioSource audioSource;

    public bool isDragging = false;
    bool isDraggingBody = false;

    public Rigidbody attached;

    public Text pickupDisplay;
    public float holdTimer;
    Vector3 grabPosition;
    float physDistance;
    public Transform pivot;
    CameraPivot camPivot;
    Vector3 DragItemVector;
    bool heldKinematic;
    public bool canThrow;
    PlayerShootScript shootScript;
    bool setShootBool;
    bool doorHeld;
    doorScript door;
    public bool canHighlight;
    /// <summary>
    /// Any entry in this list suppresses highlighting; Update only raycasts while it is empty.
    /// </summary>
    List<GameObject> highlightBlockers;
    Inventory3D inv;
    float pushTimer;
    bool strengthAug;
    Keybind interactBind;
    Keybind interactInstant;
    Keybind rotateRightBind;
    Keybind rotateLeftBind;
    Keybind fire1Bind;
    Keybind fire2Bind;
    Keybind flipBind;
    AugSelect augs;
    /// <summary>
    /// Heaviest rigidbody mass that can be thrown; heavier bodies can still be dragged.
    /// </summary>
    public int WeightLimit;
    frob Frob;
    public container containerHighlight;
    SelectionBox selectionScript;
    HitBox hBox;
    HitBoxes draggedHitBoxes;
    public bool stickyDrag;
    bool interacting;
    HealthScript hlsc;
    float throwwait;
    float prevbreakForce;
    float prevbreakTorqe;
    float interactCooldown;
    bool started;

    /// <summary>
    /// onStart may also be called by other code before Start; the started flag keeps it from
    /// running twice.
    /// </summary>
    private void Start()
    {
        if (!started)
            onStart();
    }

    PlayerMovement playerMove { get {
            return PlayerController.instance.move;
        } }
    CharacterController playerCC { get {
            return PlayerController.instance.CC;
        } }
    Transform player { get {
            return PlayerController.instance.transform;
        } }

    /// <summary>
    /// Update reads the camera, bindings and UI references filled here, so this must run before the
    /// first Update.
    /// </summary>
    public void onStart()
    {
        pickupDisplay = GameController.instance.pickupText;

        selectionBox = GameController.instance.selectionBox;

        effectBatch = FindObjectOfType<shotEffectBatch>();

        //get the player's camera stuff
        cam = Camera.main.transform;
        camera = Camera.main;

        selectionDescription = GameController.instance.selectionNameText;
        highlightBlockers = new List<GameObject>();
        //find player shooting script to determine if equipped gun
        shootScript = FindObjectOfType<PlayerShootScript>();
        selectionScript = selectionBox.GetComponent<SelectionBox>();
        interactBind = KeybindManager.instance.loadNamedBind("Interact");
        fire1Bind = KeybindManager.instance.loadNamedBind("Fire1");
        started = true;

    }

    private void Update()
    {
        //what the player looks at
        pointAtRay = new Ray(cam.position, cam.forward);
        layersused = highlightLayers;
        // Selection needs highlighting enabled, no blockers, and a non-trigger hit within 3 units
        // on the highlight layers.
        bool looking = canHighlight && highlightBlockers.Count == 0 && Physics.Raycast(pointAtRay, out hit, 3f, layersused, QueryTriggerInteraction.Ignore);
        objectSelected = looking ? hit.transform : null;
        // The box is hidden while dragging so it doesn't frame the held object.
        selectionBox.gameObject.SetActive(looking && !isDragging);
        hBox = looking ? hit.collider.GetComponent<HitBox>() : null;
        selectionScript.mainObject = hBox;
        if (looking)
        {
            Interaction interaction = hit.collider.GetComponentInParent<Interaction>();
            // The text is cached so pickupDisplay can be set in one place below, and it is cleared
            // there when nothing is hit.
            cachedPickupText = interaction ? interaction.Display() : "";
            selectionDescription.text = hit.collider.name;
            boundingBox = hit.collider.bounds;
            getOnScreenBounds();
            drawSelectionBox(boundingBox, camera);

            // Ignored while a VIDE dialogue is active or something is already held.
            if (interactBind.pressed && !isDragging && !VD.isActive)
            {
                // An Interaction on the hit collider or its parents takes priority; only objects
                // without one but with a rigidbody are dragged.
                if (interaction)
                    interaction.Interact();
                else if (hit.rigidbody)
                {
                    attached = hit.rigidbody;
                    objectDragged = hit.collider;
                    // The hit distance becomes the hold distance, so the object stays as far from
                    // the camera as when it was grabbed.
                    physDistance = hit.distance;
                    // A HitBox on the collider marks the drag as a body, which raises the force
                    // factor by 1.25 and lets calculateForceNeeded slow the player.
                    isDraggingBody = hBox != null;
                    canThrow = attached.mass <= WeightLimit;
                    isDragging = true;
                    // Shooting is blocked for the whole drag and re-allowed when it ends below.
                    shootScript.cantShoot(gameObject);
                }
            }
        }
        pickupDisplay.text = looking ? cachedPickupText : "";

        //drag in front of the camera, heavier things lag behind; fire throws
        if (isDragging)
        {
            bool thrown = canThrow && fire1Bind.pressed;
            if (attached)
            {
                DragItemVector = cam.position + cam.forward * physDistance;
                // Velocity is ten times the offset to the hold point divided by the mass factor:
                // 0.5 units off with a factor of 2 gives 0.5*10/2 = 2.5 units per second, so
                // heavier objects close the gap more slowly. Because this runs every frame, a
                // grounded body drag applies the speed change in calculateForceNeeded every frame
                // too.
                attached.velocity = (DragItemVector - attached.position) * 10f / calculateForceNeeded(attached.mass, isDraggingBody);
                if (thrown)
                    attached.AddForce(cam.forward * shootScript.ThrowStrength, ForceMode.Impulse);
            }
            // Releasing Interact, or a throw, ends the drag in the same frame, after the throw
            // impulse has been applied.
            if (interactBind.released || thrown)
            {
                isDragging = false;
                attached = null;
                objectDragged = null;
                shootScript.allowShoot(gameObject);
            }
        }
    }

    public float calculateForceNeeded(float mass, bool draggingBody)
    {
        return calculateForceNeeded(mass, draggingBody, true);
    }
    /// <summary>
    /// Returns mass, times 0.75 with the strength augment and times 1.25 for bodies: mass 4 with
    /// both gives 4*0.75*1.25 = 3.75. With drawsPower set and a grounded player, a body drag also
    /// changes player speed by minus half the current charge meter on each call.
    /// </summary>
    public float calculateForceNeeded(float mass, bool draggingBody, bool drawsPower)
    {
        float returnForce = 1;


        returnForce *= mass;
        if (strengthAug) {
            returnForce *= 0.75f;
        }
        if (draggingBody) {
            if (drawsPower) {
                if (playerCC.isGrounded) {
                    playerMove.modifySpeed(-playerMove.chargeMeter / 2);
                }
            }
            returnForce *= 1.25f;
        }

        return returnForce;
    }

        private bool holdingInteract;

    void getOnScreenBounds()
    {
        // Only the min and max corners of the world bounds are projected; drawSelectionBox derives
        // its other points from these two.
        BoundsMinimum = camera.WorldToScreenPoint(boundingBox.min);
        BoundsMaximum = camera.WorldToScreenPoint(boundingBox.max);
    }

    /// <summary>
    /// The six derived points go into BoundsTemplate, while the box's size and anchored position
    /// come from GetBoundsRect over the whole bounds.
    /// </summary>
    public void drawSelectionBox(Bounds boundBox, Camera cam)
    {
        Vector3 Xampl, Yampl, Zampl;
        Xampl = new Vector3(BoundsMaximum.x - BoundsMinimum.x, 0, 0);
        Yampl = new Vector3(0, BoundsMaximum.y - BoundsMinimum.y, 0);
        Zampl = new Vector3(0, 0, BoundsMaximum.z - BoundsMinimum.z);
        BoundsTemplate[0] = BoundsMinimum;
        BoundsTemplate[1] = BoundsMinimum + Yampl;
        BoundsTemplate[2] = BoundsMinimum + Xampl;
        BoundsTemplate[3] = BoundsMinimum + Zampl;
        BoundsTemplate[4] = BoundsMaximum - Zampl;
        BoundsTemplate[5] = BoundsMaximum - Xampl;

        foreach (Vector3 t in BoundsTemplate)
        {
            onScreenRect = GetBoundsRect(boundBox, cam);
            selectionBox.sizeDelta = new Vector2(onScreenRect.width, onScreenRect.height);
            selectionBox.anchoredPosition = new Vector2(onScreenRect.position.x, onScreenRect.position.y);
        }
    }

    //get the little blue box in the center of the screen, for checking if object on screen
    //returns Rect
    public Rect GetBoundsRect(Bounds boundBox, Camera cam)
    {
        return VectorExtensions.cameraOnScreenRectangle(boundBox, camera);
    }

    /// <summary>
    /// Clones the selected NPC's owner as a double under the same parent: it is flagged for
    /// destruction, pinned at the owner's position with forced animation, and its hitbox is put on
    /// layer 13. The original is then freed from forced animation and its hitbox made sticky.
    /// Calling calculateForceNeeded here also applies its grounded speed change. Finally the camera
    /// switches to the angled view and the player is hidden.
    /// </summary>
    public void Possess()
    {
        if (IK.possessedPrefab != null)
            DestroyImmediate(IK.possessedPrefab);
        IK = selectionScript.mainObject.Owner.GetComponent<IKControl>();
        IK.possessedPrefab = Instantiate(selectionScript.mainObject.Owner.gameObject, selectionScript.mainObject.Owner.transform.parent);
        IK.possessedPrefab.GetComponent<HealthScript>().doDestroy = true;
        IK.possessedPrefab.GetComponent<EnemyController>().setStaticPos(selectionScript.mainObject.Owner.transform.position);
        IK.possessedPrefab.GetComponent<EnemyController>().setForceAnim(true);
        IK.possessedPrefab.GetComponentInChildren<HitBox>().gameObject.layer = 13;
        IK.GetComponent<EnemyController>().setForceAnim(false);
        IK.GetComponent<HitBox>().sticky = true;


        GameObject grabber = new GameObject();
        grabber.transform.position = selectionScript.mainObject.Owner.transform.position + (Vector3.up * 2f);
        grabber.transform.SetParent(selectionScript.mainObject.Owner.transform);
        float forceNeeded = calculateForceNeeded(selectionScript.mainObject.Owner.mass, true);

        if (selectionScript.mainObject.Owner.bodyType == HealthScript.BodyTypes.Honey)
            forceNeeded = 0.25f;

        playerMove.unPossessed = false;

        GetComponent<NPCForceAnims>().controller.agent.height = 0;

        GetComponent<HealthScript>().isPossessed = true;
        CameraPivot.instance.appearance = CamAppearance.angled;
        PlayerController.instance.HideUnseenPlayer();
    }


    /// <summary>
    /// Does nothing unless the selection box currently holds a HitBox. IK is set before Possess,
    /// which reads it straight away.
    /// </summary>
    public void LoadInNewPlayer(IKControl ikc) {
        if (selectionScript.mainObject == null)
            return;
        IK = ikc;
        isDragging = true;
        Possess();
        // The hasRagdoll preference defaults to true and chooses between a ghost ragdoll move and
        // a direct jump below; the body's NPCForceAnims isgirl flag picks the female or male
        // prefab name.
        bool hasRagdoll = PlayerPreferences.main.GetBool("hasRagdoll", true);
        NPCForceAnims forceAnims = ikc.GetComponentInParent<NPCForceAnims>();
        bool isgirl = forceAnims != null && forceAnims.isgirl;
        string file = PlayerPreferences.main.getMalePrefabName();
        if (isgirl)
            file = PlayerPreferences.main.getFemalePrefabName();

        IK.gameObject.layer = 18;

        // Play transformation animation
        CameraPivot.instance.animator.SetTrigger("doTransformationAnim");

        CameraPivot.instance.finishTransform?.Invoke(IK.transform);

        if (hasRagdoll)
        {
            playerMove.spawnGhost(file, isgirl);
            playerMove.prepForTransform(IK);
        } else
        {
            playerMove.jumpToNext(IK.transform);
        }

        // The player's chest HitBox is added to the double's HitBoxes, which are then relinked.
        IK.possessedPrefab.GetComponentInChildren<HitBoxes>().addHitBox(playerMove.chest.GetComponent<HitBox>());
        IK.possessedPrefab.GetComponentInChildren<HitBoxes>().forceLink();

        // The player's CharacterController takes the capsule size of the new body, and the player
        // transform takes its parent's scale.
        CapsuleCollider playercol = ikc.transform.parent.GetComponent<CapsuleCollider>();

        playerCC.height = playercol.height;
        playerCC.center = playercol.center;
        playerCC.radius = playercol.radius;

        player.localScale = ikc.transform.parent.localScale;

        if (hasRagdoll)
        {
            // On the ragdoll path the camera leaves the transformation when the ghost arrives;
            // when the move finishes, the player is unfrozen, faded in and hidden again.
            playerMove.GhostThing.onReachedFinish += () => { CameraPivot.instance.unTrans(CameraPivot.TransStyle.Third); };
            playerMove.onFinish += () => {
                CameraPivot.instance.UntransHMMM();
                PlayerController.instance.Freeze(false);
                PlayerController.instance.fx.fadeIn();
                PlayerController.instance.HideUnseenPlayer();
            };
        }
    }

    /// <summary>
    /// Starts 0.75 units ahead of the camera and sphere-casts forward from half a unit behind that
    /// point, ignoring layers 12 and 14.
    /// </summary>
    public void PrimeTheItemDropPoint() {
        itemDropPoint = cam.position + (cam.forward * 0.75f);
        RaycastHit hit;
        int layerMask = ~(1 << 12 | 1 << 14);

        Physics.SphereCast(itemDropPoint - cam.forward * 0.5f, 0.1f, cam.forward, out hit, 5, layerMask);

        if(hit.collider)
        {
            // A surface tilted between 15 and 85 degrees from up (rounded) is used directly;
            // otherwise the point drops straight down to the first surface, or falls back to the
            // starting point if nothing is below.
            if (hit.collider != null && System.Math.Round(Vector3.Angle(hit.normal, Vector3.up), 0) > 15 && System.Math.Round(Vector3.Angle(hit.normal, Vector3.up), 0) < 85) {
                itemDropPoint = hit.point;
            }
            else {
                itemDropPoint = Physics.Raycast(itemDropPoint, -Vector3.up,
                out hit, Mathf.Infinity, layerMask) ? hit.point : cam.position + (cam.forward * 0.75f);
            }
            // Subtracts the world Y of the bottom of the player's capsule from the drop height.
            itemDropPoint.y -= player.GetComponent<CapsuleCollider>().bounds.min.y;
        }
        else
        {
            // With no sphere-cast hit, the point is half a unit in front of and half a unit above
            // the player.
            itemDropPoint = player.position + (player.forward * 0.5f) + (Vector3.up * 0.5f);
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(itemDropPoint, 0.25f);
    }
}
