/*
 * A quest step fired by useQuestObject: it marks itself used, switches the listed objects on or
 * off, invokes the Triggers' events, sets assignedIndex on the VIDE_Assign overrides, and sets
 * situations on the NPC conversations. Start defers onStart by 0.01 s. onStart re-applies the
 * object switches only if AlreadyBeenActivated is already true. Otherwise it changes nothing.
 */
using UnityEngine;
using UnityEngine.Events;

public class QuestAction : MonoBehaviour
{
    /// <summary>
    /// When false, any use after the first returns before doing anything.
    /// </summary>
    public bool multipleUse;
    [System.Serializable]
    public struct Trigger
    {
        public string note;
        public UnityEvent assign;
    }
    [System.Serializable]
    public struct NPCDialogOverride
    {
        public NPCConversation NPCconv;
        public int NPCoverrideInt;
    }
    
    public string questActionDescribtion;
    public string questCompleteAction;

    public GameObject[] activatedGameobjects;
    public GameObject[] deactivatedGameobjects;
    jokeinteraction jokeint;
    [SerializeField]
    public Trigger[] Triggers;
    public bool destroyonuse;
    public bool usable;
    public questOverride[] questOverrides;
    public NPCDialogOverride[] dialogOverrides;

    /// <summary>
    /// Set only by useQuestObject, and it gates both switching methods, so they do nothing before
    /// the first use.
    /// </summary>
    private bool AlreadyBeenActivated;

    [System.Serializable]
    public struct questOverride
    {
        public string note;
        public VIDE_Assign assign;
        public int overrideInt;
    }

    // Start is called before the first frame update
    void Start()
    {
        //onstart after objects are created and added to pcs etc
        Invoke("onStart", 0.01f);
    }
    public void onStart()
    {
        activateQuestObject();
        deactivateQuestObject();
    }

    //after use (also when started again after a load) its objects stay switched
    public void activateQuestObject()
    {
        if (!AlreadyBeenActivated)
            return;
        foreach (GameObject g in activatedGameobjects)
            g.SetActive(true);
    }

    public void deactivateQuestObject()
    {
        if (!AlreadyBeenActivated)
            return;
        foreach (GameObject g in deactivatedGameobjects)
            g.SetActive(false);
    }

    public void useQuestObject()
    {
        if (AlreadyBeenActivated && !multipleUse)
            return;
        // Set before the switches run, because both switching methods return early while it is
        // false.
        AlreadyBeenActivated = true;
        activateQuestObject();
        deactivateQuestObject();
        foreach (Trigger t in Triggers)
            t.assign.Invoke();
        foreach (questOverride q in questOverrides)
            q.assign.assignedIndex = q.overrideInt;
        foreach (NPCDialogOverride d in dialogOverrides)
            d.NPCconv.setSituation(d.NPCoverrideInt);
        // Destroyed last, after every event and override has run.
        if (destroyonuse)
            Destroy(gameObject);
    }


    public void updateJoke()
    {
    }


}
