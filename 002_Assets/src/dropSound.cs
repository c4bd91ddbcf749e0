/*
 * Plays dropClip when the object hits something faster than velocity. It also triggers an attached
 * AISoundSource with that source's own faction.
 */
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
		if (!started) onStart();
	}

	private void onStart()
	{
		started = true;
		source = GetComponent<AudioSource>();
		AIsource = GetComponent<AISoundSource>();
	}

	private void OnCollisionEnter(Collision collision)
	{
		// Relative speed is used, so a moving object hitting a still one counts the same as the
		// reverse.
		if (collision.relativeVelocity.magnitude > velocity) playSound();
	}

	//heard by the NPCs too
	public void playSound()
	{
		source.PlayOneShot(dropClip);
		if (AIsource) AIsource.activateSound(AIsource.faction);
	}
}
