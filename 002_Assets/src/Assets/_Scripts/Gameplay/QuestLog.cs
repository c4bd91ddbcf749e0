/*
 * Keeps three journal lists. Quest objectives appear as QuestLogEntry rows under content, keyed by
 * their questLogItem. Conversations get one button each, with lines stored as (node, comment)
 * pairs. Readables get one button per newspaper. Clicking a button clears its detail panel and
 * rebuilds it. savedQuestLogs records the source object and index of each objective, and removal
 * matches them again through the source's NPCConversation.questLogItems. ResizeContents stacks the
 * objective rows and must run after any change in their height.
 */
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

    [Serializable]
    public struct conversation
    {
        public NPCConversation convo;
        public int dialogueIndex; //the NPC's dialogue when the talk was logged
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
    [Serializable]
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

    /// <summary>
    /// Keyed by the struct's value, so two items with equal field values count as the same
    /// objective.
    /// </summary>
    public Dictionary<questLogItem,QuestLogEntry> displayedQuests = new Dictionary<questLogItem, QuestLogEntry>();

    List<GameObject> convoList = new List<GameObject>();

    /// <summary>
    /// Each pair holds an objective's source object and its index into that object's
    /// NPCConversation.questLogItems.
    /// </summary>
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
        // An objective that is already shown is ignored, and so is its source record.
        if (displayedQuests.ContainsKey(entry))
            return;
        QuestLogEntry q = Instantiate(LogEntry, content);
        q.log = this;
        displayedQuests.Add(entry, q);
        savedQuestLogs.Add(new Tuple<GameObject, int>(source, sourceIndex));
        q.setQuestLogEntry(entry);
        // The journal notice shows unless the call came with fromAdapter or no logMessage is set.
        if (!fromAdapter && logMessage)
            logMessage.gameObject.SetActive(true);
    }

    public void removedObjective(questLogItem entry)
    {
        if (!displayedQuests.ContainsKey(entry))
            return;
        Destroy(displayedQuests[entry].gameObject);
        displayedQuests.Remove(entry);
        // Every recorded source must carry an NPCConversation, and each record whose indexed item
        // equals the entry is dropped.
        savedQuestLogs.RemoveAll(t => t.Item1.GetComponent<NPCConversation>().questLogItems[t.Item2].Equals(entry));
        // Destroy is deferred, but the entry is already out of the dictionary, so the new layout
        // leaves its row out.
        ResizeContents();
    }

    //rows one under the other, the content as tall as all of them
    public void ResizeContents()
    {
        float height = 0;
        // For example, rows of height 40, 120 and 40 sit at y 0, -40 and -160, and the content
        // becomes 200 tall.
        foreach (QuestLogEntry q in displayedQuests.Values)
        {
            q.rect.anchoredPosition = new Vector2(q.rect.anchoredPosition.x, -height);
            height += q.rect.sizeDelta.y;
        }
        content.sizeDelta = new Vector2(content.sizeDelta.x, height);
    }

    public void endConvo()
    {
        // Clearing the current conversation makes the next logged line start a new entry, even
        // from the same NPC.
        previousconvo = currentconvo;
        currentconvo = null;
    }
    

    public void addConversationLog(NPCConversation convo, Vector2Int node, string npcName)
    {
        // Consecutive lines from one conversation are appended, and a new entry and button are
        // made only when the conversation changes.
        if (convo != currentconvo)
        {
            currentconvo = convo;
            // The dialogue index is captured now, so a later click shows the dialogue that was
            // active when the talk happened.
            conversations.Add(new conversation { convo = convo, dialogueIndex = convo.assign.assignedIndex, convolist = new List<Vector2Int>(), NPCNames = new List<string>() });
            // A fresh local for each call, so each button's lambda keeps its own index.
            int convoNumber = conversations.Count - 1;
            dialogLogItem item = Instantiate(DialogItem, characterContent);
            item.text.text = npcName;
            item.button.onClick.AddListener(() => clickDialogItem(convoNumber));
            convoList.Add(item.gameObject);
        }
        // The line always goes to the last entry, which is the current conversation.
        conversations[conversations.Count - 1].convolist.Add(node);
        conversations[conversations.Count - 1].NPCNames.Add(npcName);
    }

    //shows the lines of that conversation, node x comment y of the NPC's dialogue
    public void clickDialogItem(int convoNumber)
    {
        // Old lines are destroyed at the end of the frame, after the new ones are already added.
        foreach (Transform t in convocontent)
            Destroy(t.gameObject);
        conversation c = conversations[convoNumber];
        VIDE_Data.VD.Dialogue d = c.convo.assign.dialogues[c.dialogueIndex];
        for (int i = 0; i < c.convolist.Count; i++)
        {
            dialogLogItem line = Instantiate(DialogItem, convocontent);
            // x picks the node by nodeID and y the comment within it. For example, (3, 1) shows
            // node 3's second comment.
            line.text.text = c.NPCNames[i] + ": " + d.nodes.Find(n => n.nodeID == c.convolist[i].x).comments[c.convolist[i].y];
            convoList.Add(line.gameObject);
        }
    }

    public void addReadable(newspaper paper, frob Frobb)
    {
        // Duplicates are detected by the newspaper reference.
        if (readables.Exists(r => r.Readable == paper))
            return;
        readables.Add(new readable { Readable = paper, frob = Frobb });
        readableLogGameObjects.Add(Frobb.gameObject);
        // Captured for each call, like convoNumber, so each button opens its own readable.
        int readNumber = readables.Count - 1;
        dialogLogItem item = Instantiate(ReadableItem, readableContent);
        item.text.text = paper.title;
        item.button.onClick.AddListener(() => clickReadable(readNumber));
        convoList.Add(item.gameObject);
    }

    public void clickReadable(int readNumber)
    {
        foreach (Transform t in readContent)
            Destroy(t.gameObject);
        dialogLogItem page = Instantiate(ReadableItem, readContent);
        page.text.text = readables[readNumber].Readable.text;
        convoList.Add(page.gameObject);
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
        savedQuestLogs.Clear();
        readables.Clear();
        readableLogGameObjects.Clear();
    }
}
