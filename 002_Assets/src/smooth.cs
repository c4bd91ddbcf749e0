/*
 * Coroutines that fade a GameObject's AudioSource linearly over fadeTime seconds of scaled time:
 * out to silence, then stop it; or in from zero to its set volume. Both end at once if there is no
 * AudioSource.
 */
using System.Collections;
using UnityEngine;

public static class smooth
{
    public static IEnumerator AudioFadeOut(GameObject audioObject, float fadeTime = 1f)
    {
        AudioSource source = audioObject.GetComponent<AudioSource>();
        if (source == null)
            yield break;
        float startVolume = source.volume;
        while (source.volume > 0f)
        {
            // Each frame removes a share of the start volume; for example, a start volume of 1 and
            // a fadeTime of 2 lose 0.5 per second.
            source.volume -= startVolume * Time.deltaTime / fadeTime;
            yield return null;
        }
        source.Stop();
        // The stopped source gets its original volume back, ready for its next play.
        source.volume = startVolume;
    }

    public static IEnumerator AudioFadeIn(GameObject audioObject, float fadeTime = 1f)
    {
        AudioSource source = audioObject.GetComponent<AudioSource>();
        if (source == null)
            yield break;
        float endVolume = source.volume;
        source.volume = 0f;
        source.Play();
        while (source.volume < endVolume)
        {
            source.volume += endVolume * Time.deltaTime / fadeTime;
            yield return null;
        }
        source.volume = endVolume;
    }
}
