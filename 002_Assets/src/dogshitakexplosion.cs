/*
 * Makes a gun explode after it has been dropped. Update marks it dropped once its Rigidbody is no
 * longer kinematic, and any later collision faster than velocity spawns explosion at its position
 * and destroys the gun.
 */
using UnityEngine;

public class dogshitakexplosion : MonoBehaviour
{
	public float velocity;

	private bool initiandrop;

	public Shoot guntoshoot;

	public Rigidbody gunforce;

	public GameObject explosion;

	public EnemyController layermask;

	public bool dropped;

	public bool glock;

	private bool started;

	private void Start()
	{
		if (!started) onStart();
	}

	private void onStart()
	{
		started = true;
		gunforce = GetComponent<Rigidbody>();
	}

	//a dropped gun blows up when it lands hard enough
	private void OnCollisionEnter(Collision collision)
	{
		if (dropped && collision.relativeVelocity.magnitude > velocity) goboom();
	}

	private void Update()
	{
		// dropped is never set back to false, so a gun picked up again stays armed.
		if (!gunforce.isKinematic) dropped = true;
	}

	private void goboom()
	{
		Instantiate(explosion, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
