/*
 * Moves an object between the positions in destinations, in edit mode too. While pathed is set, a
 * downward raycast checks whether a surface lies within 0.1 of the transform. When it does, the
 * next destination is chosen in order or at random, the object jumps there, and pathed is cleared,
 * so one jump happens per arming. teleporttofloor moves at once without changing currentFloor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class pathedtriggerablenode : MonoBehaviour
{
    public Vector3[] destinations;
    public Vector3 moveto;
    public bool random;
    public bool pathed;
    public int waittime;
    private int oldwaittime;
    public int currentFloor;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void teleporttofloor(int floorNo)
    {
        this.transform.position = destinations[floorNo];
    }

    private void FixedUpdate()
    {
        if (pathed && destinations.Length > 0)
        {
            var ray = new Ray(transform.position, transform.TransformDirection(Vector3.down));
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Only the hit point's distance is tested, so the jump waits until a surface lies
                // just under the object.
                if (Vector3.Distance(hit.point, transform.position) < 0.1f)
                {
                    moveto = (destinations.Length > 1 && moveto == destinations[0]) ? destinations[1] : destinations[0];
                    // switchr and switchnr overwrite moveto, so the destination comes from them.
                    if (random) { switchr(); } else { switchnr(); }
                    transform.position = moveto;
                    pathed = false;
                    if (waittime > 0)
                    {
                        oldwaittime = 0;
                        waittime = 0;
                    }
                }
            }
            waittime--;
        }
    }
    private void switchnr()
    {
        currentFloor++;
        // Wraps around. With three destinations, floor 2 is followed by floor 0.
        if (currentFloor > destinations.Length - 1)
        {
            currentFloor = 0;
        }
        moveto = destinations[currentFloor];
    }
    private void switchr()
    {
        // The upper bound is exclusive for ints, so any index can come up, including the current
        // one.
        currentFloor = Random.Range(0, destinations.Length);
        moveto = destinations[currentFloor];
    }

    public void jumpnode(int nodetojump)
    {
        moveto = destinations[nodetojump];
    }
}
