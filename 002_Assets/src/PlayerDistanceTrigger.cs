#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using UnityEngine.Events;

public class PlayerDistanceTrigger : MonoBehaviour
{
    public Trigger[] Triggers;
    public Trigger[] OffTriggers;

    public Transform player;
    public int distancetoactivate = 10;
    public bool didtrigger;
    public bool inverse;
    public bool staytrigger;

    [System.Serializable]
    public struct Trigger
    {
        public string note;
        public UnityEvent assign;
    }

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerMovement>().transform;
    }

    private void OnEnable()
    {
        
    }

    void FixedUpdate()
    {
        if (Vector3.Distance(transform.position, player.position) < distancetoactivate || didtrigger)
        {
            if (!inverse)
            {
                foreach (var t in Triggers)
                {
                    t.assign.Invoke();
                }
            }
            else
            {
                foreach (var t in OffTriggers)
                {
                    t.assign.Invoke();
                }
            }

            if (!staytrigger)
            {
                didtrigger = true;
                this.enabled = false;
            }
        }
        else
        {
            if (inverse)
            {
                foreach (var t in Triggers)
                {
                    t.assign.Invoke();
                }
            }
            else
            {
                foreach (var t in OffTriggers)
                {
                    t.assign.Invoke();
                }
            }
        }
    }
}
