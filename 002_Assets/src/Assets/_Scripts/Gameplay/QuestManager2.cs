/*
 * Fires quest events by index from triggerlist. A blocked entry does nothing, and an entry whose
 * required NPC is dead runs its altifdead entry instead. Blocking and unblocking rewrite the list
 * element, and DelayedTriggerEvent fires one index 0.1 s later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class questmanagerTUTORIAL : MonoBehaviour
{
    //public invalidation values 
    public bool exitedchambernormalway;
    public bool haslightbulb;
    public bool betrayedtopsr;
    public bool betrayedtoussr;
    public bool killedbarman;
    public bool killedpsr;
    public bool killedussr;

    [System.Serializable]
    public struct Trigger
    {
        public string note;
        public UnityEvent assign;
    }

    [System.Serializable]
    public struct triggers
    {
        public string name;
        public bool blocked;
        public Trigger[] trigger;
        public characteralivetracker requirednpc;
        public int altifdead;
    }

    public List<triggers> triggerlist;

    [HideInInspector]
    public int debugQuestNum = 0;
    [HideInInspector]
    public string inputRecord = "";
    private int invokedQuestNum;

    //Triggers a quest event
    public void triggerevent(int index)
    {
        // A blocked entry leaves no debug record either.
        if (triggerlist[index].blocked)
            return;
        debugQuestNum = index;
        // Appends the character with that code, so index 65 adds 'A'.
        inputRecord += (char)index;
        if (triggerlist[index].requirednpc != null && triggerlist[index].requirednpc.dead)
        {
            // The alternate index goes through the same blocked and dead checks, and the original
            // entry's triggers are skipped.
            triggerevent(triggerlist[index].altifdead);
            return;
        }
        foreach (Trigger t in triggerlist[index].trigger)
            t.assign.Invoke();
    }

    //Blocks triggering a quest event
    public void blockevents(int index)
    {
        // triggers is a struct, so the copy must be written back into the list, or the change
        // would be lost.
        triggers t = triggerlist[index];
        t.blocked = true;
        triggerlist[index] = t;
    }

    //Unblocks triggering a quest event
    public void unblockevents(int index)
    {
        triggers t = triggerlist[index];
        t.blocked = false;
        triggerlist[index] = t;
    }

    //Delayed trigger of quest events by invoke, started from an event
    public void DelayedTriggerEvent(int i)
    {
        // Only one pending index is stored, so two calls within 0.1 s both fire the later index.
        invokedQuestNum = i;
        Invoke("DelayedTrigger", 0.1f);
    }

    void DelayedTrigger()
    {
        triggerevent(invokedQuestNum);
    }
}
