using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

public class endingsequence : MonoBehaviour
{
	[Serializable]
	public struct Trigger
	{
		public string note;

		public UnityEvent assign;
	}

	public HDRISky animatedmaterial;

	public VolumeProfile[] profiles;

	public Volume profilecomponent;

	public int frame;

	public int oldwaittime;

	public int currentframe;

	public string scenetoload;

	public bool goToMainMenu;

	public bool resetInventory;

	private Keybind interactBind;

	public GameObject showBeforeExit;

	public Trigger[] Triggers;

	private PlayerMovement playerMovement => null;

	private void Start()
	{
	}

	public void Endingsequence()
	{
	}

	private void Update()
	{
	}

	private void updateframe()
	{
	}

	private void DisableSaves()
	{
	}
}
