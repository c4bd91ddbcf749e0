/*
 * startConversation stores the NPCConversation and the current frame, blocks saving, passes the
 * NPC's transform to PlayerMovement and shows the first node. In later frames LateUpdate waits for
 * a number key on player nodes or the Interact bind on other nodes, then nextNode calls VD.Next
 * and showNode. Once VD.isActive is false, showNode calls endConversation, which releases the save
 * block and the player and clears npc, so LateUpdate does nothing after that.
 */
using UnityEngine;
using UnityEngine.UI;
using VIDE_Data;

//shows the running VIDE dialogue: the NPC's line or the player's numbered choices
public class UIConversationPanel : MonoBehaviour
{
    public Text text;
    [HideInInspector] public NPCConversation npc;
    Keybind interactBind;
    int startFrame;
    bool started;

    void Start()
    {
        // onStart may already have run if something called it before Start; the flag stops the
        // bind from being loaded twice.
        if (!started)
            onStart();
    }

    public void onStart()
    {
        interactBind = KeybindManager.instance.loadNamedBind("Interact");
        started = true;
    }

    public void startConversation(NPCConversation conversation)
    {
        npc = conversation;
        startFrame = Time.frameCount;
        SaveSystem.BlockSave(this);
        PlayerMovement.INSTANCE.startConversation(npc.transform);
        showNode();
    }

    //after the Updates, so the key that started or ended the talk is not taken again by ObjectHighlight
    void LateUpdate()
    {
        // Skipping the frame startConversation ran in keeps the key press that opened the talk
        // from also advancing the first node.
        if (npc == null || Time.frameCount == startFrame)
            return;
        if (VD.nodeData.isPlayer)
        {
            // Alpha1 + i maps choice 0 to key 1 and choice 2 to key 3, because the Alpha KeyCodes
            // are consecutive.
            for (int i = 0; i < VD.nodeData.comments.Length; i++)
                if (Input.GetKeyDown(KeyCode.Alpha1 + i))
                {
                    VD.nodeData.commentIndex = i;
                    nextNode();
                    return;
                }
        }
        else if (interactBind.pressed)
            nextNode();
    }

    void nextNode()
    {
        VD.Next();
        showNode();
    }

    void showNode()
    {
        if (!VD.isActive)
        {
            endConversation();
            return;
        }
        if (VD.nodeData.isPlayer)
        {
            text.text = "";
            for (int i = 0; i < VD.nodeData.comments.Length; i++)
                text.text += (i + 1) + ". " + VD.nodeData.comments[i] + "\n";
            return;
        }
        text.text = VD.nodeData.comments[VD.nodeData.commentIndex];
        // Only NPC lines are logged. The key pairs nodeID with commentIndex, for example node 4,
        // comment 0 gives (4, 0).
        FindObjectOfType<QuestLog>().addConversationLog(npc, new Vector2Int(VD.nodeData.nodeID, VD.nodeData.commentIndex), npc.NPCName);
    }

    public void endConversation()
    {
        if (VD.isActive)
            VD.EndDialogue();
        FindObjectOfType<QuestLog>().endConvo();
        if (npc.EC)
            npc.EC.endConv();
        PlayerMovement.INSTANCE.endConversation();
        SaveSystem.UnblockSave(this);
        text.text = "";
        npc = null;
    }
}
