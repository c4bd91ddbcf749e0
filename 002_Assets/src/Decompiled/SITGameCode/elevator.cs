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

	private Transform playerTransform => null;

	private PlayerMovement playermovement => null;

	private CharacterController playerCC => null;

	private void Start()
	{
	}

	public void onStart()
	{
	}

	public void selectFloor(int floorNo)
	{
	}

	private void resetDoors()
	{
	}

	public void teleporttofloor(int floorNo)
	{
	}

	private void Update()
	{
	}

	private void OnDrawGizmos()
	{
	}

	private void OnTriggerStay(Collider other)
	{
	}

	public void unstop()
	{
	}

	public void dropfunction()
	{
	}

	private void OnTriggerExit(Collider other)
	{
	}

	public void changespeed(int newspeed)
	{
	}
}
