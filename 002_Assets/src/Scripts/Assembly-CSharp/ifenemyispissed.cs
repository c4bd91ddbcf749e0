public class ifenemyispissed : UnityEngine.MonoBehaviour
{
	[System.Serializable]
	public struct Trigger
	{
		public string note;

		public UnityEngine.Events.UnityEvent assign;
	}

	public EnemyController enemy;

	public AIController sqai;

	public float suspicionthreshhold;

	public Trigger[] Triggers;

	private void Start()
	{
	}

	private void LateUpdate()
	{
	}

	private void aaaaaaaah()
	{
	}
}
