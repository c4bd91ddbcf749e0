using UnityEngine;

public class PlayerFX : MonoBehaviour
{
    public void fadeIn()
    {
    }
}
