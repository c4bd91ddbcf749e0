using UnityEngine;

public class EffectPoolDummy : EffectPoolManager
{
	private GameObject dummy;

	/// <summary>
	/// the base constructor runs and leaves effects empty; next is overridden so the pool is never
	/// read
	/// </summary>
	public EffectPoolDummy(GameObject dummyEffect)
	{
		dummy = dummyEffect;
	}

	//stands in for a pool that has nothing to show: always the same inactive object
	public override GameObject next(Vector3 pos, Quaternion rot)
	{
		// only the position is applied; the rotation is ignored and nothing is played
		dummy.transform.position = pos;
		return dummy;
	}
}
