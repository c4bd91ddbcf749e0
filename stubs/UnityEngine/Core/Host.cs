// NOT Unity's: the stand-in's own entry for the host program (example/, tests). Host.Frame(dt) runs one frame as
// Unity would: Start, FixedUpdate + physics step (Physics.Step), Update, coroutines, Invoke, animators (OnAnimatorIK),
// LateUpdate, end of frame, then queued Destroy. Host.Reset() empties the world. Messages (Awake, OnEnable, ...) are
// sent by reflection.
// Below it, Unity's own yield instructions (Coroutine, WaitForSeconds, ..., AsyncOperation) that the coroutines wait on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static List<GameObject> objects = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static List<Invocation> invokes = new List<Invocation>();
        static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static float fixedAccumulator;
        static bool cloning;

        public static void Reset()
        {
            foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
            objects.Clear(); routines.Clear(); invokes.Clear(); pendingDestroy.Clear();
            fixedAccumulator = 0f;
            Time.Reset();
            Input.Reset();
            SceneManagement.SceneManager.Reset();
            PlayerPrefs.DeleteAll();
        }

        // Runs frames of dt seconds (scaled by Time.timeScale) for the given count.
        public static void Frames(int count, float dt = 0.02f) { for (int i = 0; i < count; i++) Frame(dt); }

        public static void Frame(float dt)
        {
            Time.BeginFrame(dt);
            foreach (MonoBehaviour b in Behaviours()) if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixed = true;
                foreach (MonoBehaviour b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "FixedUpdate");
                Physics.Step();
                RunRoutines(r => r.wait is WaitForFixedUpdate);
                Time.inFixed = false;
            }
            foreach (MonoBehaviour b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            RunRoutines(Ready);
            foreach (Invocation inv in invokes.Where(i => i.at <= Time.time).ToList())
                if (invokes.Remove(inv)) Call(inv.target, inv.method);
            foreach (Animator a in All<Animator>()) a.Update(Time.deltaTime);
            foreach (MonoBehaviour b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            // End-of-frame coroutines resume right after LateUpdate here, with no rendering in
            // between, whereas Unity resumes them after the frame's cameras and GUI have rendered.
            RunRoutines(r => r.wait is WaitForEndOfFrame);
            foreach (var p in pendingDestroy.ToList())
                if (p.Value <= Time.time) { pendingDestroy.Remove(p); DestroyNow(p.Key); }
            objects.RemoveAll(g => g.destroyed);
        }

        // ---- registry ----
        internal static void Register(GameObject go) { objects.Add(go); }
        internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }
        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => !g.destroyed).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList();
        }
        public static IEnumerable<T> All<T>(bool includeInactive = false) where T : Component
        {
            return objects.Where(g => !g.destroyed && (includeInactive || g.activeInHierarchy))
                .SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed && (includeInactive || !(c is Behaviour b) || b.enabled)).ToList();
        }
        internal static IEnumerable<Object> Find(Type type, bool includeInactive)
        {
            IEnumerable<GameObject> gos = objects.Where(g => !g.destroyed && (includeInactive || g.activeInHierarchy)).ToList();
            if (type == typeof(GameObject)) return gos.Cast<Object>();
            return gos.SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && !c.destroyed).Cast<Object>().ToList();
        }

        // ---- messages ----
        static MethodInfo Method(Type t, string name, Type arg)
        {
            string key = t.FullName + "." + name + "(" + arg + ")";
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type c = t; c != null && m == null; c = c.BaseType)
                m = c.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && (arg == null ? x.GetParameters().Length == 0
                        : x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsAssignableFrom(arg)));
            methods[key] = m;
            return m;
        }
        // Calls a Unity message on one component, as the engine does (private methods too).
        public static void Call(Component c, string name, object arg = null, Type argType = null)
        {
            MethodInfo m = Method(c.GetType(), name, arg == null && argType == null ? null : argType ?? arg.GetType());
            if (m == null) return;
            try
            {
                object r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }
        // Sends a message to every active, enabled MonoBehaviour of a GameObject.
        public static void Send(GameObject go, string name, object arg, bool withArg, Type argType = null)
        {
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour b && b.isActiveAndEnabled) Call(b, name, withArg ? arg : null, withArg ? argType ?? arg?.GetType() ?? typeof(object) : null);
        }

        // What Unity's serializer guarantees before Awake: serialized strings, arrays, lists and
        // [Serializable] class fields (UnityEvent included) are never null.
        internal static void InitSerialized(object o, int depth = 0)
        {
            if (depth > 7) return;
            for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || f.GetValue(o) != null) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    Type ft = f.FieldType;
                    object v = null;
                    if (ft == typeof(string)) v = "";
                    else if (ft.IsArray && ft.GetArrayRank() == 1) v = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                    else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && !ft.IsAbstract && ft.IsSerializable
                        && !ft.IsGenericTypeDefinition && ft.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(ft))
                    {
                        v = Activator.CreateInstance(ft);
                        InitSerialized(v, depth + 1);
                    }
                    if (v != null) f.SetValue(o, v);
                }
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour) InitSerialized(c);
            if (cloning || !(c is MonoBehaviour b) || !c.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && !b.destroyed) Call(b, "OnEnable");
        }
        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (cloning) return;
            foreach (Component c in go.components.ToList())
            {
                if (!(c is MonoBehaviour b) || b.destroyed) continue;
                if (active && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
                if (b.enabled) Call(b, active ? "OnEnable" : "OnDisable");
                if (!active) StopCoroutine(b, null, null);
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
        }
        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (!(b is MonoBehaviour m)) return;
            if (enabled && !m.awoken) { m.awoken = true; Call(m, "Awake"); }
            Call(m, enabled ? "OnEnable" : "OnDisable");
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object o, float t) { pendingDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
        internal static void DestroyNow(Object o)
        {
            if (o == null || o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                if (go.activeInHierarchy) foreach (Component c in go.components) if (c is MonoBehaviour b && b.enabled && b.awoken) Call(b, "OnDisable");
                foreach (Component c in go.components.ToList()) { if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy"); Kill(c); }
                go.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (o is Component c)
            {
                // Destroying a Transform here destroys its whole GameObject, whereas Unity refuses
                // to destroy a Transform, logs an error and leaves the object alive.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is MonoBehaviour b && b.awoken) { if (b.isActiveAndEnabled) Call(b, "OnDisable"); Call(b, "OnDestroy"); }
                Kill(c);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }
        static void Kill(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b) { StopCoroutine(b, null, null); invokes.RemoveAll(i => i.target == b); }
        }

        // ---- Instantiate ----
        // place sets the clone's parent and pose before its scripts wake, as Instantiate's arguments do in Unity.
        internal static Object Clone(Object original, Action<Transform> place)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) { Object copy = (Object)CloneShallow(original); copy.id = new Object().id; return copy; }
            var map = new Dictionary<object, object>();
            cloning = true;
            GameObject root = CloneTree(src, null, map);
            foreach (var pair in map.ToList())
                if (pair.Value is Component c && (!(c is Transform) || c is RectTransform)) CopyFields(pair.Key, c, map);
            root.transform.localPosition = src.transform.position;
            root.transform.localRotation = src.transform.rotation;
            root.transform.localScale = src.transform.lossyScale;
            root.name = src.name + "(Clone)";
            place?.Invoke(root.transform);
            cloning = false;
            if (root.activeInHierarchy)
                foreach (Component c in root.GetComponentsInChildren<Component>(true))
                    if (c.gameObject.activeInHierarchy && c is MonoBehaviour b) { b.awoken = true; Call(b, "Awake"); if (b.enabled) Call(b, "OnEnable"); }
            return original is GameObject ? root : (Object)map[original];
        }
        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name);
            map[src] = go;
            go.tag = src.tag; go.layer = src.layer;
            go.SetActive(src.activeSelf);
            if (src.transform.GetType() != typeof(Transform)) go.AddComponent(src.transform.GetType());
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "awoken" || f.Name == "started") continue;
                    object v = f.GetValue(from);
                    if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
                    else if (v is Events.UnityEventBase ev) v = ev.CloneFor(map);
                    else if (v is IList list && !(v is Array) && v.GetType().IsGenericType) v = CopyList(list, map);
                    else if (v is Array arr && !v.GetType().GetElementType().IsPrimitive) v = CopyArray(arr, map);
                    f.SetValue(to, v);
                }
        }
        static object CopyList(IList list, Dictionary<object, object> map)
        {
            IList n = (IList)Activator.CreateInstance(list.GetType());
            foreach (object o in list) n.Add(o != null && map.TryGetValue(o, out object m) ? m : o);
            return n;
        }
        static object CopyArray(Array arr, Dictionary<object, object> map)
        {
            Array n = (Array)arr.Clone();
            for (int i = 0; i < n.Length; i++) { object o = n.GetValue(i); if (o != null && map.TryGetValue(o, out object m)) n.SetValue(m, i); }
            return n;
        }
        static object CloneShallow(object o) { return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null); }

        // ---- coroutines ----
        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public Coroutine handle;
            public IEnumerator first;
            public int frame; // the frame it last yielded in: a yield null resumes on a later one, as in Unity
        }
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            Routine r = new Routine { owner = owner, handle = new Coroutine(), first = e };
            r.stack.Push(e);
            routines.Add(r);
            Step(r);
            return r.handle;
        }
        internal static void StopCoroutine(MonoBehaviour owner, Coroutine c, IEnumerator e)
        {
            foreach (Routine r in routines.Where(r => r.owner == owner && (c == null && e == null || r.handle == c || r.first == e)).ToList())
            {
                routines.Remove(r);
                r.handle.done = true;
            }
        }
        static bool Ready(Routine r)
        {
            switch (r.wait)
            {
                case null: return r.frame < Time.frameCount;
                case WaitForSeconds w: return Time.time >= w.until;
                case Coroutine c: return c.done;
                case AsyncOperation a: return a.isDone;
                // Any other yielded value, such as an int, never resumes here, whereas Unity
                // treats it like yield return null and resumes the coroutine on the next frame.
                default: return false;
            }
        }
        static void RunRoutines(Func<Routine, bool> ready)
        {
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && ready(r)) Step(r);
        }
        static void Step(Routine r)
        {
            while (true)
            {
                if (r.owner.destroyed || r.stack.Count == 0) { Finish(r); return; }
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(r); return; }
                if (!routines.Contains(r)) return;
                if (!more) { r.stack.Pop(); r.wait = null; if (r.stack.Count == 0) { Finish(r); return; } continue; }
                object y = top.Current;
                if (y is WaitForSecondsRealtime wr) wr.until = Time.realtimeSinceStartup + wr.seconds;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
                r.wait = y;
                r.frame = Time.frameCount;
                return;
            }
        }
        static void Finish(Routine r) { routines.Remove(r); r.handle.done = true; }

        // ---- Invoke ----
        class Invocation { public MonoBehaviour target; public string method; public float at; }
        internal static void Invoke(MonoBehaviour b, string method, float time)
        {
            invokes.Add(new Invocation { target = b, method = method, at = Time.time + time });
        }
        internal static void CancelInvoke(MonoBehaviour b, string method) { invokes.RemoveAll(i => i.target == b && i.method == method); }

        // ---- scenes ----
        internal static void UnloadScene()
        {
            foreach (GameObject go in Live().Where(g => g.transform.parent == null && !g.dontDestroy).ToList()) DestroyNow(go);
            objects.RemoveAll(g => g.destroyed);
        }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { internal bool done; }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds, until; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        internal float seconds, until;
        public WaitForSecondsRealtime(float time) { seconds = time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    /// <summary>
    /// In this stub isDone and progress are plain writable fields that the loading code must set.
    /// In Unity they are read-only properties that the engine updates, and AsyncOperation also has
    /// allowSceneActivation, priority and a completed event, which this stub lacks.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone;
        public float progress;
    }
}
