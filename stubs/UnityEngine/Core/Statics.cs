// Stand-in for Unity's Time, Input, KeyCode, Debug, Application, Screen, Cursor, PlayerPrefs, TextAsset, Resources,
// LayerMask, Gizmos, the inspector attributes and ScriptableObject: plain state that the host (example/, tests) sets
// and the game reads. UnityEngine.Scripting is here only so that the Cloth file's using resolves. Not the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, time, realtimeSinceStartup;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static int frameCount;
        internal static bool inFixed;
        internal static void BeginFrame(float dt)
        {
            unscaledDeltaTime = dt;
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            frameCount++;
        }
        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f;
            fixedDeltaTime = 0.02f; timeScale = 1f; frameCount = 0;
        }
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static Dictionary<KeyCode, int> downAt = new Dictionary<KeyCode, int>(), upAt = new Dictionary<KeyCode, int>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        // Host side (not Unity's): press or release a key; GetKeyDown/Up see it during the next frame only.
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed == held.Contains(key)) return;
            if (pressed) held.Add(key); else held.Remove(key);
            (pressed ? downAt : upAt)[key] = Time.frameCount + 1;
        }
        // Host side (not Unity's): set an axis value such as "Horizontal" or "Mouse X".
        public static void SetAxis(string axis, float value) { axes[axis] = value; }
        internal static void Reset() { held.Clear(); downAt.Clear(); upAt.Clear(); axes.Clear(); mousePosition = Vector3.zero; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return downAt.TryGetValue(key, out int f) && f == Time.frameCount; }
        public static bool GetKeyUp(KeyCode key) { return upAt.TryGetValue(key, out int f) && f == Time.frameCount; }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        /// <summary>
        /// An axis holds only what SetAxis stored, unsmoothed, and an unknown name gives 0. Unity
        /// derives axes such as Horizontal from keys through the Input Manager, smooths them, and
        /// throws on an unknown name.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static bool anyKey { get { return held.Count > 0; } }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        BackQuote = 96, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    public static class Debug
    {
        // Host side (not Unity's): every line logged, for tests.
        public static List<string> lines = new List<string>();
        public static void Log(object message) { lines.Add("" + message); Console.WriteLine(message); }
        public static void LogError(object message) { Log(message); }
        public static void LogException(Exception exception) { Log(exception); }
    }

    public static class Application
    {
        public static bool isPlaying = true, isEditor;
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin");
        // Host side (not Unity's): each address OpenURL was given; nothing is opened.
        public static List<string> openedURLs = new List<string>();
        public static void OpenURL(string url) { openedURLs.Add(url); Console.WriteLine("OpenURL " + url); }
        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static bool CanStreamedLevelBeLoaded(string levelName) { return SceneManagement.SceneManager.HasBuilder(levelName); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 unless the host assigns other values; Unity reports the real
        /// screen or window size.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public enum CursorLockMode { None, Locked, Confined }
    public enum CursorMode { Auto, ForceSoftware }
    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
        /// <summary>
        /// Does nothing, whereas Unity replaces the mouse cursor image.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live only in this dictionary for the run, and the file Save writes is never read
        /// back; Unity keeps prefs across runs.
        /// </summary>
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        static T Get<T>(string key, T def) { return prefs.TryGetValue(key, out object v) && v is T t ? t : def; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, "playerprefs.txt"), prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class TextAsset : Object
    {
        public string text;
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        // Host side (not Unity's): the game's Resources folder on disk.
        public static string folder = "Resources";
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            if (!Directory.Exists(folder)) return null;
            string file = Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(folder, f), null).Replace('\\', '/') == path);
            if (file == null) return null;
            if (type == typeof(TextAsset)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
            // Non-text assets come back as new empty instances carrying only the file name, while
            // Unity loads the asset's contents.
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = Path.GetFileNameWithoutExtension(file);
            return o;
        }
    }

    public struct LayerMask
    {
        // Fixed layer table of the stand-in (Unity's built-in layers plus the game's named ones).
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Player", "Walls", "Enemy", "Interactable", "Items", "Ragdoll", "Glass", "PlayerCollider", "Triggers", "Ground" };
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public static class Gizmos
    {
        public static Color color;
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the sphere in the Scene view.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class PropertyAttribute : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public sealed class SerializeField : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class ExecuteAlways : Attribute { }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } }
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public sealed class ColorUsageAttribute : PropertyAttribute { public ColorUsageAttribute(bool showAlpha, bool hdr) { } }
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
    }
}

namespace UnityEngine.Scripting { public sealed class PreserveAttribute : System.Attribute { } }
namespace UnityEngine.Bindings
{
    // Stand-in for Unity's native binding attributes (used by UnityEngine.Cloth): markers only.
    public sealed class NativeHeaderAttribute : System.Attribute { public NativeHeaderAttribute(string header) { } }
    public sealed class NativeClassAttribute : System.Attribute { public NativeClassAttribute(string qualifiedCppName) { } }
}
