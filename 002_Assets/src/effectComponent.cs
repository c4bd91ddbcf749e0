/*
 * Does the same lookup as EffectAndRelevantComponents, but as a component on the effect itself.
 * getRelevantComponenents caches the object, its transform and the optional effect components,
 * leaving null any the object lacks, and must run before the fields are read.
 */
using UnityEngine;

public class effectComponent : MonoBehaviour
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

	public void getRelevantComponenents()
	{
		effect = gameObject;
		trans = transform;
		particleSystem = GetComponent<ParticleSystem>();
		audioSource = GetComponent<AudioSource>();
		aiSoundSource = GetComponent<AISoundSource>();
		inHandPart = GetComponent<InHandParticle>();
		lightDet = GetComponent<lightDetector>();
		partColl = GetComponent<ParticleCollision>();
		projtr = GetComponent<projectorTrick>();
		firedmg = GetComponent<FireDamage>();
	}
}
