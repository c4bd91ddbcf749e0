/*
 * Turns a drunkenness target into screen and sound effects. getDrunk raises the target, and Update
 * lowers it by the wear-off rate and eases the shown level toward it. The shown level drives both
 * the volume weight and the mixer's "Drunkenness" parameter.
 */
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
		attachedVol = GetComponent<Volume>();
	}

	private void Update()
	{
		intendedDrunkedness = Mathf.Max(intendedDrunkedness - drunkennessWearOff * Time.deltaTime, 0f);
		// Using deltaTime as the lerp factor lets the shown level trail the target rather than
		// jump to it.
		DrunkennesLevel = Mathf.Lerp(DrunkennesLevel, intendedDrunkedness, Time.deltaTime);
		attachedVol.weight = DrunkennesLevel;
		AuMixer.SetFloat("Drunkenness", DrunkennesLevel);
	}

	public void getDrunk(float procenty)
	{
		// procenty is a percentage, so 25 adds 0.25, capped at 1. Setting the wear-off here starts
		// the decay at 0.01 per second, so a full 1.0 takes 100 seconds to reach zero.
		intendedDrunkedness = Mathf.Clamp01(intendedDrunkedness + procenty / 100f);
		drunkennessWearOff = 0.01f;
	}
}
