// Stand-in for Unity's colliders, CharacterController, Rigidbody, joints and the physics data types: colliders are
// axis-aligned world boxes (Collider.bounds) that Physics (Physics.cs) queries and steps. Not the game.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
        public Bounds bounds { get { return WorldBox(LocalCenter, LocalSize); } }
        public Vector3 ClosestPoint(Vector3 position) { return bounds.ClosestPoint(position); }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
        internal Bounds WorldBox(Vector3 c, Vector3 size)
        {
            Bounds b = new Bounds(transform.TransformPoint(c), Vector3.zero);
            for (int i = 0; i < 8; i++)
                b.Encapsulate(transform.TransformPoint(c + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
            return b;
        }
        // An upright capsule (Unity's default direction, the Y axis).
        internal static Vector3 CapsuleSize(float radius, float height)
        {
            return new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return CapsuleSize(radius, height); } }
    }

    public class CharacterController : Collider
    {
        public float height = 2f, radius = 0.5f;
        public Vector3 center;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return CapsuleSize(radius, height); } }

        // Moves along x, z, then y; each stops before a solid collider it hits. A blocked (or resting) downward move grounds.
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            CollisionFlags flags = CollisionFlags.None;
            List<Collider> hits = new List<Collider>();
            // Lifts the controller onto any solid whose top lies in its lower half, with no step
            // height or slope limit, unlike Unity, where stepOffset and slopeLimit bound the
            // climb.
            transform.position += Vector3.up * Physics.Lift(this, bounds);
            for (int axis = 0; axis < 3; axis++)
            {
                int a = axis == 2 ? 1 : axis * 2;
                float d = motion[a], probe = a == 1 && d <= 0f ? d - 0.01f : d;
                if (probe == 0f) continue;
                Vector3 delta = Vector3.zero;
                delta[a] = probe;
                float t = Physics.Sweep(bounds, delta, this, out Collider hit);
                float moved = a == 1 && d <= 0f ? Mathf.Max(t * probe, d) : t * d;
                Vector3 step = Vector3.zero;
                step[a] = moved;
                transform.position += step;
                if (hit == null) continue;
                flags |= a != 1 ? CollisionFlags.Sides : d > 0f ? CollisionFlags.Above : CollisionFlags.Below;
                if (!hits.Contains(hit)) hits.Add(hit);
            }
            isGrounded = (flags & CollisionFlags.Below) != 0;
            float dt = Time.inFixed ? Time.fixedDeltaTime : Time.deltaTime;
            velocity = dt > 0f ? (transform.position - start) / dt : Vector3.zero;
            foreach (Collider c in hits)
            {
                Vector3 p = c.ClosestPoint(bounds.center);
                Host.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = c, normal = (bounds.center - p).normalized }, true);
            }
            return flags;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true, isKinematic;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Impulse) force /= mass;
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force *= Time.fixedDeltaTime;
            // The velocity changes at once, unlike Unity, which applies added forces during the
            // next physics step, so velocity read right after AddForce already shows the change
            // here.
            velocity += force;
        }
        internal IEnumerable<Collider> Solids { get { return GetComponentsInChildren<Collider>().Where(c => c.Live && !c.isTrigger && c.attachedRigidbody == this); } }

        // One physics step: gravity changes the velocity; the body moves until a solid collider stops it.
        internal void Step(float dt)
        {
            if (useGravity) velocity += Physics.gravity * dt;
            List<Collider> own = Solids.ToList();
            hitVelocity = velocity;
            if (own.Count == 0) { transform.position += velocity * dt; return; }
            Bounds b = own[0].bounds;
            foreach (Collider c in own) b.Encapsulate(c.bounds);
            float up = Physics.Lift(this, b);
            transform.position += Vector3.up * up;
            b.center += Vector3.up * up;
            float t = Physics.Sweep(b, velocity * dt, this, out Collider hit);
            transform.position += velocity * dt * t;
            // Any hit stops the body in every direction, so it neither slides along a surface nor
            // bounces off it as a Unity rigidbody would with friction or bounciness.
            if (hit != null) velocity = Vector3.zero;
        }
        internal Vector3 hitVelocity;
    }

    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    [System.Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
    }
    public class FixedJoint : Joint { }
    public class CharacterJoint : Joint { }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public Vector3 normal;
    }
}
