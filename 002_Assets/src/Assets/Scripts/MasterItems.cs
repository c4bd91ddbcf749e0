/*
 * Holds one separately named ItemInfo and an ItemInfo array, with no logic.
 */
using UnityEngine;

public class MasterItems : MonoBehaviour
{
    public ItemInfo np182;
    public ItemInfo[] items;
}
