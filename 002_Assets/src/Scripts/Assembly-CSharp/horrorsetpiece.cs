public class horrorsetpiece : UnityEngine.MonoBehaviour
{
	public int playerdistance;

	private UnityEngine.MeshRenderer m_Renderer;

	public float turnoffafter;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void deactivate()
	{
	}
}
