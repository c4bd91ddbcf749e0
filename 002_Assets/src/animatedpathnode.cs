/*
 * Moves this node between preset positions, in order or at random, on a countdown of FixedUpdate
 * steps. When an EnemyController is set, the node only runs while that enemy is within
 * distancetoanim, and it keeps forcing the enemy to move to the node. Runs in edit mode as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class animatedpathnode : MonoBehaviour
{
    public Vector3[] destinations;
    public Vector3 moveto;
    public bool random;
    public bool pathed;
    public EnemyController enemydistanceobject;
    public weaponforceanim weaponforanims;
    float distance;
    public bool usinganims;
    public float distancetoanim;
    bool usingenemy;
    public int waittime;
    int oldwaittime;
    public int currentFloor;
    void Start()
    {
        oldwaittime = waittime;
        usingenemy = enemydistanceobject != null;
        // currentFloor must be a valid index into destinations.
        moveto = destinations[currentFloor];
    }

    public void teleporttofloor(int floorNo)
    {
        currentFloor = floorNo;
        moveto = destinations[floorNo];
        transform.position = moveto;
    }

    public void doanimation()
    {

    }

    private void FixedUpdate()
    {
        if (usingenemy)
        {
            distance = Vector3.Distance(transform.position, enemydistanceobject.transform.position);
            // While the enemy is out of range, the countdown is frozen.
            if (distance > distancetoanim)
                return;
            enemydistanceobject.forceMoveTo(transform.position, false);
        }
        if (usinganims)
            doanimation();
        // Counts physics steps, not seconds: 50 steps at 0.02 is one second.
        waittime--;
        if (waittime > 0)
            return;
        waittime = oldwaittime;
        if (random)
            switchr();
        else
            switchnr();
        transform.position = moveto;
        if (usingenemy)
            enemydistanceobject.forceMoveTo(moveto, false);
    }

    void switchnr()
    {
        // Wraps back to the first destination after the last.
        currentFloor = (currentFloor + 1) % destinations.Length;
        moveto = destinations[currentFloor];
    }
    void switchr()
    {
        // The random pick may land on the current floor again.
        currentFloor = Random.Range(0, destinations.Length);
        moveto = destinations[currentFloor];
    }

    public void jumpnode(int nodetojump)
    {
        // Sets only the target. The node does not move now, and currentFloor is unchanged.
        moveto = destinations[nodetojump];
    }

}
