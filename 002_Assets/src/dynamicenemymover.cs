/*
 * Sends a NavMeshAgent toward the moveto transform every frame and feeds its current speed into
 * the animator's "Speed" float.
 */
using UnityEngine;
using UnityEngine.AI;

public class dynamicenemymover : MonoBehaviour
{
	public NavMeshAgent testnav;

	public Transform oldheight;

	public Quaternion fug;

	public float stepheight;

	public Transform unrotational;

	public Animator anim;

	public Transform rotational;

	public Transform weaponslot;

	public Transform moveto;

	public bool fuckmyass;

	public EnemyController lol;

	private bool started;

	private void Start()
	{
		if (!started)
			onStart();
	}

	private void onStart()
	{
		started = true;
	}

	private void LateUpdate()
	{
		// The destination is set again every LateUpdate, so a moving moveto is followed.
		testnav.SetDestination(moveto.position);
		anim.SetFloat("Speed", testnav.velocity.magnitude);
	}

	public void leturn()
	{
	}
}
