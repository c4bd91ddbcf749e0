/*
 * Tracks which squads have died, to pick story branches. Losing the Polish squad is detected by
 * polling polehealth, while the other branch is set only by an outside call to deadcommies2.
 * loveplayer calms a squad and clears its members' anger.
 */
using UnityEngine;

public class questifelsebranch : MonoBehaviour
{

    public squadAIController sc;
    int squadnumber;
    public EnemyController commiesquad;
    public EnemyController polesquad;
    public HealthScript polehealth;
    public EnemyController ciasquad;

    public NPCConversation commiedialogue;
    public NPCConversation poledialogue;
    public NPCConversation ciadialogue;

    public bool deadpoles;
    public bool deadcommies;

    public bool branch1;// if love polish more, continue as commie
    public bool branch2;// if polished remain dead, continue as polish

    private bool started;

    // Start is called before the first frame update
    void Start()
    {
        if (!started)
            onStart();
    }

    void onStart()
    {
        started = true;
    }

    public void deadpoles2()
    {
        deadpoles = true;
        branch2 = true;
    }

    public void deadcommies2()
    {
        deadcommies = true;
        branch1 = true;
    }

    void FixedUpdate()
    {
        // Once deadpoles is set the check stops repeating, so deadpoles2 runs once from here.
        if (!deadpoles && polehealth.HP <= 0)
            deadpoles2();
    }

    public void loveplayer(int squadNumber)
    {
        squadnumber = squadNumber;
        // squadNumber must be a valid index into squaddies. Each member's becameAngered flag is
        // cleared as well.
        sc.squaddies[squadNumber].State = SquadStates.Calm;
        foreach (EnemyController ec in sc.squaddies[squadNumber].members)
            ec.becameAngered = false;
    }
}
