using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Rendering;

public class DrunkEffect : MonoBehaviour
{
	public float DrunkennesLevel;

	[HideInInspector]
	public float drunkennessWearOff;

	public AudioMixer AuMixer;

	[HideInInspector]
	public float intendedDrunkedness;

	private Volume attachedVol;

	private MarieIcon icon;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void getDrunk(float procenty)
	{
	}
}
