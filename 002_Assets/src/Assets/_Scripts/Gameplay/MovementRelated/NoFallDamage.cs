/*
 * Acts as a trigger: it calls EnableFallDamage on the PlayerMovement found on or above the
 * entering collider, and DisableFallDamage when that collider leaves, passing itself each time.
 */
using UnityEngine;

public class NoFallDamage : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        PlayerMovement pm = other.GetComponentInParent<PlayerMovement>();
        if (pm) pm.EnableFallDamage(this);
    }

    void OnTriggerExit(Collider other)
    {
        PlayerMovement pm = other.GetComponentInParent<PlayerMovement>();
        if (pm) pm.DisableFallDamage(this);
    }
}
