/*
 * Bundles a pooled effect object with the components the pool touches when it reuses it. They are
 * looked up once here, so reusing the object needs no further GetComponent calls.
 */
using UnityEngine;

public class EffectAndRelevantComponents
{
	public GameObject effect;

	public Transform trans;

	public ParticleSystem particleSystem;

	public AudioSource audioSource;

	public AISoundSource aiSoundSource;

	public InHandParticle inHandPart;

	public lightDetector lightDet;

	public ParticleCollision partColl;

	public projectorTrick projtr;

	public FireDamage firedmg;

	/// <summary>
	/// Any component the object lacks stays null. EffectPoolManager tests the particle system and
	/// audio source before it plays them.
	/// </summary>
	public EffectAndRelevantComponents(GameObject _effect)
	{
		effect = _effect;
		trans = _effect.transform;
		particleSystem = _effect.GetComponent<ParticleSystem>();
		audioSource = _effect.GetComponent<AudioSource>();
		aiSoundSource = _effect.GetComponent<AISoundSource>();
		inHandPart = _effect.GetComponent<InHandParticle>();
		lightDet = _effect.GetComponent<lightDetector>();
		partColl = _effect.GetComponent<ParticleCollision>();
		projtr = _effect.GetComponent<projectorTrick>();
		firedmg = _effect.GetComponent<FireDamage>();
		//the pooled copy's particle collisions get their decal and sound pools from their owner
		if (partColl) partColl.onStart();
	}
}
