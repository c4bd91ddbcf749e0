/*
 * Reports an arena enemy's death. It polls the HealthScript on its parent, tells the arena once
 * when HP reaches zero, and destroys its own object after timetilldespawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class arenadeathtrigger : MonoBehaviour
{
    public ArenaModeSpawning arena;
    private float timetilldespawn;
    private HealthScript health;

    void Start()
    {
        health = GetComponentInParent<HealthScript>();
    }

    void Update()
    {
        if (health.HP > 0)
            return;
        deadfucker();
        // Disabling stops further polling, so the arena's count drops only once. The despawn
        // coroutine keeps running, because disabling a component does not stop its coroutines.
        enabled = false;
    }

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
