/*
 * Air path node holding a squad number and the nodes reachable from it.
 */
using System.Collections.Generic;
using UnityEngine;

public class airnode : MonoBehaviour
{
    public int hind_squad;
   public List<airnode> reachablenodes;

    private void OnDrawGizmos()
    {

    }
}
