/// <summary>
/// drives a Volume's weight from a countdown, so setTimer(3) holds full weight for two seconds and
/// then fades it over the last second.
/// </summary>
public class HurtTimer : UnityEngine.MonoBehaviour
{
	public float hurtTimer;

	public UnityEngine.Rendering.Volume hurtVolume;

	private void Start()
	{
		hurtVolume.weight = 0f;
	}

	private void Update()
	{
		hurtTimer = UnityEngine.Mathf.Max(hurtTimer - UnityEngine.Time.deltaTime, 0f);
		hurtVolume.weight = UnityEngine.Mathf.Clamp01(hurtTimer);
	}

	public void setTimer(float timer)
	{
		hurtTimer = timer;
	}
}
