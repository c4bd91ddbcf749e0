using UnityEngine;

public class PlayerFX : MonoBehaviour
{
    //the possession's screen effect fades in
    public void fadeIn()
    {
        FindObjectOfType<possessVolume>().volumeOnOff(true);
    }
}
