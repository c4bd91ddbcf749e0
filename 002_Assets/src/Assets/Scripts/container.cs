/*
 * Holds a container's name, kind, item list and counters; onStart and onLoad are empty virtual
 * methods that subclasses can override.
 */
using System.Collections.Generic;
using UnityEngine;

public class container : MonoBehaviour
{
    public enum containtype3D { Container, Locker, Fridge, KeyBox }

    public List<ItemInfo> containedItems = new List<ItemInfo>();
    public string containername;
    public containtype3D containtype;
    public int buyback;
    [HideInInspector]
    public int itemsremoved;

    public virtual void onStart(bool fromAdapter = false)
    {
    }

    public virtual void onLoad()
    {
    }
}
