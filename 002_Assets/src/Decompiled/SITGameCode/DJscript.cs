using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Video;

public class DJscript : MonoBehaviour
{
	public AudioClip[] songs;

	public AudioSource sourcescuffed;

	public AudioSource unscuffed;

	public int currentsong;

	public VideoPlayer vp;

	public AudioMixer mixer;

	public float[] data;

	public int channel;

	public int multiplier;

	public int array;

	public int baseline;

	private void Start()
	{
	}

	public void nextsong()
	{
	}

	private void Update()
	{
	}
}
