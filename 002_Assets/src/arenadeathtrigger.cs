using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class arenadeathtrigger : MonoBehaviour
{
    public ArenaModeSpawning arena;
    private float timetilldespawn;

    public void deadfucker()
    {
        arena.decreasecount();
        StartCoroutine(despawn());
    }

    IEnumerator despawn()
    {
        yield return new WaitForSeconds(timetilldespawn);
        Destroy(gameObject);
    }
}
