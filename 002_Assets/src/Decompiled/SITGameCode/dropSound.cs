using UnityEngine;

public class dropSound : MonoBehaviour
{
	public float velocity;

	public AudioClip dropClip;

	private AudioSource source;

	private AISoundSource AIsource;

	private bool initiandrop;

	private bool started;

	public bool EffectOnPickup;

	private void Start()
	{
	}

	private void onStart()
	{
	}

	private void OnCollisionEnter(Collision collision)
	{
	}

	public void playSound()
	{
	}
}
