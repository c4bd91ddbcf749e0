/*
 * Keeps an inspector-set array of squads, each with a state and a member list, and changes a
 * squad's state by its index. becomeAngerZone only moves a squad from Calm to AngerZone. removeNPC
 * strips null members and the given persistent ID from every squad.
 */
using System.Collections.Generic;
using UnityEngine;

public enum SquadStates { Calm, AngerZone, Angered }

public class squadAIController : MonoBehaviour
{
    [System.Serializable]
    public class Squad
    {
        public SquadStates State;
        public List<EnemyController> members = new List<EnemyController>();
    }

    public Squad[] squaddies;

    public void becomeAngerZone(int squad)
    {
        if (squaddies[squad].State == SquadStates.Calm)
            squaddies[squad].State = SquadStates.AngerZone;
    }

    public void becomeAngered(int squad)
    {
        // Returning early makes becomeAngered act only once per squad, so members and zones are
        // not told again.
        if (squaddies[squad].State == SquadStates.Angered)
            return;
        squaddies[squad].State = SquadStates.Angered;
        foreach (EnemyController ec in squaddies[squad].members)
            ec.becomeHostileToPlayer();
        // Every NPCBadAreaDetect in the scene receives the squad index, not only zones tied to
        // this squad.
        foreach (NPCBadAreaDetect zone in FindObjectsOfType<NPCBadAreaDetect>())
            zone.becomeAngered(squad);
    }

    public void removeNPC(int persistentID)
    {
        foreach (Squad s in squaddies)
            s.members.RemoveAll(ec => ec == null || ec.hp.seeded.persistentID == persistentID);
    }
}
