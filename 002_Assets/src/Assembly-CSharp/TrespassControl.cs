/*
 * Tracks the NPCBadAreaDetect zones currently entered. trespassing holds while at least one
 * remains, and add ignores a zone already listed.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrespassControl : MonoBehaviour
{
    public List<NPCBadAreaDetect> zones = new List<NPCBadAreaDetect>();

    public bool trespassing => zones.Count > 0;

    public void add(NPCBadAreaDetect zone)
    {
        if (!zones.Contains(zone))
            zones.Add(zone);
    }

    public void remove(NPCBadAreaDetect zone)
    {
        zones.Remove(zone);
    }
}
