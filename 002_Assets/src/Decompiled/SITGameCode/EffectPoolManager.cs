using UnityEngine;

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

	private GameObject r;

	private Transform t;

	public int curr;

	public int objlim;

	public int overallIndexNumber;

	public bool filled;

	private GameObject pool;

	private EffectPool epComponent;

	private GameObject baseEffect;

	public GameObject basePrefab { get => baseEffect; set => baseEffect = value; }

	public float defaultExpirationTime;

	public EffectPoolManager()
	{
	}

	public EffectPoolManager(GameObject[] gos, int c, int objlimit, GameObject effectpool, GameObject basedon, shotEffectBatch effBatch, int overallNumber)
	{
	}

	public virtual GameObject next(Vector3 pos, Quaternion rot)
	{
		return null;
	}

	private void GetNextEffect(Vector3 pos, Quaternion rot)
	{
	}

	private void GenerateReplacement(Vector3 pos, Quaternion rot)
	{
	}
}
