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

    }

    private void OnCollisionEnter(Collision collision)
    {

    }

    public void breakBottle()
    {
    }
}
