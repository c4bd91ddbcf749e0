/*
 * Fades the rain object's audio out when a collider on the Player or Ignore Raycast layer enters
 * this trigger, and fades it back in once the last such collider has left. Start defers setup
 * through the SaveHandler's post-load list while a save is loading; otherwise it runs at once.
 * onStart then registers the player if it is already inside, since no enter event fires for a
 * player placed inside by loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RainDisablerInterior : MonoBehaviour
{
    public GameObject music;
    public GameObject rain;
    public int secondsToFade;
    public float customvolume;
    private AudioSource musicsource;
    private float givenvolume;
    /// <summary>
    /// Colliders currently inside; the Contains checks keep each one listed once, so a fade-in
    /// happens only when the count drops back to zero.
    /// </summary>
    List<Collider> collisions = new List<Collider>();
    bool started = false;

    void Start()
    {
        musicsource = music.GetComponent<AudioSource>();
        givenvolume = customvolume;
        SaveHandler sh = FindObjectOfType<SaveHandler>();
        if(sh.currentlyLoadingGame){
            sh.postSaveLoadEvent.Add(onStart);
        } else {
            onStart();
        }
    }

    void onStart() {
        started = true;
        if (PlayerInPlayer.checkPlayerAndSwingPlayer(gameObject) && !collisions.Contains(PlayerInPlayer.getPlayerOrSwingPlayerGameObject().GetComponent<Collider>()))
        {
            collisions.Add(PlayerInPlayer.getPlayerOrSwingPlayerGameObject().GetComponent<Collider>());
            triggerEnterMethod();
        }
    }

    private void OnTriggerEnter(Collider collision)
    {

        if (!collisions.Contains(collision) && ((collision.gameObject.layer == LayerMask.NameToLayer("Player")) || (collision.gameObject.layer == LayerMask.NameToLayer("Ignore Raycast"))))
        {
            collisions.Add(collision);
            triggerEnterMethod();
        }
    }

    void triggerEnterMethod()
    {   
        // Ratio of the set volume to the music's current volume, e.g. given 0.5 and music at 0.25
        // gives 2; if either is zero it falls back to 0.01 rather than dividing by zero.
        if(givenvolume != 0 && musicsource.volume != 0){
            customvolume = givenvolume/musicsource.volume;
        } else {
            customvolume = 0.01f;
        }
        StartCoroutine(FadeOut());

    }

    private void OnTriggerExit(Collider collision)
    {
        // Exits that arrive before onStart are ignored, so the list cannot be emptied before it is
        // seeded.
        if(started)
            if ((collision.gameObject.layer == LayerMask.NameToLayer("Player")) || (collision.gameObject.layer == LayerMask.NameToLayer("Ignore Raycast")))
            {
                collisions.Remove(collision);
                if(collisions.Count == 0){
                    StartCoroutine(smooth.AudioFadeIn(rain));
                }
            }
    }

    IEnumerator FadeOut()
    {
        yield return StartCoroutine(smooth.AudioFadeOut(rain));
    }
}
