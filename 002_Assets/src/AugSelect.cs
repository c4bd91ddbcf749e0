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
    public List<InventoryAug> augsActive;
    public List<InventoryAug> augsAvailable;
    private PlayerMovement playerMovement
    {
        get
        {
            return null;
        }
    }
    private HealthScript playerHealthScript
    {
        get
        {
            return null;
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
    }
    public void onStart()
    {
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

    }
    void selectAug(int augNumber)
    {

    }
    void Update()
    {

    }
    void OnAudioFilterRead(float[] data, int channels)
    {

    }


    public void activateAug(InventoryAug aug)
    {
    }
    public void deactivateAug(InventoryAug aug)
    {
    }
    public void deactivateAug(Augmentation aug)
    {

    }


    private void FixedUpdate()
    {

    }

    public void forceUIUpdate()
    {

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
    }
    public void onDefaultDrag(int assignedImplant)
    {

    }
    public void addAug(InventoryAug addedAug)
    {
    }
    void assignImages(InventoryAug aug)
    {

    }
    public void removeAug(InventoryAug aug)
    {
    }
    public void unselectAug(InventoryAug aug)
    {

    }

    public void recheckSelectedAug()
    {
    }

    public void ForceAllAugsOff()
    {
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
