/*
 * Pins an NPC into a posed idle (sitting, leaning, laying, drunk or dancing) by zeroing its
 * NavMeshAgent speed and setting a separate Animator from the inspector flags, until startpissed
 * hands control back to normal movement.
 */
using UnityEngine;
using UnityEngine.AI;

public class NPCForceAnims : MonoBehaviour {

	public HealthScript hp;

	public bool sitting;
	public Animator forcedanim;
	public EnemyController controller;
	public NavMeshAgent agent;
	public float oldheight;
	public float oldspeed;
	public bool leaning;
	public bool leaning2;
	public bool laying;
	public bool sitting2;
	public bool drunk;
	public bool dancing;
	public bool hiddengun;

	public Quaternion rotationoveride;

	public bool isgirl;

	public RuntimeAnimatorController cont;
	public GameObject gun;

	public AnimationClip clip;

	public bool goodreactions;
	// Start is called before the first frame update
	void Start()
	{
		// The original speed is saved before being zeroed so startpissed can restore it.
		oldspeed = agent.speed;
		oldheight = agent.height;
		agent.speed = 0f;
		controller.setForceAnim(true);
		forcedanim.SetBool("sitting", sitting);
		forcedanim.SetBool("sitting2", sitting2);
		forcedanim.SetBool("leaning", leaning);
		forcedanim.SetBool("leaning2", leaning2);
		forcedanim.SetBool("laying", laying);
		forcedanim.SetBool("drunk", drunk);
		forcedanim.SetBool("dancing", dancing);
		if (hiddengun)
			gun.SetActive(false);
	}

	public void startpissed()
    {
		controller.setForceAnim(false);
		agent.speed = oldspeed;
		hp.NPCpissedoff();
    }

    private void FixedUpdate()
    {
		// While the health script forces a damage animation, the posed Animator mirrors Angle and
		// Speed from the seeded NPC's animator; otherwise both are held at 0.
		if (hp.ForceDamageAnimation){
			forcedanim.SetFloat("Angle", hp.seeded.anim.GetFloat("Angle"));
			forcedanim.SetFloat("Speed", hp.seeded.anim.GetFloat("Speed"));
		}
		else{
			forcedanim.SetFloat("Angle", 0);
			forcedanim.SetFloat("Speed", 0);
		}
    }
}
