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
    }

    public void onStart()
    {
    }
    void grabControllers()
    {
    }

    public void activateSound(int factionToSet)
    {

    }
    public void deactivateSound()
    {

    }
}
