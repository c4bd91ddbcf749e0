#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using UnityEngine.Events;

public class PlayerDistanceHack : MonoBehaviour
{
    public GameObject[] objectsToActivateOrDeactivate;
    public Transform player;
    public int distancetoactivate = 10;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, distancetoactivate);
    }

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerMovement>().transform;
        foreach (var o in objectsToActivateOrDeactivate)
        {
            o.SetActive(false);
        }
    }
    void FixedUpdate()
    {
        if (Vector3.Distance(transform.position, player.position) < distancetoactivate)
        {
            foreach (var o in objectsToActivateOrDeactivate)
            {
                o.SetActive(true);
            }
        }
        else
        {
            foreach (var o in objectsToActivateOrDeactivate)
            {
                o.SetActive(false);
            }
        }
    }
}
