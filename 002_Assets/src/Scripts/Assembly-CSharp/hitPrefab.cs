[UnityEngine.CreateAssetMenu(fileName = "HitPrefab", menuName = "Hit prefab", order = 1)]
public class hitPrefab : UnityEngine.ScriptableObject
{
	public UnityEngine.GameObject[] hitPrefabs;

	[UnityEngine.HideInInspector]
	public EffectPool pool;

	public EffectPoolManager[] getEffectPools()
	{
		pool = EffectPool.Instance;
		EffectPoolManager[] managers = new EffectPoolManager[hitPrefabs.Length];
		for (int i = 0; i < hitPrefabs.Length; i++) managers[i] = pool.getEffectPoolManager(hitPrefabs[i]);
		return managers;
	}
}
