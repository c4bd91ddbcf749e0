/*
 * Sets this object's HP to zero once the linked enemy's HP reaches zero, then disables itself so
 * this happens only once.
 */
using System.Resources;
using UnityEngine;

public class AnHero : MonoBehaviour
{
    public HealthScript enemy;

    public HealthScript selfToKill
    {
        get
        {
            return GetComponent<HealthScript>();
        }
    }
    void Start()
    {

    }
    void Update()
    {
        if (enemy.HP <= 0)
        {
            selfToKill.HP = 0;
            enabled = false;
        }
    }
}
