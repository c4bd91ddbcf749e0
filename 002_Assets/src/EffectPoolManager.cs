/*
 * Hands out pooled copies of one effect in turn. Each next call takes the copy at curr, moves it
 * to the requested position and rotation, restarts it and advances curr modulo objlim. The last*
 * fields then expose that copy's cached components to the caller until the following call. A copy
 * that was destroyed is rebuilt from the base prefab before it is used.
 */
using UnityEngine;

[System.Serializable]
public class EffectPoolManager
{
	public EffectAndRelevantComponents[] effects;

	public ParticleSystem lastParticleSystem;

	public AudioSource lastAudioSource;

	public AISoundSource lastAISoundSource;

	public InHandParticle lastInHandPart;

	public lightDetector lastLightDet;

	public projectorTrick lastProjtr;

	public FireDamage lastfiredmg;

	private GameObject lastEffect;

	private Transform lastEffectTransform;

	public int curr;

	public int objlim;

	public int overallIndexNumber;

	public bool filled;

	private GameObject pool;

	private EffectPool epComponent;

	private GameObject baseEffect;

	public GameObject basePrefab { get => baseEffect; set => baseEffect = value; }

	public float defaultExpirationTime;

	/// <summary>
	/// Leaves every field empty; fillPool can later give such a manager its prefab, limit and
	/// copies.
	/// </summary>
	public EffectPoolManager()
	{
	}

	public EffectPoolManager(GameObject[] gos, int c, int objlimit, GameObject effectpool, GameObject basedon, shotEffectBatch effBatch, int overallNumber)
	{
		effects = new EffectAndRelevantComponents[gos.Length];
		for (int i = 0; i < gos.Length; i++) effects[i] = new EffectAndRelevantComponents(gos[i]);
		curr = c;
		objlim = objlimit;
		pool = effectpool;
		epComponent = pool.GetComponent<EffectPool>();
		baseEffect = basedon;
		overallIndexNumber = overallNumber;
		filled = true;
	}

	//the copies are handed out in turn, the oldest one is reused
	public virtual GameObject next(Vector3 pos, Quaternion rot)
	{
		GetNextEffect(pos, rot);
		return lastEffect;
	}

	private void GetNextEffect(Vector3 pos, Quaternion rot)
	{
		// Unity's == null is also true for a destroyed object, so a copy its holder destroyed is
		// replaced here.
		if (effects[curr].effect == null) GenerateReplacement(pos, rot);
		EffectAndRelevantComponents e = effects[curr];
		// With objlim 4, curr runs 0, 1, 2, 3, 0, so the fifth call reuses the first copy even if
		// it is still playing. objlim must not exceed the length of effects.
		curr = (curr + 1) % objlim;
		lastEffect = e.effect;
		lastEffectTransform = e.trans;
		// Turning the copy off before the move and on again after it runs its disable and enable
		// handlers, so a copy that was still active starts over at the new spot.
		lastEffect.SetActive(false);
		lastEffectTransform.position = pos;
		lastEffectTransform.rotation = rot;
		lastEffect.SetActive(true);
		lastParticleSystem = e.particleSystem;
		lastAudioSource = e.audioSource;
		lastAISoundSource = e.aiSoundSource;
		lastInHandPart = e.inHandPart;
		lastLightDet = e.lightDet;
		lastProjtr = e.projtr;
		lastfiredmg = e.firedmg;
		// A component the prefab lacks is null here and is skipped.
		if (lastParticleSystem) lastParticleSystem.Play();
		if (lastAudioSource) lastAudioSource.Play();
	}

	//a copy destroyed by its holder is made again
	private void GenerateReplacement(Vector3 pos, Quaternion rot)
	{
		// The replacement is parented under the pool while the pool exists, otherwise it goes to
		// the scene root. It starts inactive so that the enable step in GetNextEffect starts it.
		GameObject go = Object.Instantiate(baseEffect, pos, rot, pool ? pool.transform : null);
		go.SetActive(false);
		effects[curr] = new EffectAndRelevantComponents(go);
	}
}
