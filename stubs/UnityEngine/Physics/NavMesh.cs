// Stand-in for Unity's UnityEngine.AI (NavMeshAgent, NavMeshObstacle, NavMeshPath, NavMeshHit, NavMesh): the whole
// world is walkable. An enabled agent with a path moves straight toward its destination at its speed, once per
// physics step (Host.PhysicsStep, by Time.fixedDeltaTime), and turns to face its way. Not the game.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, radius = 0.5f, height = 2f, baseOffset;
        public bool isStopped, updateRotation = true, updatePosition = true, autoBraking = true;
        public Vector3 velocity;
        public bool hasPath { get; private set; }
        public bool pathPending { get { return false; } }
        public bool isOnNavMesh { get { return true; } }
        Vector3 target;
        public NavMeshAgent() { Physics.Hook(); }
        public Vector3 destination { get { return hasPath ? target : transform.position; } set { SetDestination(value); } }
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0f; } }
        public bool SetDestination(Vector3 target) { this.target = target; hasPath = true; return true; }
        public void ResetPath() { hasPath = false; velocity = Vector3.zero; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; ResetPath(); return true; }

        internal void Step(float dt)
        {
            if (!hasPath || isStopped) { velocity = Vector3.zero; return; }
            Vector3 to = target - transform.position;
            float left = to.magnitude - stoppingDistance;
            if (left <= 0f) { velocity = Vector3.zero; return; }
            velocity = to.normalized * speed;
            if (updatePosition) transform.position += to.normalized * Mathf.Min(speed * dt, left);
            Vector3 flat = new Vector3(to.x, 0f, to.z);
            if (updateRotation && flat != Vector3.zero) transform.rotation = Quaternion.LookRotation(flat);
        }
    }

    public class NavMeshObstacle : Behaviour { public bool carving; }

    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    public class NavMeshPath
    {
        public Vector3[] corners = new Vector3[0];
        public NavMeshPathStatus status = NavMeshPathStatus.PathInvalid;
        public void ClearCorners() { corners = new Vector3[0]; }
    }

    public struct NavMeshHit
    {
        public Vector3 position, normal;
        public float distance;
        public int mask;
        public bool hit;
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, hit = true, mask = areaMask };
            return true;
        }
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.corners = new[] { sourcePosition, targetPosition };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
    }
}
