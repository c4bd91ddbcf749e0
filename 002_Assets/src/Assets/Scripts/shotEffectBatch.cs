/*
 * fireShot turns effectHolder to face along start to end, then plays every ParticleSystem under
 * it, including one on effectHolder itself.
 */
using UnityEngine;

public class shotEffectBatch : MonoBehaviour
{
    public Transform effectHolder;
    [HideInInspector]
    public Vector3 start;
    [HideInInspector]
    public Vector3 end;

    public void fireShot()
    {
        effectHolder.rotation = Quaternion.LookRotation(end - start);
        foreach (ParticleSystem ps in effectHolder.GetComponentsInChildren<ParticleSystem>())
            ps.Play();
    }
}
