// Stand-in for Unity's UnityEngine.Physics: ray, line and sphere casts and overlap tests against the world bounds
// (axis-aligned boxes) of enabled colliders on active objects, and the physics step, run by Host once per fixed step:
// rigidbodies and NavMeshAgents move, OnTriggerEnter/Stay/Exit are sent while a trigger's bounds start, keep or stop
// overlapping another collider's, and OnCollisionEnter when a rigidbody's collider starts touching another. Not the game.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5, AllLayers = -1;
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();

        // ---- queries ----
        static RaycastHit[] Cast(Ray ray, float radius, float maxDistance, int layerMask, QueryTriggerInteraction q)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            if (ray.direction == Vector3.zero) return hits.ToArray();
            foreach (Collider c in Query(layerMask, q))
            {
                Bounds b = c.bounds;
                // The radius grows the box on every side, so a sphere cast hits a box's edges and
                // corners sooner than Unity's rounded sweep would.
                b.Expand(radius * 2f);
                if (b.Contains(ray.origin) || !b.IntersectRay(ray, out float d) || d > maxDistance) continue;
                Vector3 p = ray.GetPoint(d), n = Vector3.zero, v = p - b.center;
                int axis = 0;
                for (int i = 1; i < 3; i++) if (Mathf.Abs(v[i] / b.extents[i]) > Mathf.Abs(v[axis] / b.extents[axis])) axis = i;
                n[axis] = Mathf.Sign(v[axis]);
                hits.Add(new RaycastHit { point = radius > 0f ? c.bounds.ClosestPoint(p) : p, normal = n, distance = d, collider = c });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        static IEnumerable<Collider> Query(int layerMask, QueryTriggerInteraction q)
        {
            return Host.All<Collider>().Where(c => c.Live && (layerMask & (1 << c.gameObject.layer)) != 0 && !(c.isTrigger && q == QueryTriggerInteraction.Ignore));
        }
        static bool First(RaycastHit[] hits, out RaycastHit hitInfo)
        {
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(new Ray(origin, direction), 0f, maxDistance, layerMask, queryTriggerInteraction).Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return First(Cast(new Ray(origin, direction), 0f, maxDistance, layerMask, queryTriggerInteraction), out hitInfo);
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return First(Cast(ray, 0f, maxDistance, layerMask, queryTriggerInteraction), out hitInfo);
        }
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Linecast(start, end, out _, layerMask, queryTriggerInteraction);
        }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), layerMask, queryTriggerInteraction);
        }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return First(Cast(new Ray(origin, direction), radius, maxDistance, layerMask, queryTriggerInteraction), out hitInfo);
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Query(layerMask, queryTriggerInteraction).Where(c => c.bounds.SqrDistance(position) <= radius * radius).ToArray();
        }
        public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return OverlapSphere(position, radius, layerMask, queryTriggerInteraction).Length > 0;
        }

        // ---- movers (CharacterController.Move, Rigidbody step): solid colliders other than the mover's own ----
        static List<(Collider c, Bounds b)> Solids(Component self)
        {
            return Host.All<Collider>().Where(c => c.Live && !c.isTrigger && !c.transform.IsChildOf(self.transform)).Select(c => (c, c.bounds)).ToList();
        }
        static bool Deep(Bounds a, Bounds b)
        {
            for (int i = 0; i < 3; i++) if (a.min[i] >= b.max[i] - 0.001f || a.max[i] <= b.min[i] + 0.001f) return false;
            return true;
        }
        // How far up the mover must go to stand on a solid whose top is inside its lower half.
        internal static float Lift(Component self, Bounds b)
        {
            float up = 0f;
            foreach (var s in Solids(self))
                if (Deep(b, s.b) && s.b.max.y <= b.center.y) up = Mathf.Max(up, s.b.max.y - b.min.y);
            return up;
        }
        // The fraction of delta that bounds b can move before it enters a solid it was not already inside.
        internal static float Sweep(Bounds b, Vector3 delta, Component self, out Collider hit)
        {
            // Solids the box already overlaps are left out, so a mover that starts inside one
            // moves through it, where Unity's solver would push the two apart.
            var solids = Solids(self).Where(s => !Deep(b, s.b)).ToList();
            Collider At(float t)
            {
                Bounds m = b;
                m.center += delta * t;
                return solids.FirstOrDefault(s => Deep(m, s.b)).c;
            }
            int n = Mathf.Clamp(Mathf.CeilToInt(delta.magnitude / 0.1f), 1, 50);
            float lo = 0f, hi = 1f;
            hit = null;
            for (int k = 1; k <= n && hit == null; k++) if ((hit = At((float)k / n)) == null) lo = (float)k / n; else hi = (float)k / n;
            if (hit == null) return 1f;
            for (int i = 0; i < 12; i++)
            {
                float mid = (lo + hi) * 0.5f;
                Collider c = At(mid);
                if (c != null) { hi = mid; hit = c; } else lo = mid;
            }
            return lo;
        }

        // ---- the physics step ----
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody rb in Host.All<Rigidbody>()) if (!rb.isKinematic) rb.Step(dt);
            // Agents move here once per fixed step, unlike Unity, where a NavMeshAgent is moved
            // once per rendered frame.
            foreach (AI.NavMeshAgent agent in Host.All<AI.NavMeshAgent>()) agent.Step(dt);
            var live = Host.All<Collider>().Where(c => c.Live).Select(c => (c, b: c.bounds, rb: c.attachedRigidbody)).ToList();
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    var a = live[i]; var o = live[j];
                    if (a.c.gameObject == o.c.gameObject || (a.rb != null && a.rb == o.rb)) continue;
                    bool trigger = a.c.isTrigger || o.c.isTrigger;
                    Bounds near = a.b;
                    near.Expand(0.02f);
                    // Trigger pairs fire even when neither collider has a Rigidbody, unlike Unity,
                    // which sends trigger messages only when one of the two has a Rigidbody or is
                    // a CharacterController. Solid pairs here need a Rigidbody on either side, and
                    // a kinematic one counts, though Unity sends collision messages only when at
                    // least one body is a non-kinematic Rigidbody.
                    if (trigger ? !Deep(a.b, o.b) : !near.Intersects(o.b) || (a.rb == null && o.rb == null)) continue;
                    var key = a.c.id < o.c.id ? (a.c, o.c) : (o.c, a.c);
                    bool was = touching.ContainsKey(key);
                    now[key] = trigger;
                    if (trigger) { Notify(a.c, was ? "OnTriggerStay" : "OnTriggerEnter", o.c); Notify(o.c, was ? "OnTriggerStay" : "OnTriggerEnter", a.c); }
                    else if (!was) { Collide(a.c, o.c); Collide(o.c, a.c); }
                }
            foreach (var p in touching)
                if (p.Value && !now.ContainsKey(p.Key))
                {
                    if (!p.Key.Item1.destroyed) Notify(p.Key.Item1, "OnTriggerExit", p.Key.Item2);
                    if (!p.Key.Item2.destroyed) Notify(p.Key.Item2, "OnTriggerExit", p.Key.Item1);
                }
            touching = now;
        }
        // To the collider's object, and to its rigidbody's object when that is another one.
        static void Notify(Collider self, string message, object arg)
        {
            System.Type type = arg is Collision ? typeof(Collision) : typeof(Collider);
            Host.Send(self.gameObject, message, arg, true, type);
            Rigidbody rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) Host.Send(rb.gameObject, message, arg, true, type);
        }
        static void Collide(Collider self, Collider other)
        {
            Rigidbody rs = self.attachedRigidbody, ro = other.attachedRigidbody;
            Vector3 v = (rs != null ? rs.hitVelocity : Vector3.zero) - (ro != null ? ro.hitVelocity : Vector3.zero);
            Notify(self, "OnCollisionEnter", new Collision { relativeVelocity = v });
        }
    }
}
