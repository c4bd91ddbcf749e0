/*
 * Saves and loads the game as text `.sav` files in the persistent data path. SaveProcedure checks
 * the save blocks and builds a temporary player and inventory adapter. It then writes the active
 * scene name, followed by each saveable component's ID and serialized state, and destroys the
 * adapter. LoadProcedure reads the file back; if the saved scene is not the active one, it loads
 * that scene, and delayedStart in the new scene resumes the load using the static saveBeingLoaded
 * name. After components are restored, queued after-load callbacks run by priority, then
 * postSaveLoadEvent actions, while a fading message reports each outcome.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using System;
using System.IO;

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

    /// <summary>
    /// Holds one callback list per priority from 0 to MAXPRIORITY, which is 11 lists;
    /// HandleMethodsToCallAfterLoad drains them in index order, so lower numbers run first.
    /// </summary>
    private List<Action>[] methodsToCallAfterLoad = Enumerable.Range(0, MAXPRIORITY + 1).Select(i => new List<Action>()).ToArray();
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
    private HashSet<SaveRoom> activeSaverooms = new HashSet<SaveRoom>();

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
    /// <summary>
    /// This is true from CheckInBeforeLoad to CheckOutAfterLoad, and stays true across a scene
    /// switch caused by a load, because LoadProcedure returns before checking out.
    /// </summary>
    public bool currentlyLoadingGame => SaveSystem.isLoading;

    private int loadcount;
    private int debcount;

    /// <summary>
    /// This and the following player accessors search again on every access; nothing is cached.
    /// </summary>
    public WeaponPickup weapickup => FindObjectOfType<WeaponPickup>();
    Transform playerTr => GameplaySystem.playerTransform;
    PlayerMovement playerMovement => playerTr.GetComponent<PlayerMovement>();
    HealthScript healthScript => playerTr.GetComponentInChildren<HealthScript>();
    PlayerHealth playerHealth => playerTr.GetComponent<PlayerHealth>();
    /// <summary>
    /// Static so the name survives the scene reload started by DeserializeMetaInfo, where the new
    /// scene's handler reads it in delayedStart.
    /// </summary>
    static string saveBeingLoaded;

    protected override string DebugCallsign => "SaveHandler";

	// Use this for initialization
	void Start () {
		// Passing true includes inactive children, so the message Text is found even while hidden.
		savemessage = GetComponentInChildren<Text>(true);
		locatePlayerScripts();
		// Defers delayedStart instead of calling it within Start, so a resumed load runs after
		// this Start has returned.
		Invoke(nameof(delayedStart), 0f);
	}

	// Update is called once per frame
	void Update () {
		UpdateSaveMessage();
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
        // Only set when a load in the previous scene switched scenes. Clearing it first matters:
        // otherwise Deserialize would stop again at its transition check on the second pass.
        if (SaveSystem.transitioningScenesFromLoad)
        {
            SaveSystem.transitioningScenesFromLoad = false;
            LoadProcedure(true, saveBeingLoaded);
        }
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

    public void SaveProcedure( bool exitingScene, string saveName ){
        // Refuses when a DEAD, conversation, MiniGame, MainMenu or scene block is set, when this
        // scene blocks saves or is the main menu, or when save rooms are required and the player
        // is in none.
        if (!SaveSystem.FreeFromSaveBlocks() || blockSavesOnThisScene || onMainMenuScene || !IsClearWithSaveRooms())
        {
            SetSaveMessage("Can't save right now", Color.red, 2f);
            return;
        }
        // isSaving stays true until CheckOutAfterSave, which makes FreeFromLoadBlocks refuse loads
        // in between.
        SaveSystem.CheckInBeforeSave();
        // The adapter is created before Serialize gathers components, so its entry, under the
        // reserved player ID, is always written and the file never has zero entries.
        setUpInvAdapterForSave();
        Directory.CreateDirectory(Application.persistentDataPath);
        Serialize(Path.Combine(Application.persistentDataPath, saveName + ".sav"));
        // The adapter must go before the next save or load creates another with the same reserved
        // ID; the ID dictionary would keep only one of them.
        CleanupAdapters(true);
        SaveSystem.CheckOutAfterSave();
        SetSaveMessage("Game saved", Color.white, 2f);
    }
    public void LoadProcedure( bool enteringScene, string saveName, bool fromDEAD = false ){
        // Loads resumed on scene entry skip the block check; other loads are refused during a save
        // or load, a conversation or a MiniGame.
        if (!enteringScene && !SaveSystem.FreeFromLoadBlocks())
        {
            SetSaveMessage("Can't load right now", Color.red, 2f);
            return;
        }
        saveBeingLoaded = saveName;
        // Cleared so queued after-load wrappers only see a failure recorded during this load.
        SaveSystem.failedDeserialize = null;
        SaveSystem.CheckInBeforeLoad();
        Deserialize(Path.Combine(Application.persistentDataPath, saveName + ".sav"));
        // The saved scene is being loaded now; checkout, callbacks and events wait for the resumed
        // call from delayedStart.
        if (SaveSystem.transitioningScenesFromLoad) return;
        // After this, callbacks registered from inside the drained actions run at once instead of
        // being queued.
        SaveSystem.CheckOutAfterLoad();
        // Runs even if Deserialize failed; each queued wrapper then calls its fallback instead of
        // its main action.
        HandleMethodsToCallAfterLoad();
        // Iterates a snapshot; events added while these run are cleared by the next line without
        // being invoked.
        foreach (Action a in postSaveLoadEvent.ToList()) a();
        postSaveLoadEvent.Clear();
    }
    public void LoadProcedureFromDeath()
    {
        // OrderBy is ascending, so LastOrDefault gives the most recently written save; with none,
        // the current scene is reloaded fresh.
        string last = Directory.GetFiles(Application.persistentDataPath, "*.sav").OrderBy(File.GetLastWriteTimeUtc).LastOrDefault();
        if (last == null)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            return;
        }
        // Passes the name without extension because LoadProcedure appends `.sav` itself.
        LoadProcedure(false, Path.GetFileNameWithoutExtension(last), true);
        if (dEAD) dEAD.gameObject.SetActive(false);
    }

//taking in inventory adapters

    void FindAdapters(bool aboutToSave, bool aboutToLoad)
	{
	}

    void CleanupAdapters(bool afterSave)
    {
        // DestroyImmediate removes the adapter now, not at frame end, so a later FindObjectsOfType
        // in the same frame cannot see it.
        DestroyImmediate(adapterInst.gameObject);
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
        // Iterates a copy because removeItem changes itemsInInventory during the loop.
        foreach (ItemInfo it in inv.itemsInInventory.ToList())
        {
            inv.removeItem(it);
            Destroy(it.gameObject);
        }
    }

//------------------------------------------------------------------------------------------------------------------------------
// SERIALIZATION
//------------------------------------------------------------------------------------------------------------------------------




    public override void Serialize(string fp){
        List<string> entries = new List<string>();
        // The lookup includes inactive objects; components marked dontSave are left out.
        foreach (SaveSystemComponent sc in SaveSystem.GetDictionaryOfSaveSystemComponentsInAllScenes().Values)
            if (!sc.dontSave) entries.Add(sc.InstanceID + SaveSystem.newCompDelim + sc.Serialize());
        // Layout: scene name, metadelim, then entries joined by interSaveComponentDelim, each
        // being ID + newCompDelim + the component's own string, for example "10452" + newCompDelim
        // + data.
        File.WriteAllText(fp, SerializeMetaInfo() + SaveSystem.metadelim + string.Join(SaveSystem.interSaveComponentDelim, entries));
    }


//------------------------------------------------------------------------------------------------------------------------------
// DESERIALIZATION
//------------------------------------------------------------------------------------------------------------------------------


	public override void Deserialize(string fp){
        string[] parts = File.Exists(fp) ? File.ReadAllText(fp).Split(SaveSystem.metadelim) : new string[0];
        string[] entries = parts.Length == 2 ? parts[1].Split(SaveSystem.interSaveComponentDelim) : new string[0];
        // A file counts as corrupt unless it splits into exactly two parts and every entry starts
        // with an integer ID; nothing is applied then.
        if (parts.Length != 2 || entries.Any(e => !int.TryParse(e.Split(SaveSystem.newCompDelim)[0], out int id)))
        {
            SaveSystem.failedDeserialize = fp;
            Debug.Log("Save file missing or corrupt: " + fp);
            SetSaveMessage("Save file missing or corrupt", Color.red, 2f);
            return;
        }
        DeserializeMetaInfo(parts[0]);
        // A different scene was requested; the rest of this pass is skipped until the new scene
        // resumes it.
        if (SaveSystem.transitioningScenesFromLoad) return;
        // A fresh adapter carrying the reserved ID must exist before the lookup, so the saved
        // player entry finds a target.
        MakeInvAdapter(false);
        currentSaveSystemComponents = SaveSystem.GetDictionaryOfSaveSystemComponentsInAllScenes();
        foreach (string e in entries)
        {
            int cut = e.IndexOf(SaveSystem.newCompDelim);
            // Splits at the first delimiter to get the ID. Entries with unknown IDs are skipped
            // silently, and partial failures only log while the load continues.
            if (currentSaveSystemComponents.TryGetValue(int.Parse(e.Substring(0, cut)), out SaveSystemComponent sc) && !sc.Deserialize(e.Substring(cut + SaveSystem.newCompDelim.Length)))
                Debug.Log(DebugCallsign + ": could not fully load " + sc.name);
        }
        loadFromInvAdapter();
        CleanupAdapters(false);
        SetSaveMessage("Game loaded", Color.white, 2f);
	}

    string SerializeMetaInfo(){
        return SceneManager.GetActiveScene().name;
    }

    protected override void DeserializeMetaInfo(string str){
        if (str == SceneManager.GetActiveScene().name) return;
        SaveSystem.transitioningScenesFromLoad = true;
        // LoadScene completes on a later frame; this handler is replaced along with the scene.
        SceneManager.LoadScene(str);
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
        GameObject go = MakeInvAdapter(true);
        adapterInst.playerPosition = playerTr.position;
        adapterInst.playerHealth = playerHealth.Serialize();
        adapterInst.money = inv.Money;
        // Only item names are stored; loadFromInvAdapter rebuilds items from MasterItems templates
        // by name.
        adapterInst.items = inv.itemsInInventory.Select(it => it.itemName).ToArray();
        return go;
    }

    void loadFromInvAdapter()
    {
        playerMovement.deserializePos(adapterInst.playerPosition, 0f);
        playerHealth.Deserialize(adapterInst.playerHealth);
        inv.Money = adapterInst.money;
        // Empties the inventory, then instantiates each saved name found in MasterItems; unknown
        // names are dropped, and repeated names give repeated items.
        WipeInv();
        foreach (string itemName in adapterInst.items.Where(n => FindObjectOfType<MasterItems>().items.Any(it => it.itemName == n)))
            inv.pickupItem(Instantiate(FindObjectOfType<MasterItems>().items.First(it => it.itemName == itemName)));
    }


    GameObject MakeInvAdapter(bool saving){
        GameObject go = new GameObject("InventoryAndPlayerInfoAdapter");
        adapterInst = go.AddComponent<InventoryAndPlayerInfoAdapter>();
        SaveSystemComponent sc = go.AddComponent<SaveSystemComponent>();
        // Set after AddComponent, overwriting whatever ID registration assigned in Awake.
        sc.InstanceID = SaveSystem.INSTANCE_ID_RESERVED_FOR_PLAYER_ADAPTER;
        // Marks every field and property of the adapter for saving.
        sc.ToggleAll(typeof(InventoryAndPlayerInfoAdapter));
        return go;
    }

    void locatePlayerScripts()
    {
        inv = FindObjectOfType<Inventory3D>(true);
        dEAD = FindObjectOfType<DEAD>(true);
    }

    void getPlayerBuffs()
    {
    }

    void SetUpAIController()
    {
    }

    public void AddMethodToCallAfterLoad(int priority, Action meth, Action methodThatProceedsIfFailed = null)
    {
        // Outside a load the action runs immediately; during a load it waits and then runs only if
        // no deserialization failure was recorded, otherwise the fallback runs if one is given.
        if (!currentlyLoadingGame)
        {
            meth();
            return;
        }
        methodsToCallAfterLoad[priority].Add(() => { if (SaveSystem.failedDeserialize == null) meth(); else methodThatProceedsIfFailed?.Invoke(); });
    }

    void HandleMethodsToCallAfterLoad()
    {
        foreach (List<Action> methods in methodsToCallAfterLoad)
        {
            foreach (Action a in methods.ToList()) a();
            methods.Clear();
        }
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

    public void EnableSaveRoom(SaveRoom sroom){
        // A HashSet ensures re-entering the same room doesn't add it twice; overlapping rooms each
        // hold their own entry.
        activeSaverooms.Add(sroom);
}
    public void DisableSaveRoom (SaveRoom sroom){
        activeSaverooms.Remove(sroom);
}
    public bool IsClearWithSaveRooms(){
        // Saving is allowed when save rooms are off or at least one room currently contains the
        // player.
        return !useSaveRooms || activeSaverooms.Count > 0;
    }


    public void SetSaveMessage(string message, Color color, float time)
    {
        savemessage.text = message;
        currentMessageColor = color;
        savetimer = time;
        savemessage.color = color;
    }

    void UpdateSaveMessage()
    {
        savetimer = Mathf.Max(0f, savetimer - Time.unscaledDeltaTime);
        // Alpha is the smaller of the colour's alpha and the remaining seconds: with time 2, the
        // text stays opaque until 1 second is left, then fades to 0. Unscaled time keeps the fade
        // running while timeScale is 0.
        savemessage.color = new Color(currentMessageColor.r, currentMessageColor.g, currentMessageColor.b, Mathf.Min(currentMessageColor.a, savetimer));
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
