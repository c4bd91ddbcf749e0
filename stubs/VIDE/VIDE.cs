// Stand-in for the VIDE Dialogues asset (namespace VIDE_Data): a small dialogue runner over nodes the host or the
// game fills in VIDE_Assign.dialogues (the VIDE editor's .json files are not read). Player nodes offer comments
// (choices, next[i] per comment); NPC nodes show their comments one per Next() then go to next[0]; action nodes
// send their method (with actionArg) to the VIDE_Assign's GameObject, as VIDE's action nodes do, and go on at once.
// A next of -1 or a missing node ends the dialogue. Not the game.
using System.Collections.Generic;
using UnityEngine;

namespace VIDE_Data
{
    public static class VD
    {
        public class Node
        {
            public int nodeID;
            public bool isPlayer;
            public string[] comments = new string[0];
            public int[] next = { -1 };
            public string action;
            public object actionArg;
        }
        public class Dialogue
        {
            public List<Node> nodes = new List<Node>();
        }
        public class NodeLines { public string[] Location; }
        public class NodeData
        {
            public int nodeID = -1, commentIndex;
            public bool isPlayer;
            public string[] comments = new string[0];
            public NodeLines nodes = new NodeLines();   // nodes.Location, when set, replaces the NPC nodes' lines
        }
        public class NPCInfo
        {
            public string name = "", nickname = "";
            public string[] comments = { "" };
        }
        public struct Action { public int nodeID; public Action(int nodeID) { this.nodeID = nodeID; } }
        public struct Comment { public int commentIndex; public Comment(int commentIndex) { this.commentIndex = commentIndex; } }
        public static NPCInfo assignedDefaultNPC = new NPCInfo();
        public static NodeData nodeData = new NodeData();
        public static VIDE_Assign assigned;
        public static bool isActive;
        public static int CameraOverride;
        static Dialogue dialogue;
        static Node current;
        static int startNode, startComment, jumpTo = -1;

        public static void Assign(VIDE_Assign a) { assigned = a; }

        public static void BeginDialogue(VIDE_Assign a)
        {
            assigned = a;
            if (a == null || a.assignedIndex < 0 || a.assignedIndex >= a.dialogues.Count)
            {
                Debug.LogError("VD.BeginDialogue: no dialogue at assignedIndex " + (a == null ? -1 : a.assignedIndex));
                return;
            }
            dialogue = a.dialogues[a.assignedIndex];
            isActive = true;
            int node = startNode, comment = startComment;
            startNode = 0; startComment = 0; jumpTo = -1;
            Enter(node, comment);
        }

        public static void Next()
        {
            if (!isActive) return;
            int to;
            if (jumpTo >= 0) to = jumpTo;
            else if (current.isPlayer) to = NextOf(current, nodeData.commentIndex);
            else if (nodeData.commentIndex < nodeData.comments.Length - 1) { nodeData.commentIndex++; return; }
            else to = NextOf(current, 0);
            jumpTo = -1;
            Enter(to, 0);
        }

        public static void EndDialogue()
        {
            isActive = false;
            dialogue = null; current = null; jumpTo = -1;
        }

        public static void SetNode(int nodeID) { SetNode(nodeID, 0); }
        public static void SetNode(int nodeID, int commentIndex)
        {
            if (!isActive) { startNode = nodeID; startComment = commentIndex; return; }
            jumpTo = -1;
            Enter(nodeID, commentIndex);
        }

        public static void OverrideActionNode(Action action) { jumpTo = action.nodeID; }

        public static void OverrideCommentNode(Comment comment)
        {
            CameraOverride = comment.commentIndex;
            nodeData.commentIndex = comment.commentIndex;
        }

        static int NextOf(Node n, int i) { return i >= 0 && i < n.next.Length ? n.next[i] : -1; }

        static void Enter(int nodeID, int commentIndex)
        {
            for (int hops = 0; isActive; hops++)
            {
                current = hops < 1000 ? dialogue.nodes.Find(n => n.nodeID == nodeID) : null;
                if (current == null) { EndDialogue(); return; }
                if (current.action == null) break;
                Node action = current;
                jumpTo = -1;
                if (assigned) Host.Send(assigned.gameObject, action.action, action.actionArg, action.actionArg != null);
                if (!isActive || current != action) return;
                nodeID = jumpTo >= 0 ? jumpTo : NextOf(current, 0);
                jumpTo = -1; commentIndex = 0;
            }
            if (!isActive) return;
            nodeData.nodeID = current.nodeID;
            nodeData.isPlayer = current.isPlayer;
            nodeData.comments = !current.isPlayer && nodeData.nodes.Location != null ? nodeData.nodes.Location : current.comments;
            nodeData.commentIndex = commentIndex;
        }
    }
}

public class VIDE_Assign : MonoBehaviour
{
    public int assignedIndex;
    public List<VIDE_Data.VD.Dialogue> dialogues = new List<VIDE_Data.VD.Dialogue>();
}
