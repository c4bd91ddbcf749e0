using UnityEngine;

public class StateManagerV2 : MonoBehaviour
{
    public static StateManagerV2 instance;

    void Awake()
    {
        instance = this;
    }

    //saves the scene's state under its name, before the level changes when exitingScene
    public void RequestStateSave(bool exitingScene)
    {
        FindObjectOfType<SaveHandler>().SaveProcedure(exitingScene, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
