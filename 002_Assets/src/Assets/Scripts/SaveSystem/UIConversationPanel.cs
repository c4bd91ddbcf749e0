using UnityEngine;

public class UIConversationPanel : MonoBehaviour
{
    void OnEnable()
    {
        SaveSystem.BlockSave(this);
    }

    void OnDisable()
    {
        SaveSystem.UnblockSave(this);
    }
}
