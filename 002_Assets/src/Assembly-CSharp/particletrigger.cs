using UnityEngine;

using UnityEngine.Events;

public class particletrigger : MonoBehaviour
{

	public ParticleSystem ps;
    public AudioSource aus;
    public questmanagerTUTORIAL.Trigger[] Triggers;
    
    public HitBox hp;


	// Start is called before the first frame update
	void Start()
	{
		
	}

	/// <summary>
	/// The effect and sound replay every time the object is enabled.
	/// </summary>
	private void OnEnable()
	{
        if (ps)
		    ps.Play();

        if (aus)
            aus.PlayOneShot(aus.clip);
	}

	// Update is called once per frame
	void Update()
	{
		// The triggers fire once when the hitbox HP reaches 0. Disabling stops Update from firing
		// them every frame.
		if (hp && hp.HP <= 0)
		{
			foreach (questmanagerTUTORIAL.Trigger t in Triggers)
				t.assign.Invoke();
			enabled = false;
		}
	}
}
