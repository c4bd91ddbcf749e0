/*
 * Manages augmentations: which are available, which are active, and the energy they drain. Holding
 * the aug wheel key opens a radial menu where accumulated mouse movement picks an aug by angle,
 * and releasing the key toggles that aug. Each AugAssignment slot toggles its own aug on a key
 * press. Activating and deactivating both invoke the aug's eventTriggerred, so that event works as
 * a toggle. FixedUpdate drains energy for each active aug and switches every aug off when energy
 * reaches zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SphereCollider = UnityEngine.SphereCollider;
using UnityEngine;
using UnityEngine.Rendering.HighDefinition;
using UnityEngine.UI;
using UnityEngine.Events;

public class AugSelect : MonoBehaviour
{

    #region Display Logic

    public int augAssignCount;
    public MeshRenderer[] eyes;
    private Dictionary<MeshRenderer, Color> assignedColors;
    public float EnergyAmount;
    public float MaxEnergyAmount;
    public Text AugSelected;
    public Image energyDisplay;
    public GameObject augImage;
    public RectTransform selectionDisplay;
    public RectTransform SinWavePoint;
    private RectTransform[] SinWavePoints;
    private float PrevEnergy;
    public AudioSource augAudio;
    #endregion
    private RectTransform rect;
    private float sizeTimer;
    [System.Serializable]
    public struct Augmentation
    {
        public string augName;
        public string augDescription;
        public string consiseDescription;
        public Sprite[] spriteSheet;
        public Image img;
        public UnityEvent eventTriggerred;
        public float energyDrain;
        public GameObject assignedImage;
        public RectTransform imageRect;
        public bool available;
        public int augNo;
        public AudioClip augStart;
        public AudioClip augEnd;
    }
    /// <summary>
    /// Templates that addAug copies into items by their baseAug index.
    /// </summary>
    public Augmentation[] Augs;
    public GameObject Line;
    public GameObject Icon;
    public RectTransform AugBgRect;
    UnityEngine.UI.Image AugBg;
    private List<GameObject> augObjects;
    private InventoryAug currentAug;
    private int augselected;
    private bool remake;
    public float angle;
    private float augbgSize;
    private Vector2 cursorDirection;
    Vector2 storedDir;
    public float mouseangle;
    private bool menuOn;
    private CameraPivot camPivot;
    private bool cancel;
    /// <summary>
    /// Each entry is also in augsAvailable: activateAug refuses any aug that is not, and removeAug
    /// deactivates an aug first.
    /// </summary>
    public List<InventoryAug> augsActive;
    public List<InventoryAug> augsAvailable;
    private PlayerMovement playerMovement
    {
        get
        {
            return PlayerMovement.INSTANCE;
        }
    }
    private HealthScript playerHealthScript
    {
        get
        {
            return PlayerController.instance.GetComponent<HealthScript>();
        }
    }

    private float sinRatio;

    private bool takingInput;

    public RectTransform Selector;
    private bool started = false;
    float keepRot;
    private float AugDistance;
    [HideInInspector]
    public Keybind[] augSlotBinds;
    private Keybind augHotwheelBind;
    private Keybind fire2Bind;
    public float MovementDrainModifier;
    public float[] strengthDrainModifiers;
    public float possiblesize;
    public float HPDrainModifier;
    AudioSource AS;
    //variables for passive Aug Sound Wave Generation
    int timeIndex;
    float phase;
    public float sampleRate;
    public float waveLengthInSeconds;
    private float frequency;
    float waveXpos;

    float blinkTimer;


    #region Aug Functions
    int spriteNo;
    public Rect slotOrbit;
    void Start()
    {
        if (!started)
            onStart();
    }
    public void onStart()
    {
        camPivot = FindObjectOfType<CameraPivot>();
        augHotwheelBind = KeybindManager.instance.loadNamedBind("Aug Wheel");
        // One bind per slot, loaded by name with numbers counting from 1, so slot 0 uses "Aug Slot
        // 1".
        augSlotBinds = new Keybind[augAssigns.Length];
        for (int i = 0; i < augSlotBinds.Length; i++)
        {
            augSlotBinds[i] = KeybindManager.instance.loadNamedBind("Aug Slot " + (i + 1));
            // The slot is started here so its references exist before assignNumber reads
            // augSlotBinds. Its started flag then stops its own Start from repeating the setup.
            augAssigns[i].onStart();
            augAssigns[i].assignNumber(i);
        }
        augImage.SetActive(false);
        forceUIUpdate();
        started = true;
    }

    public GameObject augAssignImage(Augmentation aug)
    {
        return null;
    }
    public void infiniteEnergy()
    {
    }

    public void showAugs()
    {
        menuOn = true;
        // Resetting to zero makes each opening start on aug 0, because Atan2(0, 0) gives an angle
        // of 0.
        cursorDirection = Vector2.zero;
        augImage.SetActive(true);
        // Camera control is suspended while the menu is open, so the mouse steers the selection
        // instead.
        camPivot.basecontroll = false;
    }
    void selectAug(int augNumber)
    {
        augselected = augNumber;
        currentAug = augsAvailable[augNumber];
        AugSelected.text = currentAug.aug.augName;
    }
    void Update()
    {
        if (Input.GetKey(augHotwheelBind.Key) && augsAvailable.Count > 0)
        {
            if (!menuOn) showAugs();
            cursorDirection += new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
            // Atan2(x, y) measures the angle clockwise from up. Repeat maps it into 0–360.
            mouseangle = Mathf.Repeat(Mathf.Atan2(cursorDirection.x, cursorDirection.y) * Mathf.Rad2Deg, 360f);
            // The circle is split into equal sectors, one per available aug. With 4 augs, 100°
            // gives 100/360 × 4 = 1.11, so aug 1 is picked.
            selectAug((int)(mouseangle / 360f * augsAvailable.Count));
        }
        else if (menuOn)
        {
            // Releasing the key closes the menu and toggles the aug picked last.
            menuOn = false;
            augImage.SetActive(false);
            camPivot.basecontroll = true;
            if (augsActive.Contains(currentAug)) deactivateAug(currentAug);
            else activateAug(currentAug);
        }
        for (int i = 0; i < augSlotBinds.Length; i++)
        {
            InventoryAug slotAug = augAssigns[i].assignedAug;
            // GetKeyDown toggles once per press. An empty slot is ignored.
            if (Input.GetKeyDown(augSlotBinds[i].Key) && slotAug)
            {
                if (augsActive.Contains(slotAug)) deactivateAug(slotAug);
                else activateAug(slotAug);
            }
        }
    }
    void OnAudioFilterRead(float[] data, int channels)
    {

    }


    public void activateAug(InventoryAug aug)
    {
        // Refuses when energy is spent, when the aug is already active or when it is not
        // available.
        if (EnergyAmount <= 0 || augsActive.Contains(aug) || !augsAvailable.Contains(aug))
            return;
        augsActive.Add(aug);
        augActivated = aug.aug;
        // The same event fires on deactivation, so the handler has to flip state itself.
        aug.aug.eventTriggerred.Invoke();
    }
    public void deactivateAug(InventoryAug aug)
    {
        // Remove returns false when the aug was not active, so the event fires only on a real
        // change.
        if (augsActive.Remove(aug))
            aug.aug.eventTriggerred.Invoke();
    }
    public void deactivateAug(Augmentation aug)
    {
        // Iterates over a copy because deactivateAug removes from augsActive. Every active item
        // sharing the template's augNo is turned off.
        foreach (InventoryAug active in augsActive.ToArray())
            if (active.aug.augNo == aug.augNo)
                deactivateAug(active);
    }


    private void FixedUpdate()
    {
        foreach (InventoryAug active in augsActive)
            ChangeEnergyAmount(-active.aug.energyDrain * Time.fixedDeltaTime);
        if (EnergyAmount <= 0)
            ForceAllAugsOff();
    }

    public void forceUIUpdate()
    {
        // The fill shows energy as a fraction of the maximum: 50 of 100 fills half the bar.
        energyDisplay.fillAmount = EnergyAmount / MaxEnergyAmount;
    }

    public void eyesOff()
    {

    }

    #endregion

    #region save/load
    public void EyesOn()
    {

    }

    public bool[] serializeAugs()
    {
        return null;
    }
    public void deserializeAug(int i, bool toggle)
    {

    }
    #endregion

    // Code to toggle on and off input detection and execution of Augment Menu Function
    public void disableAugInput()
    {

    }
    public void enableAugInput()
    {
    }

    #region Aug Aliases
    private FootStep footStep;
    public void ChangeEnergyAmount(float amount)
    {
        // The clamp keeps energy in [0, MaxEnergyAmount] whatever is added or spent, and every
        // change refreshes the bar.
        EnergyAmount = Mathf.Clamp(EnergyAmount + amount, 0, MaxEnergyAmount);
        forceUIUpdate();
    }
    public void onDefaultDrag(int assignedImplant)
    {

    }
    public void addAug(InventoryAug addedAug)
    {
        // Copies the template struct from Augs on every call, even for an item already in the
        // list. Duplicates are not added twice.
        addedAug.aug = Augs[addedAug.baseAug];
        if (!augsAvailable.Contains(addedAug))
            augsAvailable.Add(addedAug);
    }
    void assignImages(InventoryAug aug)
    {

    }
    public void removeAug(InventoryAug aug)
    {
        // Deactivating first keeps augsActive a subset of augsAvailable.
        deactivateAug(aug);
        augsAvailable.Remove(aug);
    }
    public void unselectAug(InventoryAug aug)
    {

    }

    public void recheckSelectedAug()
    {
    }

    public void ForceAllAugsOff()
    {
        // Uses a copy because deactivateAug removes from the list being walked.
        foreach (InventoryAug active in augsActive.ToArray())
            deactivateAug(active);
    }
    public void ThermopticCamoAlias()
    {

    }
    #endregion
    public void EnhancedMobilityAlias()
    {
    }
    public void BallisticReinforcementAlias()
    {
    }

    public void SilentStepAlias()
    {
    }

    public void ForceUpdateBarAndClearNoise()
    {
    }

    public void LoadInNewPlayer(bool fromDeath = false)
    {
    }

    public void EnvironmentalProtectionAlias()
    {
    }
    private InventoryAug[] DefaultAugs;
    public int MarieVersion;
    public SpriteRenderer[] defaultAugIcons;
    public AugAssignment[] augAssigns;
    public GameObject[] DefaultAugList;
    public void defaultAugHover(int hoveredaug)
    {

    }
    int hoveredOverDefaultAug;
    public void defaultAugExit()
    {

    }
    public InventoryAug coyote;
    public Transform augAssign;
    public float assignAngle;
    public Augmentation augActivated;
    private Thermoptic thermoptic;
}
