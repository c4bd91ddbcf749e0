// Stand-in for Unity's UnityEngine.SceneManagement: scenes by name. LoadScene destroys what is not
// DontDestroyOnLoad, makes the named scene active and runs the builder the host registered for it. Not the game.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int handle;
        internal Scene(int handle) { this.handle = handle; }
        public string name { get { return SceneManager.NameOf(handle); } }
        public bool isLoaded { get { return SceneManager.IsLoaded(handle); } }
        public bool IsValid() { return handle > 0; }
        public GameObject[] GetRootGameObjects()
        {
            int h = handle;
            return Host.Live().Where(g => g.transform.parent == null && g.sceneHandle == h).ToArray();
        }
        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
        public override bool Equals(object o) { return o is Scene s && s.handle == handle; }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        static List<string> names = new List<string> { "Main" };
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static int activeHandle = 1;

        // Host side (not Unity's): the code that builds the named scene, as the editor's scene file would.
        public static void RegisterScene(string name, Action builder)
        {
            if (!names.Contains(name)) names.Add(name);
            builders[name] = builder;
        }
        internal static bool HasBuilder(string name) { return builders.ContainsKey(name); }
        internal static void Reset() { names = new List<string> { "Main" }; builders.Clear(); activeHandle = 1; }
        internal static string NameOf(int handle) { return handle > 0 && handle <= names.Count ? names[handle - 1] : null; }
        internal static bool IsLoaded(int handle) { return handle == activeHandle || Host.Live().Any(g => g.sceneHandle == handle); }

        public static int sceneCount { get { return names.Select((n, i) => i + 1).Count(IsLoaded); } }
        public static Scene GetActiveScene() { return new Scene(activeHandle); }
        public static Scene GetSceneAt(int index) { return new Scene(names.Select((n, i) => i + 1).Where(IsLoaded).ElementAt(index)); }

        public static void LoadScene(int sceneBuildIndex) { LoadScene(NameOf(sceneBuildIndex + 1)); }
        public static void LoadScene(string sceneName)
        {
            if (!names.Contains(sceneName)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded"); return; }
            // Unloads the old scene and runs the builder at once, within this call; Unity
            // completes a LoadScene in the following frame.
            Host.UnloadScene();
            activeHandle = names.IndexOf(sceneName) + 1;
            if (builders.TryGetValue(sceneName, out Action build)) build();
        }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            // Loads synchronously and returns an operation already done at progress 1, whereas
            // Unity's loads over several frames.
            LoadScene(sceneName);
            return new AsyncOperation { isDone = true, progress = 1f };
        }
    }
}
