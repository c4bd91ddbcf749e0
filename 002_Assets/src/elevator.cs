/*
 * Moves platforms. As an elevator it travels to destinations[floor] picked by selectFloor and
 * opens that floor's doors on arrival. As a train it loops through trainnodes unless trainstop
 * holds it, and as a conveyor it pushes along its forward axis. Doors are elevator objects too:
 * each is sent to its destination 0 when the car leaves and to 1 when it arrives at their floor.
 * Riders gathered by the trigger are moved by the same delta each frame, the player through its
 * CharacterController.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class elevator : MonoBehaviour
{
	[Serializable]
	public struct eledoor
	{
		public elevator[] doors;
	}

	[Serializable]
	public struct trainstops
	{
		public bool pausetillplayerreturn;

		public float speed;

		public float timebeforeleave;
	}

	public Vector3[] destinations;

	public eledoor[] elevatordoors;

	public trainnode currenttrainnode;

	public List<trainnode> trainnodes;

	public int traingroup;

	public bool trainstop;

	public Vector3 moveto;

	public AudioSource audio;

	public float testacceleration;

	public float movementSpeed;

	private float currentMovementSpeed;

	public int currentFloor;

	private LayerMask playerMask;

	private List<HitBox> hitboxes;

	public AudioClip stopsound;

	public AudioClip startsound;

	private AudioClip originalsound;

	private LayerMask FXmask;

	private bool started;

	[HideInInspector]
	public BoxCollider attachedCollider;

	public bool isDoor;

	public bool istrain;

	private Quaternion _lookRotation;

	private Vector3 _direction;

	private bool inMotion;

	private bool isplaying;

	public bool drop;

	private Vector3 localPos;

	private Vector3 previousPos;

	private Vector3 prevPos;

	private bool sampled;

	public float timetillleavetrain;

	public elevator[] TrainCabinFollowers;

	public int stoppingdistance;

	private bool caboose;

	private shotEffectBatch effbatch;

	[HideInInspector]
	public List<Transform> enteredTransforms;

	private List<Transform> transformcheck;

	public bool conveyor;

	private Transform playerTransform => GameplaySystem.playerTransform;

	private PlayerMovement playermovement => PlayerMovement.INSTANCE;

	private CharacterController playerCC => playermovement.attachedCC;

	private void Start()
	{
		if (!started)
		{
			onStart();
		}
	}

	public void onStart()
	{
		started = true;
		attachedCollider = GetComponent<BoxCollider>();
		playerMask = LayerMask.GetMask("Player");
		prevPos = transform.position;
		if (istrain)
		{
			// A train starts toward its first node, so trainnodes must not be empty.
			currenttrainnode = trainnodes[0];
			moveto = currenttrainnode.transform.position;
			inMotion = true;
		}
	}

	public void selectFloor(int floorNo)
	{
		currentFloor = floorNo;
		moveto = destinations[floorNo];
		inMotion = true;
		resetDoors();
		if (audio)
		{
			audio.PlayOneShot(startsound);
		}
	}

	private void resetDoors()
	{
		foreach (eledoor floor in elevatordoors)
		{
			foreach (elevator door in floor.doors)
			{
				// Every door on every floor is sent to destination 0, including those on the floor
				// being left.
				door.selectFloor(0);
			}
		}
	}

	public void teleporttofloor(int floorNo)
	{
		currentFloor = floorNo;
		// Jumps straight to the floor with no motion or sound. prevPos is set too, so the jump is
		// not passed to riders as movement.
		transform.position = moveto = prevPos = destinations[floorNo];
		inMotion = false;
	}

	private void Update()
	{
		if (istrain && !inMotion && !trainstop)
		{
			// A train that has stopped and is not held goes on to the next node and wraps to index
			// 0 after the last. If currenttrainnode is not in the list, IndexOf gives -1 and the
			// train also goes to node 0.
			currenttrainnode = trainnodes[(trainnodes.IndexOf(currenttrainnode) + 1) % trainnodes.Count];
			moveto = currenttrainnode.transform.position;
			inMotion = true;
		}
		if (inMotion)
		{
			// MoveTowards never overshoots, so the exact equality test below is met on arrival.
			transform.position = Vector3.MoveTowards(transform.position, moveto, movementSpeed * Time.deltaTime);
			if (transform.position == moveto)
			{
				inMotion = false;
				if (audio)
				{
					audio.PlayOneShot(stopsound);
				}
				// On arrival that floor's doors go to destination 1; a floor with no entry in
				// elevatordoors has no doors to open.
				if (!istrain && currentFloor < elevatordoors.Length)
				{
					foreach (elevator door in elevatordoors[currentFloor].doors)
					{
						door.selectFloor(1);
					}
				}
			}
		}
		// A conveyor moves riders at its speed along its forward axis even though it stays still.
		// Other platforms pass on how far they moved this frame.
		Vector3 delta = conveyor ? transform.forward * movementSpeed * Time.deltaTime : transform.position - prevPos;
		prevPos = transform.position;
		foreach (Transform t in enteredTransforms)
		{
			if (t == playerTransform)
			{
				// The player is moved through its CharacterController so its collisions still
				// apply; other riders have their position shifted directly.
				playerCC.Move(delta);
			}
			else
			{
				t.position += delta;
			}
		}
	}

	private Transform carried(Collider other)
	{
		// Player-layer colliders map to the player transform and others to their Rigidbody's
		// transform. A collider with neither is not carried.
		return ((1 << other.gameObject.layer) & playerMask) != 0 ? playerTransform : other.attachedRigidbody ? other.attachedRigidbody.transform : null;
	}

	private void OnDrawGizmos()
	{
	}

	private void OnTriggerStay(Collider other)
	{
		Transform t = carried(other);
		// OnTriggerStay runs every physics step, and the Contains check keeps each rider in the
		// list once.
		if (t != null && !enteredTransforms.Contains(t))
		{
			enteredTransforms.Add(t);
		}
	}

	public void unstop()
	{
		trainstop = false;
	}

	public void dropfunction()
	{
	}

	private void OnTriggerExit(Collider other)
	{
		// Removing a transform that is not in the list, or null, leaves the list as it was.
		enteredTransforms.Remove(carried(other));
	}

	public void changespeed(int newspeed)
	{
		movementSpeed = newspeed;
	}
}
