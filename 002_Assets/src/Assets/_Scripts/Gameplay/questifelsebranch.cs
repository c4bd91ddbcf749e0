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

    }

    void onStart()
    {

    }

    public void deadpoles2()
    {

    }

    public void deadcommies2()
    {

    }

    void FixedUpdate()
    {
        
    }

    public void loveplayer(int squadNumber)
    {

    }
}
