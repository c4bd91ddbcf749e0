/*
 * Plays pooled sounds, and for blood drops places pooled projectors, where this object's particles
 * hit something. onStart fills the projector pool (50 entries, or 1000 for blood drops) and 24
 * audio players. OnParticleCollision then takes entries from these pools at this object's
 * position.
 */
using System.Collections.Generic;
using UnityEngine;


public class ParticleCollision : MonoBehaviour {

	//code is bloat--but fun bloat!
	//Particle System Config:
	//Render Mode: Mesh
	//Mesh: Unity2D square
	//Culling Mode: Delayed, Layer Selective

	[HideInInspector]public EffectPool pool;

	//Debug: This code only works for canon shots
	public GameObject Projector; //<-- Projector

	public EffectPoolManager projectorManager;
	public EffectPoolManager audioPlayerManager;

	public bool bloodDrop;
	public bool isParticle;

	ParticleSystem particles;
	ParticleSystem.Particle[] particlearray;
	public List<ParticleCollisionEvent> collisionEvents;
	ParticleSystem.CollisionModule particleCollision;
	AudioSource attachedAudio;

	public AudioClip clip;
	public GameObject AudioPlayer;
	AudioSource currentClip;

	bool started = false;

	private void Start()
	{
		if (!started)
			onStart();
    }

	public void onStart()
    {
		pool = new EffectPool();

		if(!bloodDrop)
        {
			pool.fillPool(this.projectorManager, this.Projector, 50, true);
        }
		else
        {
			pool.fillPool(this.projectorManager, this.Projector, 1000, true);
		}

		// The audio manager's base prefab and 10-second expiration are set before its pool is
		// filled.
		this.audioPlayerManager.basePrefab = this.AudioPlayer;
		this.audioPlayerManager.defaultExpirationTime = 10;
		pool.fillPool(this.audioPlayerManager, this.AudioPlayer, 24, false);

		particles = GetComponent<ParticleSystem>();
		particleCollision = particles.collision;

	}

	private void Awake()
	{
		
	}

	void OnParticleCollision(GameObject other) {

        // A projector is placed only for blood drops, and only when default-layer ground is hit by
        // a 2-unit downward ray starting one unit above this object, so at most one unit beneath
        // it.
        if (bloodDrop && Physics.Raycast(transform.position + Vector3.up, Vector3.down, 2, 1 << 0))
        {

            GameObject currentProjector = projectorManager.next(transform.position, Quaternion.identity);
            currentProjector.transform.SetParent(GameController.instance.effectHolder.transform);
        }

        // A random volume from 0.01 to 1 is written onto the source prefab's AudioSource and then
        // copied to the pooled player; the check keeps it at no more than 1.
        AudioPlayer.GetComponent<AudioSource>().volume = UnityEngine.Random.Range(0.01f, 1);
        if (AudioPlayer.GetComponent<AudioSource>().volume > 1)
            AudioPlayer.GetComponent<AudioSource>().volume = 1;

        if (clip == null)
            clip = AudioPlayer.GetComponent<AudioSource>().clip;

        GameObject pooledAudioPlayer = audioPlayerManager.next(transform.position, Quaternion.identity);
        pooledAudioPlayer.GetComponent<AudioSource>().volume = AudioPlayer.GetComponent<AudioSource>().volume;
        pooledAudioPlayer.GetComponent<AudioSource>().Play();

    }
}
