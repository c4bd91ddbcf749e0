/*
 * Each time this component is enabled, logs the name of every scene object whose AudioSource plays
 * findClip.
 */
using UnityEngine;

public class AudioDebug : MonoBehaviour
{
    public AudioClip findClip;
    AudioSource[] audiosources;

    private void OnEnable()
    {
        audiosources = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audiosources)
            if (source.clip == findClip)
                Debug.Log(source.gameObject.name);
    }
}
