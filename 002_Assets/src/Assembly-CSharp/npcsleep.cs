/*
 * Watches a sleeping or seated NPC's animator. Once the animated body sinks below its rest height,
 * it shuts off navigation and animation and moves the NPC by its post-waking offset. FixedUpdate
 * does this only while the health script has seeded data; for an NPC that was asleep it also hands
 * the body to ragdoll bending and destroys this object a second later. awaken applies the same
 * height check, but removes the NPC from the squad controller and deactivates the object instead.
 */
using VIDE_Data;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.AI;

public class npcsleep : MonoBehaviour
{

    Animator anim;
    EnemyController controller;
    [HideInInspector]
    public NavMeshAgent agent;
    HealthScript hp;
    //For goosebumps, just have certain reactions when player hits NPC, like being able to walk to them
    public bool goodreactions;
    //where the NPC individually walks to after being conversed. Probably a better way involving empties but it's goood.
    public Vector3 transformafterwaking;
    IKControl ikController;
    public Trigger[] Triggers;

    [System.Serializable]
    public struct Trigger {
        public string note;
        public UnityEvent assign;
    }
    private void Start()
    {
        if (!started)
            onStart();
    }
    public void onStart()
    {
        anim = GetComponent<Animator>();
        agent = GetComponentInParent<NavMeshAgent>();
        hp = GetComponentInParent<HealthScript>();
        controller = GetComponentInParent<EnemyController>();
        ikController = GetComponent<IKControl>();
    }

    bool started = false;

    private void FixedUpdate()
    {
        // Nothing runs until the health script has seeded data, which supplies the sleeping flags
        // read below.
        if (hp.seeded != null)
        {
            // At zero or less HP the animation events are re-enabled on every tick, whether or not
            // the height check below passes.
            if (hp.HP <= 0) {
                controller.enemyAnimEvents.enabled = true;
            }
           
            if (anim && anim.enabled)
            {

                anim.SetFloat("Angle", 0);
                // While the animator runs, the agent is given the facing direction as velocity on
                // each tick.
                agent.velocity = transform.forward;
                // The trigger is the animator's object dropping more than 0.1 below its parent's
                // origin.
                if (anim.transform.localPosition.y < -0.1f)
                {
                    Debug.Log("sleeping: " + hp.seeded.sleeping + ", sitting: " + hp.seeded.sitting);
                    // The sleeping flag is read before it is cleared, since the branches below
                    // depend on whether this NPC was asleep.
                    bool wasSleeping = hp.seeded.sleeping;
                    hp.seeded.sleeping = false;
                    hp.sleeping = false;
                    if (controller)
                        controller.hp.doDestroy = true;
                    agent.enabled = false;
                    anim.enabled = false;
                    controller.enemyAnimEvents.enabled = false;
                    // transformafterwaking is added as a world-space offset, not used as a
                    // destination.
                    transform.position = transform.position + transformafterwaking;
                    //only apply when the NPC is asleep, otherwise it'll cock up normal bedrag handling
                    if (ikController != null && wasSleeping)
                    {
                        ikController.enabled = false;
                        hp.tryToBendNPC();
                    }
                    if (wasSleeping)
                    {
                        // The layer is reset to 0 before the one-second delayed destroy.
                        gameObject.layer = 0;
                        Destroy(gameObject, 1f);
                    }
                }
            }

        }

    }

    public void awaken() {
        if (anim && anim.enabled)
        {

            anim.SetFloat("Angle", 0);
            agent.velocity = transform.forward;
            if (anim.transform.localPosition.y < -0.1f)
            {
                agent.enabled = false;
                anim.enabled = false;
                controller.enemyAnimEvents.enabled = false;

                // Unlike FixedUpdate, this removes the NPC from the squads by its persistent ID
                // and deactivates the object rather than destroying it.
                GameController.instance.squadController.removeNPC(hp.seeded.persistentID);
                gameObject.SetActive(false);
                
            }
        }
    }
}
