// Stand-in for Unity's UnityEngine.Events: UnityEvent with runtime listeners and persistent calls, UnityEvent<T0>
// with persistent calls (the game adds no listener to one). Not the game.
// NOT Unity's: AddPersistent is the host's way to add the calls the inspector would hold (target, method, argument).
// Instantiate gives a clone its own event: persistent calls copied (targets remapped), runtime listeners not, as Unity.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        class Call { public Object target; public string method; public object arg; }
        List<Call> persistent = new List<Call>();

        public void AddPersistent(Object target, string methodName, object arg = null)
        {
            persistent.Add(new Call { target = target, method = methodName, arg = arg });
        }

        protected void InvokePersistent(object[] dynamicArgs)
        {
            foreach (Call c in persistent.ToList())
            {
                if (!c.target) continue;
                object[] args = c.arg != null ? new[] { c.arg } : dynamicArgs;
                MethodInfo m = Find(c.target.GetType(), c.method, args);
                if (m == null && c.arg == null && args.Length > 0) m = Find(c.target.GetType(), c.method, args = new object[0]);
                if (m == null) { Debug.LogError("UnityEvent: no method " + c.method + " on " + c.target); continue; }
                try { m.Invoke(c.target, args); }
                catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            }
        }

        static MethodInfo Find(System.Type type, string name, object[] args)
        {
            MethodInfo m = null;
            for (System.Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length
                        && x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
            return m;
        }

        internal UnityEventBase CloneFor(Dictionary<object, object> map)
        {
            UnityEventBase e = (UnityEventBase)System.Activator.CreateInstance(GetType());
            foreach (Call c in persistent)
                e.persistent.Add(new Call { target = c.target != null && map.TryGetValue(c.target, out object t) ? (Object)t : c.target, method = c.method, arg = c.arg });
            return e;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke()
        {
            InvokePersistent(new object[0]);
            foreach (UnityAction a in calls.ToList()) a();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void Invoke(T0 arg0) { InvokePersistent(new object[] { arg0 }); }
    }
}
