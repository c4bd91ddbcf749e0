/*
 * Marks an object as a sound NPCs can hear. activateSound sets its faction and queues it in the
 * AIController's suspiciousSounds. The next LateUpdate tests each listener's distance against
 * range × volumeModifier and then clears the queue. The controllers are found on demand, so
 * activation works even before Start has run.
 */
using UnityEngine;

public class AISoundSource : MonoBehaviour
{
    public AudioSource source;
    public float range;
    public int faction;
    public float ThreatMultiplier;
    [HideInInspector]
    public AIController AIcontroller;
    [HideInInspector]
    public SoundController soundController;
    [HideInInspector]
    public shotEffectBatch effBatch;
    bool started = false;
    public float volumeModifier = 1;
    private SoundController.audioDatas audioDats;
    int activations;
    int audioListPosition;

    void Start()
    {
        if (!started)
            onStart();
    }

    public void onStart()
    {
        grabControllers();
        started = true;
    }
    void grabControllers()
    {
        AIcontroller = FindObjectOfType<AIController>();
        soundController = FindObjectOfType<SoundController>();
    }

    public void activateSound(int factionToSet)
    {
        if (!started)
            onStart();
        faction = factionToSet;
        // Adding an already queued sound does nothing.
        AIcontroller.suspiciousSounds.Add(this);
    }
    public void deactivateSound()
    {
        AIcontroller.suspiciousSounds.Remove(this);
    }
}
