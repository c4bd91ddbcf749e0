/*
 * Holds a save block while enabled and releases it when disabled.
 */
using UnityEngine;

public class MiniGame : MonoBehaviour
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
