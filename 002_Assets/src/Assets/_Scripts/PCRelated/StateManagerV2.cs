using UnityEngine;

public class StateManagerV2 : MonoBehaviour
{
    public static StateManagerV2 instance;

    void Awake()
    {
        instance = this;
    }

    public void RequestStateSave(bool exitingScene)
    {
    }
}
