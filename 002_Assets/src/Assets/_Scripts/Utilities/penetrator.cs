/*
 * Launches pooled spikes from this transform. Penetrate raycasts along a direction, and spawnSpike
 * takes the next spike from the pool, gives its PenetratorTravel the start, end and distance, and
 * parents it to the object that was hit. Spikes stuck in the player are released again in the
 * order they arrived.
 */
using System.Collections.Generic;
using UnityEngine;

public class penetrator : MonoBehaviour
{

    private GameObject stickPrefab;
    private ObjectHighlight hlite;
    public LayerMask defaultMask;
    private Collider spikeCollider;
    private GameObject stick;
    public GameObject SpikePrefab;
    private EffectPoolManager spikeManager;
    private List<GameObject> playerStuck;
    private int spikeNo;

    // Use this for initialization
    void Start()
    {
        spikeManager = EffectPool.Instance.getEffectPoolManager(SpikePrefab);
        playerStuck = new List<GameObject>();
    }

    //a spike flies from here along direction and sticks in what it hits
    public void Penetrate(Rigidbody RBody, Vector3 direction)
    {
        RaycastHit hit;
        // The ray reaches 100 m and only hits the layers in defaultMask. A miss spawns nothing.
        if (Physics.Raycast(RBody.position, direction, out hit, 100f, defaultMask))
            spawnSpike(hit.transform, hit.point, Quaternion.LookRotation(direction));
    }

    public void spawnSpike(Transform hitObject, Vector3 HitPoint, Quaternion rot)
    {
        stick = spikeManager.next(transform.position, rot);
        PenetratorTravel travel = stick.GetComponent<PenetratorTravel>();
        travel.startPosition = transform.position;
        travel.travelPosition = HitPoint;
        travel.distance = Vector3.Distance(transform.position, HitPoint);
        // The true argument keeps the spike's world pose at the moment it is parented.
        stick.transform.SetParent(hitObject, true);
        spikeNo++;
        if (hitObject.CompareTag("Player"))
        {
            playerStuck.Add(stick);
            // Each stuck spike schedules one removal 5 s later, and each removal takes the oldest
            // spike in the list.
            Invoke("removeSpike", 5f);
        }
    }

    //spikes in the player fall out after a while
    void removeSpike()
    {
        playerStuck[0].SetActive(false);
        playerStuck.RemoveAt(0);
    }
}
