using UnityEngine;

public class enemyaudioprefight : MonoBehaviour
{
	public AudioSource audio1;

	public HealthScript health;

	private void Start()
	{
	}

	private void FixedUpdate()
	{
	}
}
