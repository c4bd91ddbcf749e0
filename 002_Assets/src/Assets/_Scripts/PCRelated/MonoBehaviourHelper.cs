/*
 * Joins prefix and the instance ID; for example, "npc" and 42 give "npc42".
 */
using UnityEngine;

public static class MonoBehaviourHelper
{
    public static string UniqueID(GameObject go, string prefix)
    {
        return prefix + go.GetInstanceID();
    }
}
