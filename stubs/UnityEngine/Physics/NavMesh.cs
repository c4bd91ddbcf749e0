// Stand-in for Unity's UnityEngine.AI (NavMeshAgent, NavMeshObstacle, NavMeshPath, NavMeshHit): the whole
// world is walkable. An enabled agent with a path moves straight toward its destination at its speed, once per
// physics step (Physics.Step, by Time.fixedDeltaTime), and turns to face its way. Not the game.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance, height = 2f;
        public bool isStopped;
        public Vector3 velocity;
        bool hasPath;
        Vector3 target;
        public bool SetDestination(Vector3 target) { this.target = target; hasPath = true; return true; }

        internal void Step(float dt)
        {
            if (!hasPath || isStopped) { velocity = Vector3.zero; return; }
            Vector3 to = target - transform.position;
            float left = to.magnitude - stoppingDistance;
            if (left <= 0f) { velocity = Vector3.zero; return; }
            velocity = to.normalized * speed;
            transform.position += to.normalized * Mathf.Min(speed * dt, left);
            Vector3 flat = new Vector3(to.x, 0f, to.z);
            if (flat != Vector3.zero) transform.rotation = Quaternion.LookRotation(flat);
        }
    }

    public class NavMeshObstacle : Behaviour { }

    public class NavMeshPath { }

    public struct NavMeshHit { }
}
