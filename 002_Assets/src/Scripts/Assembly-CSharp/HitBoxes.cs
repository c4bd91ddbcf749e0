public class HitBoxes : UnityEngine.MonoBehaviour
{
	public bool bodyHidden;

	private System.Collections.Generic.List<HitBox> hitboxes;

	private System.Collections.Generic.List<UnityEngine.GameObject> hitboxeGOs;

	private UnityEngine.Collider[] colliders;

	private UnityEngine.AudioSource audio;

	private AISoundSource AIaudio;

	private LightController LC;

	public UnityEngine.Transform centerOfMass;

	public UnityEngine.Transform head;

	public bool isRagdoll;

	private float timer;

	private float timerIncrements;

	public UnityEngine.Transform lowerMesh;

	public UnityEngine.AudioClip thud;

	private UnityEngine.LayerMask goreLayer;

	private UnityEngine.LayerMask defaultLayer;

	private UnityEngine.Animator anim;

	public bool started;

	public bool isMechanical;

	private UnityEngine.LayerMask startingLayer;

	[UnityEngine.HideInInspector]
	public shotEffectBatch effBatch;

	[UnityEngine.HideInInspector]
	public AIController aic;

	[UnityEngine.HideInInspector]
	public EnemyController ec;

	[UnityEngine.HideInInspector]
	public EffectPool pool;

	private bool trackVectors;

	private bool collisionsEnabled;

	private float ragdolltimer;

	public bool thrownLayer;

	private void Start()
	{
	}

	public void onStart()
	{
	}

	public void OnDisable()
	{
	}

	public void OnEnable()
	{
	}

	private void FixedUpdate()
	{
	}

	public void playThud()
	{
	}

	public void setLayer(UnityEngine.LayerMask layer)
	{
	}

	private void LateUpdate()
	{
	}

	public void enableCollisions()
	{
	}

	public void disableCollisions()
	{
	}

	public void Ragroll(bool dead)
	{
	}

	public void dragged()
	{
	}

	public void unRagroll()
	{
	}

	public void checkLight()
	{
	}

	public void TrackVectors(bool track)
	{
	}

	public void ripOffAug(InventoryAug aug)
	{
	}

	public void revive(bool tank = false)
	{
	}

	public System.Collections.Generic.List<HitBox> GetHitBoxes()
	{
		return hitboxes;
	}

	public void setDraggingLayer(bool dragging)
	{
	}

	public void addHitBox(HitBox hitBox)
	{
		if (hitboxes == null) hitboxes = new System.Collections.Generic.List<HitBox>();
		hitboxes.Add(hitBox);
	}

	public void forceLink()
	{
		foreach (HitBox hitBox in hitboxes) hitBox.HBoverScript = this;
	}
}
