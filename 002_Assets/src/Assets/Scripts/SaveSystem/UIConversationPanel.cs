using UnityEngine;

public class UIConversationPanel : MonoBehaviour
{
}
