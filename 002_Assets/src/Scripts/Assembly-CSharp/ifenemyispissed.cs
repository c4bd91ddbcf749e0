/// <summary>
/// fires every trigger event once, in array order, on the first frame the enemy's suspicionLevel
/// reaches suspicionthreshhold.
/// </summary>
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
		if (enemy.suspicionLevel >= suspicionthreshhold)
			aaaaaaaah();
	}

	private void aaaaaaaah()
	{
		foreach (Trigger t in Triggers)
			t.assign.Invoke();
		// disabling stops LateUpdate, so the triggers cannot fire again.
		enabled = false;
	}
}
