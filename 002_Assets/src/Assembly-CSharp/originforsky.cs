/*
 * Fades a sky volume, and toggles the sky and cloud meshes and an audio source, by the player's
 * horizontal distance from this object divided by 100.
 */
using UnityEngine;

public class originforsky : MonoBehaviour
{
	//Geither GameObject or MeshRenderer will work, feel free to delete/alter either as needed.
	public GameObject sky;

	public float distance;

	UnityEngine.Rendering.Volume v;
	MeshRenderer m;
	public MeshRenderer cloud;
	public AudioSource a;


	public Transform player { get {
			return PlayerController.instance.transform;
		} }


	void Start()
	{
		v = sky.GetComponent<UnityEngine.Rendering.Volume>();
		m = sky.GetComponent<MeshRenderer>();
	}

	private void FixedUpdate()
	{
		// The player's own height is used for this object's point, so only horizontal offset
		// counts: 5000 units away gives 50, which is then compared with the camera's far clip
		// plane.
		distance = Vector3.Distance(new Vector3(transform.position.x, player.position.y, transform.position.z), player.position) / 100;

		if (v)
		{
			v.weight = distance;
		}
		if (m)
		{
			m.enabled = distance > Camera.main.farClipPlane;
		}
		if (cloud)
		{
			cloud.enabled = distance > Camera.main.farClipPlane;
			if (a)
			{
				a.volume = distance > Camera.main.farClipPlane ? 1f : 0f;
			}
		}
		else {
			// Without a cloud renderer the audio is only raised to 1 and never turned back down.
			if (a)
			{
				a.volume = distance > Camera.main.farClipPlane ? 1f : a.volume;
			}
		}
	}
}
