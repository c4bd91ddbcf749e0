using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityObject = UnityEngine.Object;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;
using System;
using TMPro;
#if UNITY_EDITOR
using UnityEditor;
using UnityEditor.SceneManagement;
#endif



public static class SaveSystem
{
    public const string idfp = "Assets\\Scripts\\SaveSystem\\prefabids";
    public const string saveHandlersListFP = "Assets\\Scripts\\SaveSystem\\Cache\\handlerpaths.txt";
    public const string saveSystemComponentListFP = "Assets\\Scripts\\SaveSystem\\Cache\\savecomponentpaths.txt";
    public const string presetsPath = "Assets\\Scripts\\SaveSystem\\Presets\\";
    public const string lastUpdateFP = "Assets\\Scripts\\SaveSystem\\Cache\\lastUpdate.txt";
    public const string DEBUGFP = "Assets\\Scripts\\SaveSystem\\Cache\\DebugDump.txt";
    public const string interfieldDelim = "█\0█";
    public const string newCompDelim = "█NEWCOM█";
    public const string newAdaptDelim = "█NEWADA█";
    public const string metadelim = "█±█\n\r";
    public const string interSaveComponentDelim = "███\n\r";
    public const string NULLSERVALUE = "NULLSER\0";
    public const string INVSCENENAME = "invscene";
    public const char internalDelim = '¬';
    public const char hierarchyDelim = 'œ';
    public const char collectionDelim = '¶';

    private static System.Random rand;

    private static DateTime lastUpdateTimestamp;

    private static int numOfSaveComponentPrefabs;

    public static Dictionary<int, SaveSystemComponent> freshSaveComponentLookup;
    public static Dictionary<int, SaveSystemComponent> inventorySceneComponentLookup;

    public const int MINVALIDINSTANCEID = 1;
	public const int MINGENERATEDINSTANCEID = 10001;
	public const int MAXNORMALINSTANCEID = int.MaxValue - 1000;
	public const int INSTANCE_ID_RESERVED_FOR_PLAYER_ADAPTER = int.MaxValue;
	public const int INSTANCE_ID_RESERVED_FOR_AI_CONTROLLER = int.MaxValue - 1;
    public const int INSTANCE_ID_RESERVED_FOR_QUEST_LOG = int.MaxValue - 2;
	private const string LEVELUNLOCKEDKEY = "levelsbeaten";

	public static Dictionary<Type, Func<object, string>> seriLookup;
    public static Dictionary<Type, Func<string, object>> deseriLookup;

    public static Dictionary<int, SaveSystemComponent> currentSaveComponentLookup;
    public static HashSet<SaveSystemComponent> ItemsInInventory;
    private static bool parsingFailed;
    public static int awaitingPrefab;

    public static BindingFlags reflectionBindingFlags;

    public static HashSet<GameObject> saveHandlers;
    public static HashSet<GameObject> saveComponentPrefabs;

    static string sessionstatekey;

    static Type typeOfComponentBeingDeserialized;

    static Dictionary<string, ReflectionBundle> ReflectionBundles;

    public static Scene currentScene;
    public static Scene invScene;
    public static bool invSceneValid;

    private static SaveHandler saveHandler;

    private static bool cachingSaveSystemComponentDictionaries;
    private static Dictionary<Scene, Dictionary<int, SaveSystemComponent>> saveSystemComponentDictionaries;

    private static HashSet<Type> doNotSerializeComponentList;

    public static bool loadingFreshScene;
    public static bool isSaving;

    public static bool isLoading;

    public static bool transitioningScenesFromLoad;

    public static bool postLoadingInputBlock;

    public static int suppressCollisions;
    public static int suppressElevators;

    public static List<int> dontDestroyAfterLoad;

    static DEAD deadBlock;
    static UIConversationPanel convoBlock;
    static MiniGame hackBlock;
    static MainMenu mainMenuBlock;
    static string sceneBlock;

    public static System.Random Rand => null;

    // for asking if saving is allowed
    public static string nullIssueList;
    public static string failedDeserialize;

    public static bool useSavedMoneyEA;
    public static int SavedMoneyEA;

    //transfer pathway

    public static bool retrieveFromTransferInventoryScene;

    public static List<ItemInfo> itemsBeingTransferred;

    private static int count;

    public static void debugfunc()
    {
    }

    //---seed init

    static void RandCheck()
    {
    }

    //Scene Utility Functions

    public static Dictionary<int, SaveSystemComponent> GetDictionaryOfSaveSystemComponentsInScene(Scene scene)
    {
        return null;
    }

    public static Dictionary<int, SaveSystemComponent> GetDictionaryOfSaveSystemComponentsInAllScenes()
    {
        return null;
    }


    //random id insurance

    public static void AssignInstanceID(Scene scene, SaveSystemComponent sc, bool alreadyCollided = false)
    {
    }

    public static bool CheckForClone(SaveSystemComponent sc)
    {
        return false;
    }

    private static int GetNextRandomIDNum()
    {
        return 0;
    }

    
    //presets of serialized toggles

    public static void ApplyAllPresets(SaveSystemComponent sc, string folderspec = "", bool addToOld = false)
    {
    }

    public static void ApplyPreset(SaveSystemComponent sc, string name, string folderspec = "")
    {
    }

    public static void SaveAllPresets(SaveSystemComponent sc, string folderspec = "")
    {
    }

    public static void SavePreset(SaveSystemComponent sc, string name, string folderspec = "")
    {
    }


    //private methods

	public static void OnStartSceneCheck(Scene handlerScene, bool isPlaying)
	{
    }

    public static void RegisterSaveComponent(SaveSystemComponent sc, bool skipcheckin = false)
    {
    }

    public static void DeregisterSaveComponent(SaveSystemComponent sc)
    {
    }

    public static bool SerializeByType(Type ty, object value, out string serializedString)
    {
        serializedString = default;
        return false;
    }

    public static bool DeserializeByType(Type ty, string str, out object deserializedobj)
    {
        deserializedobj = default;
        return false;
    }

    public static void DebuggingFunction()
    {
    }

    public static bool GetTransformHierarchy(Transform tr, out string serializedString)
    {
        serializedString = default;
        return false;
    }

    public static bool RetrieveFromTransformHierarchy(string str, Scene scene, out Transform tr)
    {
        tr = default;
        return false;
    }


//Serializer Functions

    private static string SerInt(object obj)
    {
        return default;
    }

    private static object DeserInt(string str)
    {
        return default;
    }

    private static float ParseFloatSafe(string str)
    {
        return default;
    }

    private static double ParseDoubleSafe(string str)
    {
        return default;
    }

    private static string SerFloat(object obj)
    {
        return default;
    }

    private static object DeserFloat(string str)
    {
        return default;
    }

    private static string SerDouble(object obj)
    {
        return default;
    }
    private static object DeserDouble(string str)
    {
        return default;
    }

    private static string SerBool(object obj)
    {
        return default;
    }

    private static object DeserBool(string str)
    {
        return default;
    }

    private static string SerChar(object obj)
    {
        return default;
    }

    private static object DeserChar(string str)
    {
        return default;
    }

    private static string SerVector2(object obj)
    {
        return default;
    }

    private static object DeserVector2(string str)
    {
        return default;
    }

    private static string SerVector2Int(object obj)
    {
        return default;
    }

    private static object DeserVector2Int(string str)
    {
        return default;
    }

    private static string SerVector3(object obj)
    {
        return default;
    }

    private static object DeserVector3(string str)
    {
        return default;
    }

    private static string SerVector3Int(object obj)
    {
        return default;
    }

    private static object DeserVector3Int(string str)
    {
        return default;
    }

    private static string SerVector4(object obj)
    {
        return default;
    }

    private static object DeserVector4(string str)
    {
        return default;
    }

    private static string SerQuaternion(object obj)
    {
        return default;
    }

    private static object DeserQuaternion(string str)
    {
        return default;
    }

    private static string SerColor(object obj)
    {
        return default;
    }

    private static object DeserColor(string str)
    {
        return default;
    }

    private static string SerEnum(object aa)
    {
        return default;
    }

    private static bool SerArray(Type ty, object value, out string serializedString)
    {
        serializedString = default;
        return default;
    }

    private static bool DeserArray(Type ty, string str, out object deserializedobj)
    {
        deserializedobj = default;
        return default;
    }

    private static bool SerList(Type ty, object value, out string serializedString)
    {
        serializedString = default;
        return default;
    }

    private static bool DeserList(Type ty, string str, out object deserializedobj)
    {
        deserializedobj = default;
        return default;
    }


    private static bool SerDictionary(Type ty, object value, out string serializedString)
    {
        serializedString = default;
        return default;
    }

    private static bool DeserDictionary(Type ty, string str, out object deserializedobj)
    {
        deserializedobj = default;
        return default;
    }


    private static bool SerHashSet(Type ty, object value, out string serializedString)
    {
        serializedString = default;
        return default;
    }

    private static bool DeserHashSet(Type ty, string str, out object deserializedobj)
    {
        deserializedobj = default;
        return default;
    }

    private static bool SerComponent(Component co, out string serializedString)
    {
        serializedString = default;
        return default;
    }

    private static bool SerGameObject(GameObject go, out string serializedString)
    {
        serializedString = default;
        return default;
    }

    private static bool DeserComponentOrGameObject(Type ty, string str, out object deserializedobj)
    {
        deserializedobj = default;
        return default;
    }

    private static string FuncSerComponent(object obj)
    {
        return default;
    }

    private static string FuncSerGameObject(object obj)
    {
        return default;
    }

    private static object FuncDeserComponentOrGameObject(string str)
    {
        return default;
    }

    private static Func<object, string> GetSerFunc(Type ty)
    {
        return default;
    }

    private static Func<string, object> GetDeserFunc(Type ty)
    {
        return default;
    }

    public static ReflectionBundle GetReflectionBundle(string ty)
    {
        return default;
    }

    public static ReflectionBundle GetReflectionBundle(Type ty)
    {
        return default;
    }

//-------------------------------------------------
// delay and priority queuing
//-------------------------------------------------

    public static void AddInventoryMethodToCallAfterLoad(int priority, Action meth, Action methodThatProceedsIfFailed = null)
    {
    }


    public static void AddMethodToCallAfterLoad(int priority, Action meth, Action methodThatProceedsIfFailed = null)
    {
    }

//-------------------------------------------------
// check in
//-------------------------------------------------

    public static void CheckInBeforeSave()
    {
    }

    public static void CheckOutAfterSave()
    {
    }

    public static void CheckInBeforeLoad()
    {
    }

    public static void CheckOutAfterLoad()
    {
    }

    public static void UpdateCheckIn()
    {
    }

//-------------------------------------------------
// utility
//-------------------------------------------------
    public static bool IsSavingOrLoading()
    {
        return false;
    }

    public static bool AreCollisionsSuppressed()
    {
        return false;
    }
    public static bool AreElevatorsSuppressed()
    {
        return false;
    }

//-------------------------------------------------
// caching
//-------------------------------------------------

    private static void OpenCaches()
    {
    }

    private static void ClearCaches()
    {
    }

    public static Dictionary<int, SaveSystemComponent> GetSaveComponentLookup()
    {
        return default;
    }

    public static Dictionary<int, SaveSystemComponent> GetSaveComponentLookupClone()
    {
        return default;
    }

    public static Dictionary<int, SaveSystemComponent> GetSaveComponentLookupPlusInventoryScene()
    {
        return default;
    }

    public static bool TryGetComponentByInstanceID(int i, out SaveSystemComponent sc)
    {
        sc = default;
        return default;
    }


    public static List<SaveSystemComponent> GetListOfSaveComponents(Scene scene, bool saving)
    {
        return default;
    }

    public static void RegisterFreshSaveComponent(SaveSystemComponent ssc, bool force = false)
    {
    }

    public static Dictionary<int, SaveSystemComponent> GetAndFlushFreshSaveComponentLookup()
    {
        return default;
    }

    public static bool InstanceIDCollision(SaveSystemComponent sc)
    {
        return default;
    }

    public static bool ShouldNotSerializeComponent(Type t)
    {
        return default;
    }


    private static void WriteOutCurrentStatus()
    {
    }

    public static bool NoSaveHandlerInScene()
    {
        return false;
    }


    public static string GetPlayerChildPath(Transform child)
    {
        return default;
    }

    public static T[] MirrorReferencesInNewPlayer<T>(T[] old, Transform newPlayer)
    {
        return default;
    }

    //save/load block functions - originally done with counters in functions, but needed override functionality

    public static bool FreeFromSaveBlocks()
    {
        return default;
    }

    public static bool FreeFromLoadBlocks(bool fromMenu = false)
    {
        return default;
    }


    //this just returns whether there is something blocking saves or nah for the UI
//DEAD
    public static void BlockSave(DEAD de)
    {
    }


    public static void UnblockSave(DEAD de)
    {
    }

    static bool CheckDeadLock()
    {
        return default;
    }

//convo
    public static void BlockSave(UIConversationPanel uicp)
    {
    }


    public static void UnblockSave(UIConversationPanel uicp)
    {
    }

    static bool CheckConversationLock()
    {
        return default;
    }

//hack
    public static void BlockSave(MiniGame mg)
    {
    }

    public static void UnblockSave(MiniGame mg)
    {
    }

    static bool CheckHackLock()
    {
        return default;
    }

//mainmenu

    public static void BlockSave(MainMenu mm)
    {
    }

    public static void UnblockSave(MainMenu mm)
    {
    }

    public static bool CheckMainMenuLock()
    {
        return default;
    }



//scene

    public static void BlockSave(Scene sce)
    {
    }

    public static void UnblockSave(Scene sce)
    {
    }

    public static bool CheckSceneLock()
    {
        return default;
    }



//--- levelsbeaten for save screen (not the modern version used hopefully for all time)
//basically doesn't use save delegators, special case for saving unlock level
    public static void SetLevelsBeaten(int num)
    {
    }

    public static int GetLevelsBeaten()
    {
        return default;
    }

    public static void ResetLevelsBeaten()
    {
    }

    public static bool AreTriggerersBlocked()
    {
        return false;
    }


    public static bool DemoHackNewSceneLoading;
    public static bool DemoHackCheckIfNewScene()
    {
        return false;
    }


    /// <summary>
    /// Add a game object to list of objects that will be whitelisted for not being destroyed in new scene load
    /// if and only if they're save system components
    /// </summary>
    /// <param name="iid"></param>
    public static void AddToDontDestroyAfterLoad(int iid)
    {
    }

    public static void SetKillOnLoad(GameObject go)
    {
    }

    public static void SetSaveMessage(string message, Color color, float time)
    {
    }


}





public class ReflectionBundle
{

    /// <summary>
    /// For quickly getting pinfo/finfo from a string name
    /// </summary>
    public Dictionary<string, PropertyInfo> pinfosDictionary;
    public Dictionary<string, FieldInfo> finfosDictionary;

    /// <summary>
    /// Sorted based on the number of statements needed to iterate over pinfo/finfo
    /// </summary>
    SaveSystemComponent.PropertyToggle[] sortedProperties;

    /// <summary>
    /// For quickly referencing start/awake without doing a linear search
    /// </summary>
    public MethodInfo start;
    public MethodInfo awake;
    public PropertyInfo enabled;

    public ReflectionBundle(Type ty)
    {
    }

    /// <summary>
    /// Convert from array to list for no
    /// </summary>
    /// <returns></returns>
    public List<SaveSystemComponent.PropertyToggle> GetPropertyToggleList()
    {
        return default;
    }
}
