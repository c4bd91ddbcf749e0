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
	}

	private void Update()
	{
	}

	public void volumeOnOff(bool on)
	{
	}

	public void droneDistance(float dist)
	{
	}
}
