using UnityEngine;

public class AugEffectSwitch : MonoBehaviour
{
    public GameObject[] gameObjects;
    public bool isOn;
    void Start()
    {

    }

    public void augSwitch()
    {

    }

    void switchOnOff(bool onOff)
    {

    }
}
