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
    public int InstanceID { get => instanceID; set => instanceID = value; }
    public int PrefabID { get => prefabID; set => prefabID = value; }
//to guarantee uniqueness if we assign random ids


//---------------------------------------------------------------------------------
// INIT
//---------------------------------------------------------------------------------

    // Start is called before the first frame update
    void Awake()
    {
        ScanComponents();
        SaveSystem.RegisterSaveComponent(this);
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
        foreach (Component c in GetComponents<Component>())
            if (c != this && !attachedComponents.Any(a => a.component == c))
                attachedComponents.Add(new ComponentReflection(c));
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
        List<string> strs = new List<string> { saveGOEnabledStatus ? gameObject.activeSelf.ToString() : "" };
        foreach (ComponentReflection cr in attachedComponents)
            if (cr.component != null && cr.Serialize(out string s)) strs.Add(s);
        return string.Join(SaveSystem.newCompDelim, strs);
    }

//---------------------------------------------------------------------------------
// UniversalDeserializer - returns false if the save failed
//---------------------------------------------------------------------------------


//---Early Operations
    public bool Deserialize(string str)
    {
        string[] comps = str.Split(SaveSystem.newCompDelim);
        bool ok = true;
        List<ComponentReflection> done = new List<ComponentReflection>(); //components of one type are saved in order
        for (int i = 1; i < comps.Length; i++)
        {
            string[] props = comps[i].Split(SaveSystem.interfieldDelim);
            ComponentReflection cr = attachedComponents.FirstOrDefault(c => c.component != null && c.component.GetType().Name == props[0] && c.HasAnythingToggled() && !done.Contains(c));
            done.Add(cr);
            ok &= cr != null && cr.Deserialize(props, this);
        }
        if (comps[0] != "") gameObject.SetActive(comps[0] == true.ToString());
        return ok;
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
        ScanComponents();
        foreach (ComponentReflection cr in ComponentReflections(ty))
            foreach (string n in names) cr.ToggleByName(n, tog);
    }

    public void ToggleByTypeAndName(Type ty, string singlename, bool tog = true)
    {
        ToggleByTypeAndName(ty, new List<string> { singlename }, tog);
    }

    public void CopyOwnTogglesToOther(SaveSystemComponent other, bool additive = true, bool subtractive = false, bool skipCheckin = false)
    {
    }

    public void ToggleAll(Type t, bool setTo = true)
    {
        ScanComponents();
        foreach (ComponentReflection cr in ComponentReflections(t)) cr.ToggleAll(setTo);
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
        cr = ComponentReflections(ty).FirstOrDefault();
        return cr != null;
    }

    //every attached component of that type, in order
    IEnumerable<ComponentReflection> ComponentReflections(Type ty)
    {
        return attachedComponents.Where(c => c.component != null && c.component.GetType() == ty);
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
            component = c;
            properties = new List<PropertyToggle>();
            GetProperties();
        }

        void CheckStatus()
        {
            if (pinfos == null) GetProperties();
        }
//re-getting properties and fields is necessary to acquire runtime references to properties
//if the serializecomponent script gets turned off, compiled or exited we need to reget the propertyinfos
//if component instance is the same, keeps the toggles but updates the propertyinfos
        public void GetProperties()
        {
            pinfos = new Dictionary<string, PropertyInfo>();
            finfos = new Dictionary<string, FieldInfo>();
            BindingFlags fl = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = component.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(fl))
                    if (finfos.TryAdd(f.Name, f) && !properties.Any(p => p.isField && p.name == f.Name)) properties.Add(new PropertyToggle(f.Name, true));
                foreach (PropertyInfo p in t.GetProperties(fl))
                    if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && pinfos.TryAdd(p.Name, p) && !properties.Any(q => !q.isField && q.name == p.Name))
                        properties.Add(new PropertyToggle(p.Name, false));
            }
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
            foreach (PropertyToggle p in properties) p.toggle = setTo;
        }


        //-------------------------- Serialization

        public bool Serialize(out string componentStr)
        {
            componentStr = null;
            if (!HasAnythingToggled()) return false;
            CheckStatus();
            List<string> strs = new List<string> { component.GetType().Name, component is Behaviour b && !dontSaveEnabledStatus ? b.enabled.ToString() : "" };
            foreach (PropertyToggle pt in properties)
                if (pt.toggle && SerializeField(pt.name, pt.isField, out string s)) { strs.Add((pt.isField ? "f" : "p") + pt.name); strs.Add(s); }
            componentStr = string.Join(SaveSystem.interfieldDelim, strs);
            return true;
        }

        public bool Deserialize(string[] propertystrs, SaveSystemComponent ownerSC)
        {
            CheckStatus();
            bool ok = true;
            for (int i = 2; i + 1 < propertystrs.Length; i += 2)
                ok &= DeserializeField(propertystrs[i].Substring(1), propertystrs[i][0] == 'f', propertystrs[i + 1]);
            if (propertystrs[1] != "") ((Behaviour)component).enabled = propertystrs[1] == true.ToString();
            return ok;
        }



        public bool SerializeField(string name, bool isField, out string seriStr)
        {
            seriStr = null;
            if (isField) return finfos.TryGetValue(name, out FieldInfo f) && SaveSystem.SerializeByType(f.FieldType, f.GetValue(component), out seriStr);
            return pinfos.TryGetValue(name, out PropertyInfo p) && SaveSystem.SerializeByType(p.PropertyType, p.GetValue(component), out seriStr);
        }

        public bool DeserializeField(string name, bool isField, string seriStr)
        {
            object v;
            if (isField && finfos.TryGetValue(name, out FieldInfo f) && SaveSystem.DeserializeByType(f.FieldType, seriStr, out v)) { f.SetValue(component, v); return true; }
            if (!isField && pinfos.TryGetValue(name, out PropertyInfo p) && SaveSystem.DeserializeByType(p.PropertyType, seriStr, out v)) { p.SetValue(component, v); return true; }
            return false;
        }


        public void ConnectToinstantiatedPrefab(PropertyToggle pt, SaveSystemComponent sc)
        {
        }

        public bool HasAnythingToggled()
        {
            return properties.Any(p => p.toggle);
        }

        public string GetDumpInfo()
        {
            return default;
        }

        public void ToggleByName(string name, bool b)
        {
            foreach (PropertyToggle p in properties)
                if (p.name == name) p.toggle = b;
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
            name = fieldName;
            isField = isAField;
        }
	}

}
