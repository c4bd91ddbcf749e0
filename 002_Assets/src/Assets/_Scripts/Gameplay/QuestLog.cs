using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System;

public class QuestLog : MonoBehaviour
{
    //akin to the quest list here https://docs.unity3d.com/2019.3/Documentation/Manual/UICreatingExpandableScrollingList.html
    //quest objectives just get appended to the log when they're complete
    public QuestLogEntry LogEntry;

    public RectTransform content;
    public JournalMessage logMessage;

    bool started;

    [SerializeField]
    public struct conversation
    {
        public NPCConversation convo;
        public List<Vector2Int> convolist;
        public List<string> NPCNames;
    }
    [Serializable]
    public struct questLogItem
    {
        public string name;
        [TextArea]public string questDescription;
        public Texture2D[] attachedImages; //how many pictures does this quest get?
        public bool AppearOnStart;
    }
    public List<conversation> conversations;
    [SerializeField]
    public struct readable
    {
        public newspaper Readable;
        public frob frob;
    }
    public List<readable> readables;
    NPCConversation currentconvo;
    NPCConversation previousconvo;
    List<KeyValuePair<Vector2Int, string>> currentnodes;

    public RectTransform convocontent;
    public dialogLogItem DialogItem;
    public dialogLogItem ReadableItem;
    public RectTransform characterContent;
    public RectTransform readableContent;
    public RectTransform readContent;

    public ScrollRect[] scrollRects;

    public Dictionary<questLogItem,QuestLogEntry> displayedQuests;

    List<GameObject> convoList;

    [HideInInspector]public List<Tuple<GameObject,int>> savedQuestLogs = new List<Tuple<GameObject, int>>();
    [HideInInspector]public List<GameObject> readableLogGameObjects = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        //onstart after objects are created and added to pcs etc
        Invoke("onStart", 0.01f);
    }

    void onStart()
    {
        started = true;
    }
    public void addObjective(questLogItem entry, GameObject source, int sourceIndex, bool fromAdapter = false)
    {
    }

    public void removedObjective(questLogItem entry)
    {
    }

    public void ResizeContents()
    {
    }

    public void endConvo()
    {
        
    }
    

    public void addConversationLog(NPCConversation convo, Vector2Int node, string npcName)
    {
    }

    public void clickDialogItem(int convoNumber)
    {
    }

    public void addReadable(newspaper paper, frob Frobb)
    {
    }

    public void clickReadable(int readNumber)
    {
    }

    public void ClearEverything()
    {
        //clears scroll windows
        foreach(GameObject gO in convoList)
        {
            Destroy(gO);
        }

        foreach(QuestLogEntry q in displayedQuests.Values)
        {
            Destroy(q.gameObject);
        }
        displayedQuests.Clear();
    }
}
