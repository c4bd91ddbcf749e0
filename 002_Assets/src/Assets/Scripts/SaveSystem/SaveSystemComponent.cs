using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;
using TMPro;
using System;
using System.Security.Cryptography;
#if UNITY_EDITOR
using UnityEditor;
using UnityEditor.Events;
#endif

[ExecuteAlways]
public class SaveSystemComponent : MonoBehaviour
{


    // SERIALIZATION SETUP

    public static string delim = "█\0█";
    public static string newCompDelim = "█NEWCOM█";
    public static string newAdaptDelim = "█NEWADA█";
    
    private List<string> reflectedNames;


    [SerializeField]
    public List<ComponentReflection> attachedComponents;

    public Dictionary<Type, AbstractSaveAdapter> adapters;

    public List<GameObject> test;


    [SerializeField] protected int instanceID;
    [SerializeField] protected int prefabID;

    public string originalSceneName;
    public Dictionary<int, System.Tuple<ComponentReflection, PropertyToggle>> awaitingPrefabs;
    public string presetFolderSpecification;
    public bool spawnedBySaveHandler; // SEEMS UNNECESSARY

// INTERNAL

    [SerializeField, HideInInspector] int unityInstanceId;
    [NonSerialized]
    bool hasUpdateChecked;

// NON SERIALIZED

    [SerializeField, HideInInspector]
    public bool saveGOEnabledStatus;
	public bool killOnLoad;
    public bool dontSave;

    //changes to fields/props from gameplay should be detected by this; turns on if delta general
    bool assignID;

    //if component has prefab to pull from, assigns and connects it

    //if prefabID is in system, check if it has a reference and connect

//

    // LEGACY
    public int InstanceID { get; set; }
    public int PrefabID { get; set; }
//to guarantee uniqueness if we assign random ids


//---------------------------------------------------------------------------------
// INIT
//---------------------------------------------------------------------------------

    // Start is called before the first frame update
    void Awake()
    {
    }

    //this is for communicating with spawned instances,
    //knowing when some global has refreshed, etc
    void DelayedCall()
    {

    }

    void Reset()
    {

    }

    public void OnReset()
    {
    }

    public void OnDestroy()
    {
    }

    //this stores explicitly showing states for save handler to reference later on
    public void ScanComponents ()
    {
    }


    public void OnLevelWasLoaded(int level)
    {
    }
//---------------------------------------------------------------------------------
// UPDATE
//---------------------------------------------------------------------------------

	//confirms that all properties and instance ids are up to date, and returns true if so
    public bool ConfirmUpToDate()
    {
        return default;
    }


    // after we are de-serialized, we need to reconnect all UnityObject references to original components/gameobjects
    // this will let us do things like have the pressure plates save as being pressed down even in a new level
    public void ReassignPropertyInfos()
    {
        
    }

    public void FindInstantiatedPrefabs()
    {
    }





//---------------------------------------------------------------------------------
// Preparation prior to serialization
//---------------------------------------------------------------------------------

    //- make sure adapter references are set properly



    public void SetupBeforeSerializing(Dictionary<Type, AbstractSaveAdapter> adas)
    {
    }

    public void SetupBeforeDeserializing(Dictionary<Type, AbstractSaveAdapter> adas)
    {
    }

    public void CleanupAfterSerializing()
    {
    }
    public void CleanupAfterDeserializing()
    {
    }
//---------------------------------------------------------------------------------
// Serializing
//---------------------------------------------------------------------------------

    public string Serialize()
    {
        return default;
    }

//---------------------------------------------------------------------------------
// UniversalDeserializer - returns false if the save failed
//---------------------------------------------------------------------------------


//---Early Operations
    public bool Deserialize(string str)
    {
        return default;
    }

    public void HandleNoSaveDataOnSelf()
    {
    }



//---------------------------------------------------------------------------------
// Presets
//---------------------------------------------------------------------------------
    public void ApplyAllPresets()
    {
    }

    public void ApplyPresetByName(string presetName, bool addToOld = true)
    {
    }

    public void ApplyPreset(string name)
    {
    }

    public void SaveAllPresets()
    {
    }

    public void SavePreset(string name)
    {
    }


//---------------------------------------------------------------------------------
// Public utility Functions
//---------------------------------------------------------------------------------

    public void ToggleByTypeAndName(Type ty, List<string> names, bool tog = true)
    {
    }

    public void ToggleByTypeAndName(Type ty, string singlename, bool tog = true)
    {
    }

    public void CopyOwnTogglesToOther(SaveSystemComponent other, bool additive = true, bool subtractive = false, bool skipCheckin = false)
    {
    }

    public void ToggleAll(Type t, bool setTo = true)
    {
    }

    public string ToString()
    {
        return default;
    }

//---------------------------------------------------------------------------------
// Set Up
//---------------------------------------------------------------------------------

    public void SetUpForEffectPool(int id)
    {
    }

//---------------------------------------------------------------------------------
// Reflection Comp
//---------------------------------------------------------------------------------


    public bool TryGetComponentReflection(Type ty, out ComponentReflection cr)
    {
        cr = default;
        return default;
    }


    [Serializable]
    public class ComponentReflection
    {
        public Component component;
        [SerializeField]
        public List<PropertyToggle> properties;

        public Dictionary<string, PropertyInfo> pinfos;
        public Dictionary<string, FieldInfo> finfos;
        Type debugConfirmType;
        [SerializeField]
        public bool dontSaveEnabledStatus;


        public ComponentReflection(Component c)
        {
        }

        void CheckStatus()
        {
        }
//re-getting properties and fields is necessary to acquire runtime references to properties
//if the serializecomponent script gets turned off, compiled or exited we need to reget the propertyinfos
//if component instance is the same, keeps the toggles but updates the propertyinfos
        public void GetProperties()
        {
        }

        public void RegetProperties()
        {
        }

        public void OldGetProperties()
        {
        }

//toggling
        public void ToggleAll(bool setTo = true)
        {
        }


        //-------------------------- Serialization

        public bool Serialize(out string componentStr)
        {
            componentStr = default;
            return default;
        }

        public bool Deserialize(string[] propertystrs, SaveSystemComponent ownerSC)
        {
            return default;
        }



        public bool SerializeField(string name, bool isField, out string seriStr)
        {
            seriStr = default;
            return default;
        }

        public bool DeserializeField(string name, bool isField, string seriStr)
        {
            return default;
        }


        public void ConnectToinstantiatedPrefab(PropertyToggle pt, SaveSystemComponent sc)
        {
        }

        public bool HasAnythingToggled()
        {
            return default;
        }

        public string GetDumpInfo()
        {
            return default;
        }

        public void ToggleByName(string name, bool b)
        {
        }
    }




	[Serializable]
	public class PropertyToggle
	{

		[SerializeField]
        public string name;
		[SerializeField]
		public bool isField;
		[SerializeField]
		public bool toggle;
		public PropertyToggle(string fieldName, bool isAField)
		{
    
        }
	}

}
