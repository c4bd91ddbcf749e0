/*
 * Drives a post-processing volume for the drone view. The volume's weight eases toward on or off
 * each frame, and the clamped distance value sets both glitch amounts and darkens the recolor edge
 * toward black.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

public class DroneVolume : MonoBehaviour
{
	private Volume ppVolume;

	private Kino.PostProcessing.Recolor recolorComp;

	private Kino.PostProcessing.Glitch glicthComp;

	private Color outlineColor;

	public float distanceFade;

	private bool volumeOn;

	private void Start()
	{
		ppVolume = GetComponent<Volume>();
		ppVolume.profile.TryGet(out recolorComp);
		ppVolume.profile.TryGet(out glicthComp);
		// The starting edge colour is kept so that each blend starts from it and not from the last
		// blended colour.
		outlineColor = recolorComp.edgeColor.value;
	}

	private void Update()
	{
		// A lerp factor of 0.1 closes a tenth of the remaining gap each frame, so the easing speed
		// follows the frame rate.
		ppVolume.weight = Mathf.Lerp(ppVolume.weight, volumeOn ? 1f : 0f, 0.1f);
		glicthComp.jitter.value = distanceFade;
		glicthComp.block.value = distanceFade;
		recolorComp.edgeColor.value = Color.Lerp(outlineColor, Color.black, distanceFade);
	}

	public void volumeOnOff(bool on)
	{
		volumeOn = on;
	}

	public void droneDistance(float dist)
	{
		// Clamped to 0..1 because the value serves both as the glitch amount and as a colour blend
		// factor.
		distanceFade = Mathf.Clamp01(dist);
	}
}
