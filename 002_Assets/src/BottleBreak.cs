/*
 * Breaks a bottle that is hit faster than breakVelocity. It plays the break clip and particles,
 * hides the mesh and disables the collider, so later impacts raise no collision events. If an
 * AISoundSource is attached, it is queued under its own faction for nearby NPCs to hear.
 */
using UnityEngine;

public class BottleBreak : MonoBehaviour
{
    public float breakVelocity;
    public AudioClip breakSound;
    AudioSource source;
    AISoundSource AIsource;
    public ParticleSystem breakParticle;
    [HideInInspector]
    public Renderer childRenderer;
    void Start()
    {
        source = GetComponent<AudioSource>();
        AIsource = GetComponent<AISoundSource>();
        childRenderer = GetComponentInChildren<Renderer>();
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Uses impact speed: with a breakVelocity of 3, a hit at 4 m/s breaks the bottle.
        if (collision.relativeVelocity.magnitude > breakVelocity) breakBottle();
    }

    public void breakBottle()
    {
        source.PlayOneShot(breakSound);
        if (AIsource) AIsource.activateSound(AIsource.faction);
        breakParticle.Play();
        childRenderer.enabled = false;
        GetComponent<Collider>().enabled = false;
    }
}
