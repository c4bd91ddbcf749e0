/*
 * Gives any code the player's PlayerController through a lazily found static instance, and lets it
 * freeze movement or hide the third-person body renderers. The getter first looks for an object
 * tagged Player, then for any PlayerMovement, and adds a PlayerController if the object it finds
 * has none.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    static PlayerController inst;
    public static PlayerController instance
    {
        get
        {
            // Unity's == treats a destroyed component as null, so a destroyed player triggers a
            // fresh search on the next access.
            if (inst == null)
            {
                GameObject player = GameObject.FindWithTag("Player");
                if (player == null && FindObjectOfType<PlayerMovement>() != null)
                    player = FindObjectOfType<PlayerMovement>().gameObject;
                if (player != null)
                    inst = player.GetComponent<PlayerController>() ? player.GetComponent<PlayerController>() : player.AddComponent<PlayerController>();
            }
            return inst;
        }
    }

    public PlayerFX fx;
    [HideInInspector]
    public EnemyController escortingNPC;
    [HideInInspector]
    public List<EnemyController> talkedBefore = new List<EnemyController>();
    [HideInInspector]
    public bool frozen;

    public PlayerMovement move => GetComponent<PlayerMovement>();
    public CharacterController CC => GetComponent<CharacterController>();

    void Awake()
    {
        inst = this;
        if (fx == null)
            fx = GetComponentInChildren<PlayerFX>();
    }

    public void Freeze(bool freeze)
    {
        // frozen is recorded even when no PlayerMovement exists; in that case there is nothing to
        // disable.
        frozen = freeze;
        if (move)
            move.enabled = !freeze;
    }

    //the first-person view must not show the third-person-only body parts
    public void HideUnseenPlayer()
    {
        foreach (Renderer r in CameraPivot.instance.characterparts)
            r.enabled = false;
    }
}
