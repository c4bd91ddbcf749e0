using UnityEngine;

public class QuestNPCDeath : MonoBehaviour {
    
    public QuestAction.questOverride[] questOverrides;
    public QuestAction.NPCDialogOverride[] dialogOverrides;

    public void QuestDeath()
    {
        
    }
}
