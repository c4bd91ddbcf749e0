/*
 * Swings a door about HingeAxis. open is the target, and each LateUpdate moves openpercent toward
 * it and sets the local rotation from the closed angle. A stealthy opening runs at a quarter of
 * the speed. An optional auto-close shuts the door after autoCloseTimer seconds open and pauses
 * while anything is in its trigger. Doors register with the AIController when they start.
 */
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

	private float closeTimer;

	private void Start()
	{
		if (!started)
			onStart();
	}

	public void onStart()
	{
		// The rotation at start counts as closed, and every later angle is added to it.
		rotZero = transform.localEulerAngles;
		obstacle = GetComponent<NavMeshObstacle>();
		if (AIC == null)
			AIC = FindObjectOfType<AIController>();
		if (AIC != null)
			AIC.addDoor(this);
		autoclose = autoCloseTimer > 0f;
		started = true;
	}

	private void LateUpdate()
	{
		// With openingSpeed 2 a full swing takes 0.5 s, or 2 s when stealthy.
		openpercent = Mathf.MoveTowards(openpercent, open ? 1f : 0f, openingSpeed * (stealthyOpen ? 0.25f : 1f) * Time.deltaTime);
		// With HingeAxis (0,1,0), openAngle 90 and openpercent 0.5, the door sits 45° about Y from
		// rotZero.
		transform.localEulerAngles = rotZero + HingeAxis * openAngle * openpercent;
		// The timer runs only while the door is open and auto-close is on, and drops to 0 as soon
		// as either is false.
		closeTimer = open && autoclose ? closeTimer + Time.deltaTime : 0f;
		if (closeTimer > autoCloseTimer)
			open = false;
	}

	public void OpenStealth(Vector3 position)
	{
		// A stealthy opening only works from closed and plays no sound.
		if (locked || destroyed || open)
			return;
		stealthyOpen = true;
		open = true;
	}

	public void OpenDoor()
	{
		if (locked || destroyed)
			return;
		// Toggles the door, so the same call opens and closes it, and plays the sound each time.
		open = !open;
		stealthyOpen = false;
		if (audio != null)
			audio.Play();
	}

	public void DestroyDoor()
	{
		destroyed = true;
		// A destroyed door counts as open, and its NavMeshObstacle is turned off so it no longer
		// blocks navigation.
		open = true;
		if (obstacle != null)
			obstacle.enabled = false;
		gameObject.SetActive(false);
	}

	public void unlockdoor()
	{
		locked = false;
	}

	public void lockdoor()
	{
		locked = true;
	}

	public void setFaction(int faction)
	{
		FactionNo = faction;
		// AIC must be set here, either assigned or found in onStart.
		Faction = AIC.factions[faction].name;
	}

	private void OnTriggerStay(Collider other)
	{
		// Any collider inside the trigger pauses auto-close until it leaves.
		autoclose = false;
	}

	private void OnTriggerExit(Collider other)
	{
		autoclose = autoCloseTimer > 0f;
	}
}
