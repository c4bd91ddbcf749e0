using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityObject = UnityEngine.Object;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;
using System;
using System.Globalization;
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

    public static System.Random Rand { get { RandCheck(); return rand; } }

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
        if (rand == null) rand = new System.Random();
    }

    //Scene Utility Functions

    public static Dictionary<int, SaveSystemComponent> GetDictionaryOfSaveSystemComponentsInScene(Scene scene)
    {
        return null;
    }

    public static Dictionary<int, SaveSystemComponent> GetDictionaryOfSaveSystemComponentsInAllScenes()
    {
        Dictionary<int, SaveSystemComponent> dict = new Dictionary<int, SaveSystemComponent>();
        foreach (SaveSystemComponent sc in UnityObject.FindObjectsOfType<SaveSystemComponent>(true))
            dict[sc.InstanceID] = sc;
        return dict;
    }


    //random id insurance

    public static void AssignInstanceID(Scene scene, SaveSystemComponent sc, bool alreadyCollided = false)
    {
        while (alreadyCollided || sc.InstanceID < MINVALIDINSTANCEID || InstanceIDCollision(sc))
        {
            sc.InstanceID = GetNextRandomIDNum();
            alreadyCollided = false;
        }
    }

    public static bool CheckForClone(SaveSystemComponent sc)
    {
        return false;
    }

    private static int GetNextRandomIDNum()
    {
        return Rand.Next(MINGENERATEDINSTANCEID, MAXNORMALINSTANCEID);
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
        AssignInstanceID(sc.gameObject.scene, sc);
    }

    public static void DeregisterSaveComponent(SaveSystemComponent sc)
    {
    }

    public static bool SerializeByType(Type ty, object value, out string serializedString)
    {
        serializedString = NULLSERVALUE;
        if (value == null) return true;
        if (ty.IsEnum) { serializedString = SerEnum(value); return true; }
        if (ty.IsArray) return SerArray(ty, value, out serializedString);
        if (ty.IsGenericType && ty.GetGenericTypeDefinition() == typeof(List<>)) return SerList(ty, value, out serializedString);
        Func<object, string> ser = GetSerFunc(ty);
        serializedString = ser == null ? null : ser(value);
        return ser != null;
    }

    public static bool DeserializeByType(Type ty, string str, out object deserializedobj)
    {
        deserializedobj = null;
        if (str == NULLSERVALUE) return true;
        try
        {
            if (ty.IsEnum) { deserializedobj = Enum.Parse(ty, str); return true; }
            if (ty.IsArray) return DeserArray(ty, str, out deserializedobj);
            if (ty.IsGenericType && ty.GetGenericTypeDefinition() == typeof(List<>)) return DeserList(ty, str, out deserializedobj);
            Func<string, object> deser = GetDeserFunc(ty);
            deserializedobj = deser == null ? null : deser(str);
            return deser != null;
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
        {
            failedDeserialize = ty.Name + ": " + str;
            return false;
        }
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
        return ((int)obj).ToString(CultureInfo.InvariantCulture);
    }

    private static object DeserInt(string str)
    {
        return int.Parse(str, CultureInfo.InvariantCulture);
    }

    private static float ParseFloatSafe(string str)
    {
        return float.Parse(str, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    private static double ParseDoubleSafe(string str)
    {
        return double.Parse(str, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    private static string SerFloat(object obj)
    {
        return ((float)obj).ToString("R", CultureInfo.InvariantCulture);
    }

    private static object DeserFloat(string str)
    {
        return ParseFloatSafe(str);
    }

    private static string SerDouble(object obj)
    {
        return ((double)obj).ToString("R", CultureInfo.InvariantCulture);
    }
    private static object DeserDouble(string str)
    {
        return ParseDoubleSafe(str);
    }

    private static string SerBool(object obj)
    {
        return (bool)obj ? "1" : "0";
    }

    private static object DeserBool(string str)
    {
        return str == "1";
    }

    private static string SerChar(object obj)
    {
        return obj.ToString();
    }

    private static object DeserChar(string str)
    {
        return str[0];
    }

    private static string SerVector2(object obj)
    {
        Vector2 v = (Vector2)obj;
        return SerFloat(v.x) + internalDelim + SerFloat(v.y);
    }

    private static object DeserVector2(string str)
    {
        string[] s = str.Split(internalDelim);
        return new Vector2(ParseFloatSafe(s[0]), ParseFloatSafe(s[1]));
    }

    private static string SerVector2Int(object obj)
    {
        Vector2Int v = (Vector2Int)obj;
        return SerInt(v.x) + internalDelim + SerInt(v.y);
    }

    private static object DeserVector2Int(string str)
    {
        string[] s = str.Split(internalDelim);
        return new Vector2Int((int)DeserInt(s[0]), (int)DeserInt(s[1]));
    }

    private static string SerVector3(object obj)
    {
        Vector3 v = (Vector3)obj;
        return SerFloat(v.x) + internalDelim + SerFloat(v.y) + internalDelim + SerFloat(v.z);
    }

    private static object DeserVector3(string str)
    {
        string[] s = str.Split(internalDelim);
        return new Vector3(ParseFloatSafe(s[0]), ParseFloatSafe(s[1]), ParseFloatSafe(s[2]));
    }

    private static string SerVector3Int(object obj)
    {
        Vector3Int v = (Vector3Int)obj;
        return SerInt(v.x) + internalDelim + SerInt(v.y) + internalDelim + SerInt(v.z);
    }

    private static object DeserVector3Int(string str)
    {
        string[] s = str.Split(internalDelim);
        return new Vector3Int((int)DeserInt(s[0]), (int)DeserInt(s[1]), (int)DeserInt(s[2]));
    }

    private static string SerVector4(object obj)
    {
        Vector4 v = (Vector4)obj;
        return SerFloat(v.x) + internalDelim + SerFloat(v.y) + internalDelim + SerFloat(v.z) + internalDelim + SerFloat(v.w);
    }

    private static object DeserVector4(string str)
    {
        string[] s = str.Split(internalDelim);
        return new Vector4(ParseFloatSafe(s[0]), ParseFloatSafe(s[1]), ParseFloatSafe(s[2]), ParseFloatSafe(s[3]));
    }

    private static string SerQuaternion(object obj)
    {
        Quaternion q = (Quaternion)obj;
        return SerFloat(q.x) + internalDelim + SerFloat(q.y) + internalDelim + SerFloat(q.z) + internalDelim + SerFloat(q.w);
    }

    private static object DeserQuaternion(string str)
    {
        string[] s = str.Split(internalDelim);
        return new Quaternion(ParseFloatSafe(s[0]), ParseFloatSafe(s[1]), ParseFloatSafe(s[2]), ParseFloatSafe(s[3]));
    }

    private static string SerColor(object obj)
    {
        Color c = (Color)obj;
        return SerFloat(c.r) + internalDelim + SerFloat(c.g) + internalDelim + SerFloat(c.b) + internalDelim + SerFloat(c.a);
    }

    private static object DeserColor(string str)
    {
        string[] s = str.Split(internalDelim);
        return new Color(ParseFloatSafe(s[0]), ParseFloatSafe(s[1]), ParseFloatSafe(s[2]), ParseFloatSafe(s[3]));
    }

    private static string SerEnum(object obj)
    {
        return obj.ToString();
    }

    private static bool SerArray(Type ty, object value, out string serializedString)
    {
        return SerList(typeof(List<>).MakeGenericType(ty.GetElementType()), value, out serializedString);
    }

    private static bool DeserArray(Type ty, string str, out object deserializedobj)
    {
        deserializedobj = null;
        if (!DeserList(typeof(List<>).MakeGenericType(ty.GetElementType()), str, out object list)) return false;
        Array arr = Array.CreateInstance(ty.GetElementType(), ((System.Collections.IList)list).Count);
        ((System.Collections.IList)list).CopyTo(arr, 0);
        deserializedobj = arr;
        return true;
    }

    private static bool SerList(Type ty, object value, out string serializedString)
    {
        List<string> strs = new List<string>();
        serializedString = null;
        foreach (object o in (System.Collections.IEnumerable)value)
        {
            if (!SerializeByType(ty.GetGenericArguments()[0], o, out string s)) return false;
            strs.Add(s);
        }
        serializedString = string.Join(collectionDelim.ToString(), strs);
        return true;
    }

    private static bool DeserList(Type ty, string str, out object deserializedobj)
    {
        System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(ty);
        deserializedobj = list;
        if (str == "") return true;
        foreach (string s in str.Split(collectionDelim))
        {
            if (!DeserializeByType(ty.GetGenericArguments()[0], s, out object o)) return false;
            list.Add(o);
        }
        return true;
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
        if (seriLookup == null)
            seriLookup = new Dictionary<Type, Func<object, string>> {
                { typeof(int), SerInt }, { typeof(float), SerFloat }, { typeof(double), SerDouble }, { typeof(bool), SerBool },
                { typeof(char), SerChar }, { typeof(string), s => (string)s }, { typeof(Vector2), SerVector2 },
                { typeof(Vector2Int), SerVector2Int }, { typeof(Vector3), SerVector3 }, { typeof(Vector3Int), SerVector3Int },
                { typeof(Vector4), SerVector4 }, { typeof(Quaternion), SerQuaternion }, { typeof(Color), SerColor } };
        seriLookup.TryGetValue(ty, out Func<object, string> f);
        return f;
    }

    private static Func<string, object> GetDeserFunc(Type ty)
    {
        if (deseriLookup == null)
            deseriLookup = new Dictionary<Type, Func<string, object>> {
                { typeof(int), DeserInt }, { typeof(float), DeserFloat }, { typeof(double), DeserDouble }, { typeof(bool), DeserBool },
                { typeof(char), DeserChar }, { typeof(string), s => s }, { typeof(Vector2), DeserVector2 },
                { typeof(Vector2Int), DeserVector2Int }, { typeof(Vector3), DeserVector3 }, { typeof(Vector3Int), DeserVector3Int },
                { typeof(Vector4), DeserVector4 }, { typeof(Quaternion), DeserQuaternion }, { typeof(Color), DeserColor } };
        deseriLookup.TryGetValue(ty, out Func<string, object> f);
        return f;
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
        isSaving = true;
    }

    public static void CheckOutAfterSave()
    {
        isSaving = false;
    }

    public static void CheckInBeforeLoad()
    {
        isLoading = true;
    }

    public static void CheckOutAfterLoad()
    {
        isLoading = false;
    }

    public static void UpdateCheckIn()
    {
    }

//-------------------------------------------------
// utility
//-------------------------------------------------
    public static bool IsSavingOrLoading()
    {
        return isSaving || isLoading;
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
        return UnityObject.FindObjectsOfType<SaveSystemComponent>(true).Any(o => o != sc && o.InstanceID == sc.InstanceID);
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
        return !(CheckDeadLock() || CheckConversationLock() || CheckHackLock() || CheckMainMenuLock() || CheckSceneLock());
    }

    public static bool FreeFromLoadBlocks(bool fromMenu = false)
    {
        return !IsSavingOrLoading() && !CheckConversationLock() && !CheckHackLock();
    }


    //this just returns whether there is something blocking saves or nah for the UI
//DEAD
    public static void BlockSave(DEAD de)
    {
        deadBlock = de;
    }


    public static void UnblockSave(DEAD de)
    {
        if (deadBlock == de) deadBlock = null;
    }

    static bool CheckDeadLock()
    {
        return deadBlock != null;
    }

//convo
    public static void BlockSave(UIConversationPanel uicp)
    {
        convoBlock = uicp;
    }


    public static void UnblockSave(UIConversationPanel uicp)
    {
        if (convoBlock == uicp) convoBlock = null;
    }

    static bool CheckConversationLock()
    {
        return convoBlock != null;
    }

//hack
    public static void BlockSave(MiniGame mg)
    {
        hackBlock = mg;
    }

    public static void UnblockSave(MiniGame mg)
    {
        if (hackBlock == mg) hackBlock = null;
    }

    static bool CheckHackLock()
    {
        return hackBlock != null;
    }

//mainmenu

    public static void BlockSave(MainMenu mm)
    {
        mainMenuBlock = mm;
    }

    public static void UnblockSave(MainMenu mm)
    {
        if (mainMenuBlock == mm) mainMenuBlock = null;
    }

    public static bool CheckMainMenuLock()
    {
        return mainMenuBlock != null;
    }



//scene

    public static void BlockSave(Scene sce)
    {
        sceneBlock = sce.name;
    }

    public static void UnblockSave(Scene sce)
    {
        if (sceneBlock == sce.name) sceneBlock = null;
    }

    public static bool CheckSceneLock()
    {
        return sceneBlock != null && sceneBlock == SceneManager.GetActiveScene().name;
    }



//--- levelsbeaten for save screen (not the modern version used hopefully for all time)
//basically doesn't use save delegators, special case for saving unlock level
    public static void SetLevelsBeaten(int num)
    {
        PlayerPrefs.SetInt(LEVELUNLOCKEDKEY, num);
        PlayerPrefs.Save();
    }

    public static int GetLevelsBeaten()
    {
        return PlayerPrefs.GetInt(LEVELUNLOCKEDKEY, 0);
    }

    public static void ResetLevelsBeaten()
    {
        PlayerPrefs.DeleteKey(LEVELUNLOCKEDKEY);
        PlayerPrefs.Save();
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
