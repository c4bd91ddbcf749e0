/*
 * Switches a set of GameObjects on or off together. Start applies the isOn value from the
 * inspector, and each augSwitch call flips it.
 */
using UnityEngine;

public class AugEffectSwitch : MonoBehaviour
{
    public GameObject[] gameObjects;
    public bool isOn;
    void Start()
    {
        switchOnOff(isOn);
    }

    public void augSwitch()
    {
        isOn = !isOn;
        switchOnOff(isOn);
    }

    void switchOnOff(bool onOff)
    {
        foreach (GameObject go in gameObjects)
            go.SetActive(onOff);
    }
}
