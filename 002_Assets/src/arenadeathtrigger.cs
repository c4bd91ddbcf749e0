using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class arenadeathtrigger : MonoBehaviour
{
    public ArenaModeSpawning arena;
    private float timetilldespawn;

    public void deadfucker()
    {

    }

    IEnumerator despawn()
    {
        yield break;
    }
}
