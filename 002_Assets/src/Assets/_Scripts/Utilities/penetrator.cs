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

    }

    public void Penetrate(Rigidbody RBody, Vector3 direction)
    {
    }

    public void spawnSpike(Transform hitObject, Vector3 HitPoint, Quaternion rot)
    {
    }

    void removeSpike()
    {
    }
}
