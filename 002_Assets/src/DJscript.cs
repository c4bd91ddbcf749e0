/*
 * Plays the songs array in a loop on two audio sources at once. Each clip starts on both sources
 * together, and the next song begins when the unscuffed source stops.
 */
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
		// currentsong is stepped back one so that the call below lands on the inspector's value.
		// With 3 songs and currentsong 2, it becomes 1 and nextsong picks (1+1)%3 = 2.
		currentsong--;
		nextsong();
	}

	public void nextsong()
	{
		currentsong = (currentsong + 1) % songs.Length;
		sourcescuffed.clip = songs[currentsong];
		unscuffed.clip = songs[currentsong];
		sourcescuffed.Play();
		unscuffed.Play();
	}

	private void Update()
	{
		if (!unscuffed.isPlaying)
		{
			nextsong();
		}
	}
}
