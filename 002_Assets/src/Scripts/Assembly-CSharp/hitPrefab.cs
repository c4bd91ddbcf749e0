/// <summary>
/// asset listing hit effect prefabs; getEffectPools maps each one, in order, to its manager in the
/// current EffectPool instance.
/// </summary>
[UnityEngine.CreateAssetMenu(fileName = "HitPrefab", menuName = "Hit prefab", order = 1)]
public class hitPrefab : UnityEngine.ScriptableObject
{
	public UnityEngine.GameObject[] hitPrefabs;

	[UnityEngine.HideInInspector]
	public EffectPool pool;

	public EffectPoolManager[] getEffectPools()
	{
		pool = EffectPool.Instance;
		return System.Array.ConvertAll(hitPrefabs, pool.getEffectPoolManager);
	}
}
