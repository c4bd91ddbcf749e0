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
	}

	private void onStart()
	{
	}

	private void OnCollisionEnter(Collision collision)
	{
	}

	private void Update()
	{
	}

	private void goboom()
	{
	}
}
