using UnityEngine;

public class PlayerGhost : MonoBehaviour
{
    public System.Action onReachedFinish;
}
