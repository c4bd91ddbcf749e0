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
    public void triggerevent(int whichbool)
    {
        if (triggerlist[whichbool].blocked)
            return;
        debugQuestNum = whichbool;
        inputRecord += (char)whichbool;
        if (triggerlist[whichbool].requirednpc != null && triggerlist[whichbool].requirednpc.dead)
        {
            triggerevent(triggerlist[whichbool].altifdead);
            return;
        }
        foreach (Trigger t in triggerlist[whichbool].trigger)
            t.assign.Invoke();
    }

    //Blocks triggering a quest event
    public void blockevents(int whichbool)
    {
        triggers t = triggerlist[whichbool];
        t.blocked = true;
        triggerlist[whichbool] = t;
    }

    //Unblocks triggering a quest event
    public void unblockevents(int whichbool)
    {
        triggers t = triggerlist[whichbool];
        t.blocked = false;
        triggerlist[whichbool] = t;
    }

    //Delayed trigger of quest events by invoke, started from an event
    public void DelayedTriggerEvent(int i)
    {
        invokedQuestNum = i;
        Invoke("DelayedTrigger", 0.1f);
    }

    void DelayedTrigger()
    {
        triggerevent(invokedQuestNum);
    }
}
