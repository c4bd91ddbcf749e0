using UnityEngine;

public class AudioDebug : MonoBehaviour
{
    public AudioClip findClip;
    AudioSource[] audiosources;

    private void OnEnable()
    {

    }
}
