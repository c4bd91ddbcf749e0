using UnityEngine;
using UnityEngine.AI;

public class doorScript : MonoBehaviour
{
	[HideInInspector]
	public int FactionNo;

	[HideInInspector]
	public string Faction;

	public float openingSpeed;

	public bool locked;

	private Rigidbody attachedRB;

	public bool open;

	public float openpercent;

	private Vector3 rotZero;

	public float openAngle;

	public bool stealthyOpen;

	public Vector2 previousPosition;

	public Vector2 parentPosition;

	public float angleDifference;

	public AudioSource audio;

	private Vector3 positionVector;

	private Transform parentObject;

	public bool destroyed;

	public AIController AIC;

	private bool started;

	[HideInInspector]
	public bool onLoadOverride;

	[HideInInspector]
	public NavMeshObstacle obstacle;

	public float autoCloseTimer;

	private bool autoclose;

	private Interaction inte;

	public Vector3 HingeAxis;

	private frob attachedFrob;

	private void Start()
	{
	}

	public void onStart()
	{
	}

	private void LateUpdate()
	{
	}

	public void OpenStealth(Vector3 position)
	{
	}

	public void OpenDoor()
	{
	}

	public void DestroyDoor()
	{
	}

	public void unlockdoor()
	{
	}

	public void lockdoor()
	{
	}

	public void setFaction(int faction)
	{
	}

	private void OnTriggerStay(Collider other)
	{
	}

	private void OnTriggerExit(Collider other)
	{
	}
}
