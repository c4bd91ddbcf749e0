/*
 * Brightens a heat light for as long as the Shoot script is unable to fire, reaching full
 * intensity after timeleft seconds.
 */
using UnityEngine;

public class overheat : MonoBehaviour
{
	public Shoot shootscript;
	public float shoottimer;

	public float timeleft;

	public float cooldownspeed;

	public Light heatlight;

	// Start is called before the first frame update
	void Start()
	{
		
	}

	private void FixedUpdate()
	{
		if (shootscript.canShoot)
		{
			shoottimer = 0;
		}
		else
		{
			shoottimer += Time.fixedDeltaTime;
		}

		// Lerp clamps the ratio, so intensity stays at 1 past timeleft and returns to 0 as soon as
		// shooting is allowed.
		heatlight.intensity = Mathf.Lerp(0, 1, shoottimer/ timeleft);
	}
}
