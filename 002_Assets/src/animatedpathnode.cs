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
    }

    public void teleporttofloor(int floorNo)
    {

    }

    public void doanimation()
    {

    }

    private void FixedUpdate()
    {

    }

    void switchnr()
    {

    }
    void switchr()
    {

    }

    public void jumpnode(int nodetojump)
    {

    }

}
