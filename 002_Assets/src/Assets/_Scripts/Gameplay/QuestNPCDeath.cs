/*
 * On NPC death, applies the same assignedIndex and dialogue-situation overrides that QuestAction
 * applies on use.
 */
using UnityEngine;

public class QuestNPCDeath : MonoBehaviour {
    
    public QuestAction.questOverride[] questOverrides;
    public QuestAction.NPCDialogOverride[] dialogOverrides;

    public void QuestDeath()
    {
        foreach (QuestAction.questOverride q in questOverrides)
            q.assign.assignedIndex = q.overrideInt;
        foreach (QuestAction.NPCDialogOverride d in dialogOverrides)
            d.NPCconv.setSituation(d.NPCoverrideInt);
    }
}
