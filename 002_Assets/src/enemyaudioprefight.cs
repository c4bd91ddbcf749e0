/*
 * Plays audio1 at start and stops it on the first physics step in which the watched health is
 * below its maximum.
 */
using UnityEngine;

public class enemyaudioprefight : MonoBehaviour
{
	public AudioSource audio1;

	public HealthScript health;

	private void Start()
	{
		audio1.Play();
	}

	private void FixedUpdate()
	{
		if (health.HP < health.MaxHP && audio1.isPlaying)
			audio1.Stop();
	}
}
