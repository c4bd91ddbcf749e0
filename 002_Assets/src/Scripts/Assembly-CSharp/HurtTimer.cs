public class HurtTimer : UnityEngine.MonoBehaviour
{
	public float hurtTimer;

	public UnityEngine.Rendering.Volume hurtVolume;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void setTimer(float timer)
	{
	}
}
