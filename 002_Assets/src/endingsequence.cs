/*
 * Runs an ending scene. It blocks saving on start and swaps the volume's profile every oldwaittime
 * frames; after the last profile it shows showBeforeExit. Releasing Interact while that is shown
 * runs the triggers and loads the next scene.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;
using UnityEngine.SceneManagement;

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
		interactBind = KeybindManager.instance.loadNamedBind("Interact");
		DisableSaves();
	}

	//leaves the ending: its triggers, then the next scene or the main menu
	public void Endingsequence()
	{
		foreach (Trigger t in Triggers)
		{
			t.assign.Invoke();
		}
		if (goToMainMenu)
		{
			// Build index 0 is loaded here.
			SceneManager.LoadScene(0);
		}
		else
		{
			SceneManager.LoadScene(scenetoload);
		}
	}

	//a new profile every oldwaittime frames; after the last, showBeforeExit until interact is pressed
	private void Update()
	{
		// Counted in frames rather than seconds, so the pace follows the frame rate: with
		// oldwaittime 5 at 60 fps, about 12 swaps a second.
		frame++;
		if (frame >= oldwaittime)
		{
			frame = 0;
			updateframe();
		}
		if (showBeforeExit.activeSelf && interactBind.released)
		{
			Endingsequence();
		}
	}

	private void updateframe()
	{
		// The first swap goes to profiles[currentframe + 1]. Once currentframe reaches the last
		// index, each further tick only activates showBeforeExit again.
		if (currentframe < profiles.Length - 1)
		{
			currentframe++;
			profilecomponent.profile = profiles[currentframe];
		}
		else
		{
			showBeforeExit.SetActive(true);
		}
	}

	private void DisableSaves()
	{
		// Saving is blocked for the scene that is active when this runs.
		SaveSystem.BlockSave(SceneManager.GetActiveScene());
	}
}
