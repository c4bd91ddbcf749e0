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
    List<Collider> collisions = new List<Collider>();
    bool started = false;

    void Start()
    {
        musicsource = music.GetComponent<AudioSource>();
        SaveHandler sh = FindObjectOfType<SaveHandler>();
        if(sh.currentlyLoadingGame){
            sh.postSaveLoadEvent.Add(onStart);
        } else {
            onStart();
        }
    }

    void onStart() {
        started = true;
        if (PlayerInPlayer.checkPlayerAndSwingPlayer(gameObject))
        {
            collisions.Add(PlayerInPlayer.getPlayerOrSwingPlayerGameObject().GetComponent<Collider>());
            triggerEnterMethod();
        }
    }

    private void OnTriggerEnter(Collider collision)
    {

        if ((collision.gameObject.layer == LayerMask.NameToLayer("Player")) || (collision.gameObject.layer == LayerMask.NameToLayer("Ignore Raycast")))
        {
            collisions.Add(collision);
            triggerEnterMethod();
        }
    }

    void triggerEnterMethod()
    {   
        if(customvolume != 0){
            customvolume = customvolume/musicsource.volume;
        } else {
            customvolume = 0.01f;
        }
        StartCoroutine(FadeOut());

    }

    private void OnTriggerExit(Collider collision)
    {
        if(started)
            if ((collision.gameObject.layer == LayerMask.NameToLayer("Player")) || (collision.gameObject.layer == LayerMask.NameToLayer("Ignore Raycast")))
            {
                collisions.Remove(collision);
                if(collisions.Count == 0){
                    StartCoroutine(FadeOut());
                }
            }
    }

    IEnumerator FadeOut()
    {
        yield return StartCoroutine(smooth.AudioFadeOut(rain));
    }
}
