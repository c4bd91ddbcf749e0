using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using System;

[ExecuteAlways]
public class SaveHandler : AbstractSaveHandler
{

	private Scene invSceneInstance;
	private Inventory3D inv;
	private PlayerShootScript shootScript;
	private DEAD dEAD;
    private InventoryAndPlayerInfoAdapter adapterInst;
    private CameraPivot cameraPivot;
    private AugSelect augSelect;
    private playerSkins playerskins;
    private countdown playerBuffs;
    private AIController aiCon;
    private FlagsForSaveFiles flagger;
    private Keybind saveBind;
    private Keybind loadBind;
    private Keybind clearLockBind;

    private List<Action>[] methodsToCallAfterLoad;
    private List<Action>[] inventoryMethodsToCallAfterLoad;
    private const int MAXPRIORITY = 10;

    [NonSerialized]
    private bool hasUpdateChecked;
    [NonSerialized]
    public Dictionary<int, SaveSystemComponent> currentSaveSystemComponents;
    private Text savemessage;
    private float savetimer;
    private Color currentMessageColor;

    public bool onMainMenuScene;

    public SaveRoomUI saveRoomIcon;

    public int debugnumber;
    public bool blockSavesOnThisScene;

    public bool useSaveRooms;
    private HashSet<SaveRoom> activeSaverooms;

	[HideInInspector]
	public int debugID = 0;
	private bool queuedSaveInput;
	private bool queuedLoadInput;
	private int queuedTickDown;
	private string queuedSaveName;
    public int[] holsteredIDs;
    public static HashSet<int> basesceneRemovedItemIDs;
    public List<GameObject> gameObjectsToToggleOnAndOff;
    public List<Action> postSaveLoadEvent = new List<Action>();
    public bool currentlyLoadingGame => SaveSystem.isLoading;

    private int loadcount;
    private int debcount;

    public WeaponPickup weapickup => null;
    Transform playerTr => null;
    PlayerMovement playerMovement => null;
    HealthScript healthScript => null;
    PlayerHealth playerHealth => null;

    protected override string DebugCallsign => null;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

    bool RequestSave(){
    return false;
    }

    void ProcessRequestedSave(){}

    public bool SaveDelayersActive(){
    return false;
    }

    public void ClearRequestedSave() {}

	void delayedStart(){
    }
    void DebugFunction(){
    }

    void AutosaveOnLevelStart()
    {
    }


    //to be called from SaveSystemComponents when another is added to them
    public bool CheckInSaveComponent (SaveSystemComponent sc){
        return false;
    }

    public void SaveProcedure( bool exitingScene, string saveName ){}
    public void LoadProcedure( bool enteringScene, string saveName, bool fromDEAD = false ){}
    public void LoadProcedureFromDeath()
    {
    }

//taking in inventory adapters

    void FindAdapters(bool aboutToSave, bool aboutToLoad)
	{
	}

    void CleanupAdapters(bool afterSave)
    {

    }

    Scene MakeInvScene()
    {
        return default(Scene);
    }

    void MoveStuffToInvScene(Scene invScene, InventorySaveHandler ish)
    {
    }
    void MoveStuffBackFromInvScene(Scene invScene, InventorySaveHandler ish, bool saving)
    {
    }

    void WipeInv()
    {
    }

//------------------------------------------------------------------------------------------------------------------------------
// SERIALIZATION
//------------------------------------------------------------------------------------------------------------------------------




    public override void Serialize(string fp){
    }


//------------------------------------------------------------------------------------------------------------------------------
// DESERIALIZATION
//------------------------------------------------------------------------------------------------------------------------------


	public override void Deserialize(string fp){
	}

    string SerializeMetaInfo(){
        return null;
    }

    protected override void DeserializeMetaInfo(string str){
    }

    public override bool InstantiateFromID(int pid, int iid, out SaveSystemComponent sc){
        sc = null;
        return false;
    }

//------------------------------------------------------------------------------------------------------------------------------
// ADAPTERS
//------------------------------------------------------------------------------------------------------------------------------

    GameObject setUpInvAdapterForSave()
    {
        return null;
    }

    void loadFromInvAdapter()
    {
    }


    GameObject MakeInvAdapter(bool saving){
        return null;
    }

    void locatePlayerScripts()
    {
    }

    void getPlayerBuffs()
    {
    }

    void SetUpAIController()
    {
    }

    public void AddMethodToCallAfterLoad(int priority, Action meth, Action methodThatProceedsIfFailed = null)
    {
    }

    void HandleMethodsToCallAfterLoad()
    {
    }

    public void AddInventoryMethodToCallAfterLoad(int priority, Action meth, Action methodThatProceedsIfFailed = null)
    {
    }

    void HandleInventoryMethodsToCallAfterLoad()
    {
    }

    public void InventoryReadoutDebug(bool forceinv = false)
    {
        

    }

    void ForceFixesOnLoadingNewScene()
    {
    }


    string GetBasescenePersistPath()
    {
        return null;
    }


    public void SaveBasesceneOnly()
    {
    }

    public void LoadBasesceneOnly()
    {
    }

    public static void ClearBasescenePersist()
    {
    }

    public void EnableSaveRoom(SaveRoom sroom){}
    public void DisableSaveRoom (SaveRoom sroom){}
    public bool IsClearWithSaveRooms(){
        return false;
    }


    public void SetSaveMessage(string message, Color color, float time)
    {
    }

    void UpdateSaveMessage()
    {
    }

    void GetHolsteredItems()
    {
    }
    void SetHolsteredItems()
    {
    }

    void JiggleTheHandle()
    {
    }

    public static string GetSceneDisplayName ( string sceneName )
    { return null; }

    private void OnDisable()
    {
    }
}
