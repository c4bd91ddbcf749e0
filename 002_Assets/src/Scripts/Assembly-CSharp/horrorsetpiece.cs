/// <summary>
/// hides its mesh renderer turnoffafter seconds after the player first comes within playerdistance;
/// the object itself stays active.
/// </summary>
public class horrorsetpiece : UnityEngine.MonoBehaviour
{
	public int playerdistance;

	private UnityEngine.MeshRenderer m_Renderer;

	public float turnoffafter;

	private void Start()
	{
		m_Renderer = GetComponent<UnityEngine.MeshRenderer>();
	}

	//once the player comes near, it vanishes turnoffafter seconds later
	private void Update()
	{
		if (UnityEngine.Vector3.Distance(transform.position, GameplaySystem.playerTransform.position) < playerdistance)
		{
			Invoke("deactivate", turnoffafter);
			// disabling stops Update, so the Invoke is scheduled only once; Invoke still fires on
			// a disabled component.
			enabled = false;
		}
	}

	public void deactivate()
	{
		m_Renderer.enabled = false;
	}
}
