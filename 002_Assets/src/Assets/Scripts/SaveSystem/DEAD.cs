/*
 * Blocks saving for as long as this component stays enabled.
 */
using UnityEngine;

public class DEAD : MonoBehaviour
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
