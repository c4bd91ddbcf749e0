/*
 * Static helpers: component lookups across loaded scenes, vector and collider containment checks
 * with a 0.001 tolerance, command-line flags read once and cached, and hierarchy paths for objects
 * outside any scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class PeriTools
{
    private const float TOLR = 0.001f;
    private static bool hasCheckedArgs = false;
    private static bool debugmode = false;
    private static bool cheats = false;

    public static List<T> GetComponentsInScene<T>(Scene scene)
    {
        List<T> results = new List<T>();
        // An unloaded scene yields an empty list.
        if (!scene.isLoaded)
        {
            return results;
        }

        foreach (GameObject root in scene.GetRootGameObjects())
        {
            // The true argument includes inactive objects.
            results.AddRange(root.GetComponentsInChildren<T>(true));
        }
        return results;
    }

    public static List<T> GetComponentsInAllScenes<T>()
    {
        List<T> results = new List<T>();
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            results.AddRange(GetComponentsInScene<T>(SceneManager.GetSceneAt(i)));
        }
        return results;
    }

    public static bool Vector3ApproximatelyEqual(Vector3 a, Vector3 b)
    {
        // Checked per axis. For example, (0,0,0) and (0.0005,0,0) count as equal.
        return Mathf.Abs(a.x - b.x) < TOLR && Mathf.Abs(a.y - b.y) < TOLR && Mathf.Abs(a.z - b.z) < TOLR;
    }

    public static bool IsPointInside(Collider collider, Vector3 point)
    {
        if (collider == null)
        {
            return false;
        }
        // ClosestPoint returns the point itself when it lies inside the collider, so an inside
        // point matches within the tolerance.
        return Vector3ApproximatelyEqual(collider.ClosestPoint(point), point);
    }

    public static bool GetCommandLineArgsContains(string str)
    {
        foreach (string arg in System.Environment.GetCommandLineArgs())
        {
            if (arg == str)
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsGameInDebugMode()
    {
        if (!hasCheckedArgs)
        {
            // The first call to either flag method reads both arguments, which must match "-debug"
            // or "-cheats" exactly, and caches them. Later calls reuse the cache.
            debugmode = GetCommandLineArgsContains("-debug");
            cheats = GetCommandLineArgsContains("-cheats");
            hasCheckedArgs = true;
        }
        return debugmode;
    }

    public static bool AreCheatsEnabled()
    {
        if (!hasCheckedArgs)
        {
            debugmode = GetCommandLineArgsContains("-debug");
            cheats = GetCommandLineArgsContains("-cheats");
            hasCheckedArgs = true;
        }
        return cheats;
    }

    public static bool GetTransformHierarchy(Transform tr, out string serializedString)
    {
        serializedString = "";
        if (tr == null)
        {
            return false;
        }

        serializedString = tr.name;
        Transform parent = tr.parent;
        while (parent != null)
        {
            // Builds the path root first, such as "Root/Child/Leaf".
            serializedString = parent.name + "/" + serializedString;
            parent = parent.parent;
        }
        return true;
    }

    public static void AddRangeToHashset<T>(HashSet<T> hs, IEnumerable<T> ien)
    {
        foreach (T item in ien)
        {
            hs.Add(item);
        }
    }

    public static bool PartOfGameObjects(Transform tr)
    {
        // Objects that belong to no valid scene, such as prefab assets, return false.
        return tr != null && tr.gameObject.scene.IsValid();
    }

    public static bool IsAPrefabObject(GameObject go)
    {
        string fp;
        return IsAPrefabObject(go, out fp);
    }

    public static bool IsAPrefabObject(GameObject go, out string fp)
    {
        fp = "";
        // Null or in-scene objects return false. Other objects return true with their hierarchy
        // path in fp.
        if (go == null || PartOfGameObjects(go.transform))
        {
            return false;
        }

        GetTransformHierarchy(go.transform, out fp);
        return true;
    }
}
